/*
 * Defines a work order generation call taking a session and last run date.
 */
using System;
using Beldavia.Core.DataManager;

namespace Beldavia.Integration.SAP.WorkOrderGeneration {
  public interface IWorkOrderGenerator {
    bool ExecuteWorkOrderGeneration(EntitySession session, DateTime lastExecutionDate);
  }
}
