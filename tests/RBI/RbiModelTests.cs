/*
 * Tests the RBI model against one shared record store. It covers data mapping links that create or
 * update an analysis from a component, mapping groups run directly, calculation and roll-up of an
 * analysis, and the what-if and future children of an analysis. Each test builds its own component
 * through NewComponent, which uses New to make entities from a family ID and field/value pairs.
 * Reload reads an analysis back by key in a new session and loads its children, so the assertions
 * check what was stored. Tests that go through the launcher set the application user first.
 */
using System;
using System.Collections.Generic;
using Beldavia.Core.DataManager;
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.Core.Metadata;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.RBI.Common;
using Beldavia.Registry.Framework;
using Xunit;

namespace Beldavia.Tests.RBI
{
    /// <summary>
    /// Joins the collection whose fixture points the data folder at one temporary folder, so these
    /// tests share that store and run one at a time.
    /// </summary>
    [Collection("Records")]
    public class RbiModelTests
    {
        /// <summary>
        /// One user serves every session, metadata lookup and relationship these tests make.
        /// </summary>
        private readonly ApplicationUser _user = new ApplicationUser("admin");

        /// <summary>
        /// The pairs alternate field ID and value, so an odd count throws when it reads i + 1. The
        /// entity is not stored here; callers call Update themselves.
        /// </summary>
        private Entity New(EntitySession session, string family, params object[] fieldsAndValues)
        {
            // The family key is looked up by family ID through a new metadata reader on each call.
            Entity entity = Entity.NewEntity(session, MetadataReader.CreateInstance(_user).EntityFamilies.FindItem(family).Key);
            for (int i = 0; i < fieldsAndValues.Length; i += 2) entity.Fields[(string)fieldsAndValues[i]].Value = fieldsAndValues[i + 1];
            return entity;
        }

        /// <summary>A stored criticality component (inventory 25,000 lb, 0.5 in wall, in service 20 years) with internal corrosion as its potential mechanism.</summary>
        private RBIComponent NewComponent(EntitySession session, object corrosionRate)
        {
            // A random six-character suffix keeps component IDs apart across tests and runs in the
            // shared store. The start date lies twenty years back, and corrosionRate may be null.
            Entity component = New(session, "MI_CCRBICOM", "MI_RBICOMPO_COMPO_C", "C-" + Guid.NewGuid().ToString("N").Substring(0, 6),
                "MI_RBICOMPO_INVEN_N", 25000.0, "MI_RBICOMPO_NOMIN_THICK_N", 0.5, "MI_RBICOMPO_CODE_TMIN_N", 0.2,
                "MI_RBICOMPO_EXP_INT_CORR_RT_N", corrosionRate, "MI_RBICOMPO_COMP_STRT_DATE_DT", DateTime.Today.AddYears(-20));
            Entity pdm = New(session, "MI_PTDEMECH", "MI_PTDEMECH_DEG_MECH_C", "Internal Corrosion",
                "MI_PTDEMECH_DM_METH_C", "RBI Internal Corrosion Evaluation", "MI_PTDEMECH_CON_EVAL_USED_1_C", "RBI Consequence Evaluation", "MI_PTDEMECH_CONSE_1_C", "Flammable");
            // The component is linked to its mechanism before it is stored. The mechanisms are
            // loaded only after wrapping, so the returned component already has them.
            Relationship.NewRelationship(_user, MetadataReader.CreateInstance(_user).RelationshipFamilies.FindItem("MIR_HSPODEME").Key, component, pdm);
            component.Update();
            RBIComponent wrapped = EntityWrapper.WrapEntity<RBIComponent>(component);
            wrapped.LoadPotentialDegradationMechanisms();
            return wrapped;
        }

        private Analysis Reload(Analysis analysis)
        {
            // The analysis is opened by key in a new session rather than reused, and
            // LoadEverything fills the evaluation lists the tests index with [0].
            Analysis loaded = EntityWrapper.WrapEntity<Analysis>(Entity.ExistingEntity(new EntitySession(_user), analysis.Entity.Key));
            loaded.LoadEverything();
            return loaded;
        }

        [Fact]
        public void DataMappingLinkCreatesTheMappedAnalysisAndItsEvaluation()
        {
            BeldaviaApplicationContext.Current.User = _user;
            RBIComponent component = NewComponent(new EntitySession(_user), 6.0);

            new Beldavia.RBI.DataMapping.Launcher().ProcessUrl(null, "beldavia://RBIDataMapping?Action=CreateEntityBasedOnDataMapping&SourceEntityKeys="
                + component.Entity.Key + "&DataMappingGroupID=RBI Criticality Analysis&Options=SuppressRecordManager");

            component.LoadAllAnalysis();
            // The component is new, so the first analysis in its list is the one the link created.
            Analysis analysis = Reload(component.AllAnalyses[0]);
            Assert.Equal(component.ComponentID, analysis.AnalysisID);
            Assert.Equal(25000.0, analysis.Inventory);
            Assert.Equal(25000.0, analysis.ConsequenceEvaluations[0].Inventory);
            // AnalysisEntityKey is cast to long so that it compares equal with the entity key.
            Assert.Equal(analysis.Entity.Key, (long)analysis.ConsequenceEvaluations[0].AnalysisEntityKey);
        }

