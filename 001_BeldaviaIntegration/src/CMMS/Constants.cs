/*
 * Code strings stored in MI_CMMSINTF_INTF_TYPE_C, the same values that CMMSInterface.InterfaceType
 * compares against.
 */
namespace Beldavia.Integration.CMMS
{
	public class Constants
	{
		public const string INT_TYPE_WR = "WR";
		public const string INT_TYPE_EE = "EE";
		public const string INT_TYPE_WHD = "WHD";
		public const string INT_TYPE_WH = "WH";
        public const string INT_TYPE_FLE = "FLE";
	}
}
