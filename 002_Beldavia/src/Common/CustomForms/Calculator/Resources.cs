namespace Beldavia.Common.CustomForms.Calculator
{
	using System;
	using System.Linq;

	/// <summary>
	/// Represents resources.
	/// </summary>
	public enum Resources
	{
		/// <summary>
		/// Crystal Control Datasheet ID
		/// </summary>
		DatasheetID = 0,

		/// <summary>
		/// Missing parameter.
		/// </summary>
		MissingParameter,

		/// <summary>
		/// Datasheet with the specified name of not be found.
		/// </summary>
		DatasheetNotFound,

		/// <summary>
		/// No "anEntity" parameter.
		/// </summary>
		NoAnEntity,

		/// <summary>
		/// Parameter error.
		/// </summary>
		ParameterError,

		/// <summary>
		/// Event Type record cannot be found.
		/// </summary>
		EventTypeNotFound,

		/// <summary>
		/// Invalid Query
		/// </summary>
		InvalidQuery,

		/// <summary>
		/// The query has too many parameters.
		/// </summary>
		QueryHasTooManyParameters,

		/// <summary>
		/// The query has invalid column.
		/// </summary>
		QueryHasInvalidColumn,

		/// <summary>
		/// The record is not supported for this Custom form.
		/// </summary>
		RecordIsNotSupportedForThisForm,

		/// <summary>
		/// Query IDs in mapping values do not have correct records.
		/// </summary>
		InvalidQueryResults,

		/// <summary>
		/// Query can not be found in the library.
		/// </summary>
		QueryNotFound,

		/// <summary>
		/// Invalid folder path in the calculator configuration form.
		/// </summary>
		InvalidFolderPath = 14,

		/// <summary>
		/// Error when mapping fields.
		/// </summary>
		ErrorInMappingFields,

		/// <summary>
		/// Error when confirming queriesfor new.
		/// </summary>
		ErrorInConfirmingQueriesForNew,

		/// <summary>
		/// The query does not have enough columns.
		/// </summary>
		QueryHasNotEnoughColumns,
		
		/// <summary>
		/// Query of a family cannot be found.
		/// </summary>
		QueryOfFamilyNotFound,

		/// <summary>
		/// What-If in name of column
		/// </summary>
		WhatIf,

		/// <summary>
		/// FutureCriticalityAnalysis in name of column
		/// </summary>
		FutureCriticalityAnalysis,

		/// <summary>
		/// ParentEvent in name of column
		/// </summary>
		ParentEvent,

		/// <summary>
		/// FieldID in name of colum
		/// </summary>
		FieldID,

		/// <summary>
		/// MappedTo in name of column
		/// </summary>
		MappedTo,

		/// <summary>
		/// Batch calculation confirmation title
		/// </summary>
		BatchCalculationConfirmationTitle,

		/// <summary>
		/// Batch calculation confirmation message
		/// </summary>
		BatchCalculationConfirmationMessage,

		/// <summary>
		/// Entities will be eliminated message.
		/// </summary>
		EntitiesEliminated,

		/// <summary>
		/// One entity will be eliminated message.
		/// </summary>
		OneEntityEliminated,

		/// <summary>
		/// All entities does not rated, so no calculation message.
		/// </summary>
		NoCalcualtionNeeded,

		/// <summary>
		/// Opacity
		/// </summary>
		Opacity,

		/// <summary>
		/// Invalid Consequence
		/// </summary>
		InvalidConsequence,

		/// <summary>
		/// Invalid Probability
		/// </summary>
		InvalidProbability,

		/// <summary>
		/// Calculation completed.
		/// </summary>
		CalculationCompleted,

		/// <summary>
		/// Invalid action.
		/// </summary>
		InvalidAction,

		/// <summary>
		/// Invalid family keys.
		/// </summary>
		InvalidFamilyKey,

		/// <summary>
		/// Criticality Rating
		/// </summary>
		CriticalityRating,

		/// <summary>
		/// Start calculation
		/// </summary>
		Start,

		/// <summary>
		/// Cancel calculation
		/// </summary>
		Cancel,

		/// <summary>
		/// Close the calculator
		/// </summary>
		Close,

		/// <summary>
		/// Status of calculating.
		/// </summary>
		Status,

		/// <summary>
		/// Calculating
		/// </summary>
		Calculating,

		/// <summary>
		/// Calculation is canceled.
		/// </summary>
		Canceled,

		/// <summary>
		/// Entity family not belong to one in the 'MI_EVNT_GOVRN' target family
		/// </summary>
		EntityNotBelongTo,

		/// <summary>
		/// Date succeeded in calculating.
		/// </summary>
		SucceededCalculation,

		/// <summary>
		/// Date failed in calculating.
		/// </summary>
		FailedCalculation,

		/// <summary>
		/// Error message.
		/// </summary>
		ErrorMessage,

		/// <summary>
		/// Preparing.
		/// </summary>
		Preparing,

		/// <summary>
		/// 'Event Type'
		/// </summary>
		EventType,

        /// <summary>
        /// Driving Risk event found message.
        /// </summary>
        DrivingRiskFound,

        /// <summary>
        /// Driving Risk event found header
        /// </summary>
        DrivingRiskFoundHeader,

        /// <summary>
        /// Cannot mark this event <b>not</b> as driving risk.
        /// </summary>
        CantUnmarkDrivingRisk,

        /// <summary>
        /// Cannot update the 'Driving Risk' field, because it's Risk Completed already.
        /// </summary>
        CantUpdateRiskCompletedEvent,

        /// <summary>
        /// Low for the <see cref="ConsequenceCategory"/> or <see cref="ProbabilityCategory"/>
        /// </summary>
        Low,

        /// <summary>
        /// Need to enable inventory function.
        /// </summary>
        NeedToEnableInventory,

        /// <summary>
        /// Need to specify design code.
        /// </summary>
        DesignCodeNeeded,

        /// <summary>
        /// Message for Design code and material spec
        /// </summary>
        DesignCodeAndMaterialSpecNeeded,

        /// <summary>
        /// Can not get parent event.
        /// </summary>
        ParentEventNotFound,

        /// <summary>
        /// Need to enable stress
        /// </summary>
        NeedToEnableStress,

        /// <summary>
        /// Look up value can not be found.
        /// </summary>
        LookUpValueNotFound,

        /// <summary>
        /// Queries are not setup in new form.
        /// </summary>
        NewFromQueriesHaveNotBeenSetup,

        /// <summary>
        /// Design is invalid.
        /// </summary>
        InvalidDesignCode,

        /// <summary>
        /// Query has more columns than it needs to.
        /// </summary>
        QueryHasMoreColumnsThanNeeded,

        /// <summary>
        /// Message indicated the query is not needed.
        /// </summary>
        NotNeeded,

        /// <summary>
        /// Can not update parent event.
        /// </summary>
        CantUpdateParentEvent,

        /// <summary>
        /// Update parent event.
        /// </summary>
        UpdateParentEvent,

        /// <summary>
        /// 'Success'
        /// </summary>
        SuccessLbl,

        /// <summary>
        /// 'Insufficient Data'
        /// </summary>
        InsDataLbl,

        /// <summary>
        /// 'Failed'
        /// </summary>
        FailedLbl,

        /// <summary>
        /// Batch calculation confirmation message for batch future calculation confirmation.
        /// </summary>
        BatchFutureCalculationConfirmationMessage,
        
        /// <summary>
        /// Driving risk found warning
        /// </summary>
        DrivingRiskWarning,

        /// <summary>
        /// Can not calculate completed events.
        /// </summary>
        CantCalculateCompletedEvents,

        /// <summary>
        /// Event is completed and can be edited.
        /// </summary>
        EventCompleted,

        /// <summary>
        /// Event is completed and cannot be edited
        /// </summary>
        EventCompletedWarning,

        /// <summary>
        /// Skipped
        /// </summary>
        Skipped,

        /// <summary>
        /// Creating new future.
        /// </summary>
        CreatingNewFuture,

        /// <summary>
        /// Gathering children
        /// </summary>
        GatheringChildren,

        /// <summary>
        /// Cannot create new future.
        /// </summary>
        CantCreateNew,

        /// <summary>
        /// Has child and cannot be deleted.
        /// </summary>
        HasChildAndCantBeDeleted,

        /// <summary>
        /// Date is invalid.
        /// </summary>
        InvalidDate,

        /// <summary>
        /// Data is invalid.
        /// </summary>
        InvalidData,

        /// <summary>
        /// New from queries not found.
        /// </summary>
        NewFromQueriesNotFound_Message,

        /// <summary>
        /// New from queries not found.
        /// </summary>
        NewFromQueriesNotFound_Title,

        /// <summary>
        /// Error when getting data projection.
        /// </summary>
        CriticalityProjectionDetails,

        /// <summary>
        /// Only update the parent the event from What If Analysis
        /// </summary>
        OnlyUpdateParentFromWhatIF = 92,

        //Batch calculation update parent analysis title
        UpdateParentAnalysis
	}
}
