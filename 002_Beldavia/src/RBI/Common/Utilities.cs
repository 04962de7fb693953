/*
 * Static helpers for RBI analyses: reading relationship definitions from metadata, calling a
 * factory-built object in a rules-library assembly through reflection, and finding which other
 * analyses a state change affects. ArchiveAffectOtherAnalyses is the main path. It takes the
 * active analysis and walks its consolidated, superseded and created recommendations, asking
 * GetSourceAnalyses for the analyses reached through superseded or consolidated links. Analyses on
 * a different component are gathered without duplicates, listed to the user in a message box and
 * returned. The state-ID constants are shared by both methods, and no instance state is kept.
 */
namespace Beldavia.RBI.Common
{
    using System;
    using System.Collections.Generic;
    using Beldavia.Core.DataManager;
    using Beldavia.Core.CodeManager;
    using Beldavia.Core.Catalog.Manager;
    using Beldavia.Core.Metadata;
    using Beldavia.Core.Catalog;
    using Beldavia.Core.Internals;
    using Beldavia.Core.Security.ApplicationUser;
    using Beldavia.Common.BeldaviaMsgBox;
    using Beldavia.RBI.Client.Properties;
    public class Utilities
    {
        #region Consts
        //project path where ASM_Mapping Class resides
        public const string CAT_PROP_PROJECT_KEY = "Project Key";
        public const string PROJECT_PATH = @"Rules Library\Client\RBI\RBI_ASM_Mapping";
        public const string CLASS_NAME = "RBI_ASM_Mapping";

        /// <summary>
        /// ArchiveAffectOtherAnalyses compares these state IDs with a recommendation's
        /// MISMSTATEIDC, while GetSourceAnalyses compares them with the active state in the
        /// entity's StateManager.
        /// </summary>
        public const string MI_SUPERSEDED = "MI_SUPERSEDED";
        public const string MI_CONSOLIDATED = "MI_CONSOLIDATED";
        /// <summary>
        /// A recommendation whose state ID equals this value gets the second branch of
        /// ArchiveAffectOtherAnalyses, where its superseded source recommendations are checked.
        /// </summary>
        public const string MI_PROPOSED = "MI_CREATED";

        public const string HAS_SUPERSEDED_RECOMS = "MIR_HSSUPREC";
        public const string HAS_CONSOLIDATED_RECOMS = "MIR_HSCONREC";

        #endregion

        #region Static Methods

        //Returns the relationship definitions of the given relationship family
        //whose predecessor is the given family
        public static RelationshipDefinitionCollection GetSuccessorRelationships(string relFamilyID, string predFamilyID, ApplicationUser user)
        {
            // Looks up the relationship family by ID in a new metadata reader; an unknown ID
            // returns null rather than an empty collection, so callers must handle null.
            MetadataReader reader = MetadataReader.CreateInstance(user);
            RelationshipFamily relFamily = (RelationshipFamily)reader.RelationshipFamilies.FindItem(relFamilyID);

            if (relFamily == null)
            {
                return null;
            }

            RelationshipDefinitionCollection parentPKCandidates = relFamily.Relationships;
            // Keeps only the definitions whose predecessor entity family ID matches predFamilyID,
            // so a relationship family defined for several predecessor families returns just the
            // definitions for the one asked for.
            return parentPKCandidates.Find(RelationshipDefinitionProperty.PredecessorEntityFamilyID, predFamilyID,true);
        }

        
        #region Invoke Non Generic
        