        [Fact]
        public void DataMappingUpdateRewritesTheAnalysisAndItsEvaluationFromTheComponent()
        {
            BeldaviaApplicationContext.Current.User = _user;
            RBIComponent component = NewComponent(new EntitySession(_user), 6.0);
            // The link ends with "Action=" so the same text serves both the create and the update
            // call by appending the action.
            string link = "beldavia://RBIDataMapping?SourceEntityKeys=" + component.Entity.Key + "&DataMappingGroupID=RBI Criticality Analysis&Options=SuppressRecordManager&Action=";
            new Beldavia.RBI.DataMapping.Launcher().ProcessUrl(null, link + "CreateEntityBasedOnDataMapping");
            // The new inventory is stored before the update link runs, so the update has to take
            // it from the stored component.
            component.Entity.Fields["MI_RBICOMPO_INVEN_N"].Value = 40000.0;
            component.Entity.Update();

            new Beldavia.RBI.DataMapping.Launcher().ProcessUrl(null, link + "Update");

            component.LoadAllAnalysis();
            Analysis analysis = Reload(component.AllAnalyses[0]);
            Assert.Equal(40000.0, analysis.Inventory);
            Assert.Equal(40000.0, analysis.ConsequenceEvaluations[0].Inventory);
        }

        [Fact]
        public void DataMappingLinkWithoutSourceKeysFailsAndCreatesNothing()
        {
            BeldaviaApplicationContext.Current.User = _user;
            // Count returns the raw cell, and Assert.Equal compares the two values with Equals.
            // The test checks no absolute number, because other tests add analyses to the same
            // store.
            object before = Count("MI_MRBIANAL");
            Assert.ThrowsAny<Exception>(() => new Beldavia.RBI.DataMapping.Launcher().ProcessUrl(null,
                "beldavia://RBIDataMapping?Action=CreateEntityBasedOnDataMapping&DataMappingGroupID=RBI Criticality Analysis&Options=SuppressRecordManager"));
            Assert.Equal(before, Count("MI_MRBIANAL"));
        }

        [Fact]
        public void DataMappingGroupRunsEachQueryThatFindsARowAndReportsAQueryThatFails()
        {
            EntitySession session = new EntitySession(_user);
            RBIComponent component = NewComponent(session, 6.0);
            // A random group ID keeps this group apart from others. The folder is the catalog path
            // the mapping queries live under.
            string group = "G-" + Guid.NewGuid().ToString("N").Substring(0, 6), folder = "Public\\Beldavia\\Modules\\Risk Based Inspection\\Data Mapping\\";
            // The first query takes an analysis key, so it finds no row for the component; the second one fills the ID.
            Entity groupRecord = New(session, "MI_DATA_GRP", "MI_DATA_GRP_ID_C", group, "MI_DATA_GRP_SORCE_ENTTY_FMLY_C", "MI_CCRBICOM");
            MappingQuery(groupRecord, folder + "Analysis to Consequence Evaluation", "Inventory", "MI_CRITANAL_SYS_INVENTRY_N");
            MappingQuery(groupRecord, folder + "Component to Analysis", "Component", "MI_AN_ANALY_ID_CHR");
            Entity analysis = New(session, "MI_MRBIANAL");

            // The query that finds no row must not stop the mapping, because the next query still
            // has to fill the analysis ID.
            Beldavia.RBI.DataMapping.DataMapping.UpdateFieldValuesOfAnEntity(group, component.Entity.Key, analysis);
            Assert.Equal(component.ComponentID, analysis.Fields["MI_AN_ANALY_ID_CHR"].Value);

            // A query that the store cannot run stops the mapping with its error.
            string broken = System.IO.Path.Combine(Beldavia.Platform.HostSettings.DataFolder, "Catalog", folder.Replace('\\', System.IO.Path.DirectorySeparatorChar) + group + ".query");
            System.IO.File.WriteAllText(broken, "SELECT [MI_CCRBICOM].[MI_NO_SUCH_FIELD] \"Component\" FROM [MI_CCRBICOM] WHERE [MI_CCRBICOM].ENTY_KEY = (? :n :id=ENTY_KEY)");
            // This adds a third query to the same group, after the two that worked before.
            MappingQuery(groupRecord, folder + group, "Component", "MI_AN_ANALY_ID_CHR");
            // A fresh analysis entity is used, so the failure comes from running the group again,
            // not from the entity already filled.
            Assert.ThrowsAny<Exception>(() => Beldavia.RBI.DataMapping.DataMapping.UpdateFieldValuesOfAnEntity(group, component.Entity.Key, New(session, "MI_MRBIANAL")));
        }

