namespace Beldavia.RBI.Common
{
    /// <summary>
    /// Class that encapsulates the Unmitigated Risk Assessment metaclass.
    /// </summary>
    public class UnmitigatedRiskAssessment : Beldavia.Core.DataManager.ObjectModel.EntityWrapper
    {
    }
}