        /// <summary>
        /// Runs a rules-library method chosen at run time. It finds the calculator project in the
        /// catalog, loads its assembly and builds the factory class name. It then calls
        /// factoryMethod with familyID to get an instance and calls invokeMethod on that instance
        /// with arguments. Any return value of invokeMethod is discarded.
        /// </summary>
        public static void InvokeMethod(string factoryName, string factoryMethod, string familyID, string invokeMethod, object[] arguments, ApplicationUser user)
        {
            bool clientProject = true;
            try
            {
                CatalogManager catMgr = new CatalogManager(user);
                CatalogItem readerFactCatItem = catMgr.FindItemByPath(@"Public\Rules Library\Client\RBI\RBICalculator");

                // The client rules project wins when it exists. Otherwise the base project is used
                // with the Library.Beldavia namespace, and "Base" is appended to the factory
                // method name, so "Create" becomes "CreateBase".
                if (readerFactCatItem == null)
                {
                    readerFactCatItem = catMgr.FindItemByPath(@"Public\Rules Library\Beldavia\RBI\RBICalculator_Base");
                    // This flag decides both the namespace prefix and whether the Base suffix is
                    // added below.
                    clientProject = false;
                }
                long projKey = LibraryCatalogManager.GetProjectKey(readerFactCatItem);

                AssemblyLoader al;
                System.Reflection.Assembly assembly;
                string className = string.Empty;
                if (clientProject)
                {
                    projKey = LibraryCatalogManager.GetProjectKey(readerFactCatItem);
                    ClientLibraryProject clientProj = ClientLibraryProject.LoadExisting(user, projKey);
                    al = AssemblyLoader.CreateInstance();
                    assembly = al.Assemblies.GetAssembly(user, clientProj.ProjectKey);
                    // Example: project name P and factory name F give the type name
                    // Library.Client.P.F, looked up in the project's loaded assembly.
                    className = "Library.Client." + clientProj.ProjectName + "."+ factoryName;
                }
                else
                {
                    projKey= LibraryCatalogManager.GetProjectKey(readerFactCatItem);
                    BeldaviaLibraryProject beldaviaProj= BeldaviaLibraryProject.LoadExisting(user, projKey);
                    al = AssemblyLoader.CreateInstance();
                    assembly = al.Assemblies.GetAssembly(user, beldaviaProj.ProjectKey);
                    className = "Library.Beldavia." + beldaviaProj.ProjectName + "." + factoryName;
                    // The base branch gives Library.Beldavia.P.F, and a factoryMethod of Create is
                    // called as CreateBase.
                    factoryMethod +="Base";
                }

                Type classType = assembly.GetType(className);
                object[] factoryArgs={familyID};
                // The factory is called with no target object, so it must be a static method whose
                // single parameter accepts the family ID string.
                object instance = classType.InvokeMember(
                   factoryMethod,
                   System.Reflection.BindingFlags.InvokeMethod,
                   null, // no binder 
                   null, // no target 
                   factoryArgs
                 );

                // This call targets the returned instance, so invokeMethod must be an instance
                // method on that object's runtime type whose parameters accept the arguments
                // array.
                instance.GetType().InvokeMember(
                     invokeMethod,
                       System.Reflection.BindingFlags.InvokeMethod,
                     null, // no binder 
                       instance,
                       arguments);
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                // Reflection wraps anything thrown inside the called factory or method in
                // TargetInvocationException, and rethrowing with the inner message and inner
                // exception surfaces the rule code's own error. Other exceptions, such as a lookup
                // failure, pass through unchanged.
                throw new Exception(ex.InnerException.Message, ex.InnerException);
            }

           

        }

        #endregion

        #endregion