        /// <summary>Adds to the mapping group a query of the catalog path with one column/field pair.</summary>
        private void MappingQuery(Entity group, string path, string column, string field)
        {
            EntitySession session = new EntitySession(_user);
            // The query record takes its catalog path both as its ID and as the query it runs.
            Entity query = New(session, "MI_MPPG_QRY", "MI_MPPG_QRY_ID_C", path, "MI_MPPG_QRY_QUERY_C", path);
            Entity pair = New(session, "MI_CLMND_PR", "MI_CLMND_PR_QUERY_COLUMN_C", column, "MI_CLMD_MPG_TARGET_FIELD_C", field);
            // The group is stored again on each call, before the relationships that need it are
            // made.
            foreach (Entity entity in new[] { group, query, pair }) entity.Update();
            MetadataReader metadata = MetadataReader.CreateInstance(_user);
            // The group is linked to the query, and the query to its column/field pair.
            Relationship.NewRelationship(_user, metadata.RelationshipFamilies.FindItem("MIR_MPG_QRY").Key, group, query).Update();
            Relationship.NewRelationship(_user, metadata.RelationshipFamilies.FindItem("MIR_MPG_PR0").Key, query, pair).Update();
        }

        private object Count(string family)
        {
            // The count covers the whole family, not only the records of one test.
            Command command = new Command(_user) { CommandText = "SELECT COUNT(*) FROM [" + family + "]" };
            return command.Execute().Rows[0][0];
        }

        [Fact]
        public void AnalysisCalculatesAndRollsUpItsRisk()
        {
            EntitySession session = new EntitySession(_user);
            // With a rate of 6.0 the calculation succeeds. The expected values below are fixed
            // results for the stored component's inventory, wall and age.
            Analysis analysis = NewComponent(session, 6.0).CreateAnalysis();

            analysis.Calculate();

            Analysis loaded = Reload(analysis);
            Assert.Equal(0.24, loaded.DegredationMechanismEvalutions[0].FractionalWallLoss, 2);
            Assert.Equal("C", loaded.ConsequenceEvaluations[0].ConsequenceCategory);
            Assert.Equal("2", loaded.DegradationMechanisms[0].ProbabilityOfFailure);
            Assert.Equal("MEDIUM HIGH", loaded.CriticalityRating);
            Assert.Equal(8.0, loaded.InspectionPriorityRolledUp);
        }

        [Fact]
        public void CalculationWithoutACorrosionRateIsReportedAndNotRolledUp()
        {
            Analysis analysis = NewComponent(new EntitySession(_user), null).CreateAnalysis();
            List<string> messages = new List<string>();
            // The handler is added before Calculate so that every message raised during the run is
            // captured.
            analysis.CalcMessageShown += messages.Add;

            analysis.Calculate();

            Assert.Contains(messages, m => m.StartsWith("Calculation failed:") && m.Contains("Corrosion"));
            Assert.Contains("The roll-up of the analysis " + analysis.Entity.ID + " was not performed.", messages);
            // A null rating after reload shows the roll-up wrote nothing.
            Assert.Null(Reload(analysis).CriticalityRating);
        }

        [Fact]
        public void WhatIfAndFutureChildrenAreMadeAndAWhatIfUpdatesItsParent()
        {
            Analysis analysis = NewComponent(new EntitySession(_user), 6.0).CreateAnalysis();
            analysis.Calculate();

            analysis.CreateWhatIf("TA-1");
            analysis.CreateFutureRisk("TA-2", DateTime.Today.AddYears(5));

            analysis.LoadChildAnalyses();
            Assert.Equal(2, analysis.Analyses.Count);
            // The order of the two children is not assumed, so the what-if is picked by its event
            // type "W".
            Analysis whatIf = analysis.Analyses[0].EventType == "W" ? analysis.Analyses[0] : analysis.Analyses[1];
            Analysis future = analysis.Analyses[0] == whatIf ? analysis.Analyses[1] : analysis.Analyses[0];
            Assert.Equal("F", future.EventType);
            Assert.Equal(DateTime.Today.AddYears(5), future.EffDateForRiskAnalysis);
            Assert.Equal("MI_RESERVED_WHATIF", whatIf.Entity.Fields["MI_SM_STATE_ID_C"].Value);
            whatIf.LoadEverything();
            Assert.Equal(1, whatIf.DegredationMechanismEvalutions.Count);

            // The new inventory is stored before UpdateParentAnalysis, which then carries it to
            // the parent.
            whatIf.Inventory = 50000;
            whatIf.Entity.Update();
            whatIf.UpdateParentAnalysis();

            Analysis parent = Reload(analysis);
            Assert.Equal(50000.0, parent.Inventory);
            // After the what-if updates it, the parent is expected to hold no criticality rating.
            Assert.Null(parent.CriticalityRating);
        }
    }
}
