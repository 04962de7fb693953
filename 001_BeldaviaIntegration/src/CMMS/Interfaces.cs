using System;

using Beldavia.Core.DataManager;
using Beldavia.Core.TypeSystem;

namespace Beldavia.Integration.CMMS {
  /// <summary>
  /// Each member has an explicit value, so reordering them keeps their numbers. Undefined is 5, not
  /// 0, so default(InterfaceTypes) is WR rather than Undefined.
  /// </summary>
  public enum InterfaceTypes {
WR = 0,
EE = 1,
WHD = 2,
WH = 3,
FLE = 4,
Undefined = 5
  }

  /// <summary>
  /// Implementations return false when no request is generated rather than throwing. They throw
  /// InvalidOperationException only when sys is not an MI_INT_CMS_SYS entity.
  /// </summary>
  public interface IEquipmentExtraction {
    /// <summary>
    /// Generates an equipment extraction request based on the passed in system
    /// record and criteria.
    /// </summary>
    /// <param name="session">An active session connected to the Beldavia database.</param>
    /// <param name="sys">An MI_INT_CMS_SYS entity.</param>
    /// <param name="startDate">Extract begin date.</param>
    /// <param name="endDate">Extract end date.</param>
    /// <returns>True if a request is successfully generated; False if no request is generated.</returns>
    /// <exception cref="System.InvalidOperationException">If an MI_INT_CMS_SYS entity is not specified in the sys parameter.</exception>
    bool CreateEquipmentExtractionRequest(EntitySession session, Entity sys, DateTime startDate, DateTime endDate);
  }

  /// <summary>
  /// Same contract as IEquipmentExtraction: false means no request was generated, and a wrong sys
  /// entity throws InvalidOperationException.
  /// </summary>
  public interface IFunctionalLocationExtraction {
    /// <summary>
    /// Generates a functional location extraction request based on the passed in system
    /// record and criteria.
    /// </summary>
    /// <param name="session">An active session connected to the Beldavia database.</param>
    /// <param name="sys">An MI_INT_CMS_SYS entity.</param>
    /// <param name="startDate">Extract begin date.</param>
    /// <param name="endDate">Extract end date.</param>
    /// <returns>True if a request is successfully generated; False if no request is generated.</returns>
    /// <exception cref="System.InvalidOperationException">If an MI_INT_CMS_SYS entity is not specified in the sys parameter.</exception>
    bool CreateFunctionalLocationExtractRequest(EntitySession session, Entity sys, DateTime startDate, DateTime endDate);
  }

  /// <summary>
  /// Same contract as the extraction interfaces: false when nothing is generated, and
  /// InvalidOperationException for a wrong sys entity.
  /// </summary>
  public interface IWorkHistory {
    /// <summary>
    /// Generates a work history request based on the passed in system
    /// record and criteria.
    /// </summary>
    /// <param name="session">An active session connected to the Beldavia database.</param>
    /// <param name="sys">An MI_INT_CMS_SYS entity.</param>
    /// <param name="startDate">Extract begin date.</param>
    /// <param name="endDate">Extract end date.</param>
    /// <returns>True if a request is successfully generated; False if no request is generated.</returns>
    /// <exception cref="System.InvalidOperationException">If an MI_INT_CMS_SYS entity is not specified in the sys parameter.</exception>
    bool CreateWorkHistory(EntitySession session, Entity sys, DateTime startDate, DateTime endDate);
  }

  /// <summary>
  /// Same contract as IWorkHistory, for the detail records.
  /// </summary>
  public interface IWorkHistoryDetail {
    /// <summary>
    /// Generates a work history detail request based on the passed in system
    /// record and criteria.
    /// </summary>
    /// <param name="session">An active session connected to the Beldavia database.</param>
    /// <param name="sys">An MI_INT_CMS_SYS entity.</param>
    /// <param name="startDate">Extract begin date.</param>
    /// <param name="endDate">Extract end date.</param>
    /// <returns>True if a request is successfully generated; False if no request is generated.</returns>
    /// <exception cref="System.InvalidOperationException">If an MI_INT_CMS_SYS entity is not specified in the sys parameter.</exception>
    bool CreateWorkHistoryDetail(EntitySession session, Entity sys, DateTime startDate, DateTime endDate);
  }

  /// <summary>
  /// Unlike the extraction interfaces, this one gets its system through Initialize instead of per
  /// call. It reports results by updating the passed entity, not by returning a value.
  /// </summary>
  public interface IWorkRequest {

    void Initialize(CMMSSystem sys, CMMSInterface inf);

    /// <summary>
    /// Executes a work request passed in. The passed in work request
    /// entity is updated with the status after execution.
    /// </summary>
    void CreateWorkRequest(Entity sourceEntity);

    /// <summary>
    /// Executes a work request update passed in. The passed in work request
    /// entity is updated with the status after execution.
    /// </summary>
    void UpdateWorkRequest(Entity sourceEntity);
  }
}