    /// <summary>
    /// Check if changing the State of the given Analysis has an effect on another Analysis
    /// </summary>
    public static EntityCollection ArchiveAffectOtherAnalyses(Analysis CurrentRBIAnalysis, string StateID, ref bool ArchiveOthers)
    {
        // The method returns null when StateID is not one of the six checked states, when no
        // active analysis is found, or when that analysis has no recommendations. Otherwise it
        // returns a collection, which is empty when no analysis on another component is reached.
        bool othersAreArchived = false;
        List<Analysis> SourceRBIAnalysis = null;
        EntityCollection _refresults = new EntityCollection();

        // The components are loaded before the state filter, so this load happens even when an
        // unchecked state makes the method return null; the active-analysis lookup below reads
        // them.
        CurrentRBIAnalysis.LoadComponent();
        //Only changes to these states are checked for an effect on other analyses
        if (StateID != "MI_UNDERDEVELOPMENT" && StateID != "MI_PENDINGAPPROVAL" && StateID != "MI_ACCEPTED" &&
            StateID != "MI_PENDINGIMPLEMENTATION" && StateID != "MI_IMPLEMENTED" && StateID != "MI_REEVALUATING")
        {
            return null;
        }

        // Index 0 requires at least one component after the load above. getActiveAnalysis on that
        // component picks the analysis that the rest of the method works on, which need not be
        // CurrentRBIAnalysis.
        Analysis rbiAnalysis = CurrentRBIAnalysis.RBIComponent[0].getActiveAnalysis(CurrentRBIAnalysis);

        if (rbiAnalysis == null) return null;
        
        //Check if current analysis has Supersede/Consolidated recommendations
        rbiAnalysis.LoadRecommendations();
        if (rbiAnalysis.Recommendations.Count == 0) return null; //analysis does not have recommendations we can leave

        for (int x = 0; x < rbiAnalysis.Recommendations.Count; x++)
        {
            
             // Consolidated and superseded recommendations are followed directly through
             // GetSourceAnalyses, using the state ID read from MISMSTATEIDC.
             if (rbiAnalysis.Recommendations[x].MISMSTATEIDC == MI_CONSOLIDATED ||
                rbiAnalysis.Recommendations[x].MISMSTATEIDC == MI_SUPERSEDED)
            {
                 //Get related later analises
                SourceRBIAnalysis = GetSourceAnalyses(rbiAnalysis.Recommendations[x], rbiAnalysis);

                if (SourceRBIAnalysis != null)
                {
                    rbiAnalysis.LoadComponent();
                    RBIComponent CurrentRBIComponent = rbiAnalysis.RBIComponent[0];
                    for (int rbiAnalysesID = 0; rbiAnalysesID < SourceRBIAnalysis.Count; rbiAnalysesID++)
                    {
                        // Skips the active analysis itself, which GetSourceAnalyses can return
                        // because the recommendation is also among its target's sources.
                        if (SourceRBIAnalysis[rbiAnalysesID].Entity.Key != rbiAnalysis.Entity.Key)
                        {
                            SourceRBIAnalysis[rbiAnalysesID].LoadComponent();
                            RBIComponent rComp = SourceRBIAnalysis[rbiAnalysesID].RBIComponent[0];
                            // Only analyses on a different component are collected; a source
                            // analysis on the same component as the active one is not reported.
                            if (rComp.Entity.Key != CurrentRBIComponent.Entity.Key)
                            {
                                othersAreArchived = true;
                                //Add the analyses that should be archived to a list
                                //We do not want repeated analyses
                                if (SourceRBIAnalysis[rbiAnalysesID].Entity.Key != rbiAnalysis.Entity.Key)
                                {
                                    // Finding by key keeps the list free of duplicates. Example:
                                    // active analysis key 10 on component C1 and sources [10, 20,
                                    // 20, 30], where 20 is on C2 and 30 is on C1. Key 10 and key
                                    // 30 are skipped, 20 is added once, and the result is [20].
                                    EntityCollection ecFind = _refresults.Find(EntityProperty.Key, SourceRBIAnalysis[rbiAnalysesID].Entity.Key);
                                    if (ecFind == null || ecFind.Count == 0)
                                    _refresults.Add(SourceRBIAnalysis[rbiAnalysesID].Entity);
                                }
                            }
                        }
                    }
                }
            }
            else if (rbiAnalysis.Recommendations[x].MISMSTATEIDC == MI_PROPOSED)
            {
                //Check the superseded source recommendations of the active recommendation
                rbiAnalysis.Recommendations[x].LoadSupersededSourceRecommendations();

                // For a created recommendation, the recommendations it superseded are walked
                // instead. Only sources still in the superseded state are followed, with the same
                // component filter and de-duplication as the branch above.
                for (int y = 0; y < rbiAnalysis.Recommendations[x].SupersededSourceRecommendations.Count; y++)
                {
                    if (rbiAnalysis.Recommendations[x].SupersededSourceRecommendations[y].MISMSTATEIDC == MI_SUPERSEDED)
                    {
                           //Get related later analises
                        SourceRBIAnalysis = GetSourceAnalyses(rbiAnalysis.Recommendations[x].SupersededSourceRecommendations[y],
                                                                                    rbiAnalysis);
        

                        if (SourceRBIAnalysis != null)
                        {
                            rbiAnalysis.LoadComponent();
                            RBIComponent CurrentRBIComponent = rbiAnalysis.RBIComponent[0];
                            for (int rbiAnalysesID = 0; rbiAnalysesID < SourceRBIAnalysis.Count; rbiAnalysesID++)
                            {
                                if (SourceRBIAnalysis[rbiAnalysesID].Entity.Key != rbiAnalysis.Entity.Key)
                                {
                                    SourceRBIAnalysis[rbiAnalysesID].LoadComponent();
                                    RBIComponent rComp = SourceRBIAnalysis[rbiAnalysesID].RBIComponent[0];
                                    if (rComp.Entity.Key != CurrentRBIComponent.Entity.Key)
                                    {
                                        othersAreArchived = true;
                                        //We do not want repeated analyses
                                        if (SourceRBIAnalysis[rbiAnalysesID].Entity.Key != rbiAnalysis.Entity.Key)
                                        {
                                            EntityCollection ecFind = _refresults.Find(EntityProperty.Key, SourceRBIAnalysis[rbiAnalysesID].Entity.Key);
                                            if (ecFind == null || ecFind.Count == 0)
                                                _refresults.Add(SourceRBIAnalysis[rbiAnalysesID].Entity);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        //Inform about archiving other analyses
        if (othersAreArchived == true && _refresults != null && _refresults.Count > 0)
        {
            // Builds a comma-separated ID list, so IDs A and B give "A, B", which fills the
            // message together with the active analysis ID.
            string analysesIDs = string.Empty;
            for (int i = 0; i < _refresults.Count; i++)
            {
                analysesIDs += (i == 0 ? "" : ", ") + _refresults[i].ID.ToString();
            }
            // The dialog result is not read, and the same collection is returned either way.
            BeldaviaMsgBox.Show(string.Format(Resources.ARCHIVE_ANALYSIS_MSG, rbiAnalysis.Entity.ID.ToString(),analysesIDs),
                                     Resources.ARCHIVE_ANALYSIS_MSG_HDR, BeldaviaMsgBoxButtons.OK,
                                    BeldaviaMsgBoxIcon.Question);
            return _refresults;

        } return _refresults;
    }



        //This method will get all later source analyses 
        //based on all it's successors
        public static List<Analysis> GetSourceAnalyses(Recommendation recommendation, Analysis rbiAnalysis)
        {
            // This method never returns null: a recommendation whose active state is neither
            // superseded nor consolidated gives an empty list. Entries are added in walk order
            // without de-duplication and can include rbiAnalysis itself.
            List<Analysis> SourceRBIAnalysis = new List<Analysis>();
            Analysis _sourceRBIAnalysis = null;

            // The state comes from the entity's active state here, not from the MISMSTATEIDC value
            // that the caller reads.
            if (recommendation.Entity.StateManager.ActiveState.State.ID.ToString() == MI_SUPERSEDED)
            {
                recommendation.LoadSupersededTargets();

                for (int x = 0; x < recommendation.SupersededTargets.Count; x++)
                {
                    Recommendation target = recommendation.SupersededTargets[x];
                    // GetRBIAnalysis gets the caller's analysis family ID, so only analyses of
                    // that family are collected, and a null result is skipped.
                    _sourceRBIAnalysis = target.GetRBIAnalysis(rbiAnalysis.Entity.Family.ID);
                    if (_sourceRBIAnalysis != null)
                    {
                        SourceRBIAnalysis.Add(_sourceRBIAnalysis);
                    }

                    // The target is also followed back to each recommendation it superseded.
                    // Example: R1 is superseded by T in analysis A3, and T's sources are R1 in A1
                    // and R2 in A2, which gives [A3, A1, A2].
                    target.LoadSupersededSourceRecommendations();
                    for (int y = 0; y < target.SupersededSourceRecommendations.Count; y++)
                    {
                        _sourceRBIAnalysis = target.SupersededSourceRecommendations[y].GetRBIAnalysis(rbiAnalysis.Entity.Family.ID);
                        if (_sourceRBIAnalysis != null)
                        {
                            SourceRBIAnalysis.Add(_sourceRBIAnalysis);
                        }
                    }
                } 
            }
            else if (recommendation.Entity.StateManager.ActiveState.State.ID.ToString() == MI_CONSOLIDATED)
            {
                // This branch does the same two-level walk through consolidated targets and their
                // consolidated source recommendations.
                recommendation.LoadConsolidatedTargets();

                for (int x = 0; x < recommendation.ConsolidatedTargets.Count; x++)
                {
                    Recommendation target = recommendation.ConsolidatedTargets[x];
                    _sourceRBIAnalysis = target.GetRBIAnalysis(rbiAnalysis.Entity.Family.ID);
                    if (_sourceRBIAnalysis != null)
                    {
                        SourceRBIAnalysis.Add(_sourceRBIAnalysis);
                    }

                    target.LoadConsolidatedSourceRecommendations();
                    for (int y = 0; y < target.ConsolidatedSourceRecommendations.Count; y++)
                    {
                        _sourceRBIAnalysis = target.ConsolidatedSourceRecommendations[y].GetRBIAnalysis(rbiAnalysis.Entity.Family.ID);
                        if (_sourceRBIAnalysis != null)
                        {
                            SourceRBIAnalysis.Add(_sourceRBIAnalysis);
                        }
                    }
                }  
                
            }

            return SourceRBIAnalysis;
        }

    }
}
