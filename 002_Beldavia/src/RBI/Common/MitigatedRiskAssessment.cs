namespace Beldavia.RBI.Common
{
    /// <summary>
    /// Class that encapsulates the Mitigated Risk Assessment metaclass.
    /// </summary>
    public class MitigatedRiskAssessment : Beldavia.Core.DataManager.ObjectModel.EntityWrapper
    {
    }
}
