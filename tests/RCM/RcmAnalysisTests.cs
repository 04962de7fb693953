/*
 * Exercises saving, reloading and deleting analysis trees against stored records. The RCM tests
 * build a tree through NewTree, save it once, and check what a load by key returns. Deletes are
 * checked by expecting BeldaviaException when a removed record is loaded again. The FMEA test
 * replaces an equipment's physical asset and counts the MIR_IRCMEQP relationships that are left.
 */
using System;
using Beldavia.Core.DataManager;
using Beldavia.Core.Internals;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.RCM.Client;
using Xunit;

namespace Beldavia.Tests.RCM
{
    /// <summary>
    /// xUnit does not run test classes in the same collection in parallel, so these tests and the
    /// assistant tests, which are also in "Records", do not run against the records at the same
    /// time.
    /// </summary>
    [Collection("Records")]
    public class RcmAnalysisTests
    {
        private readonly ApplicationUser _user = new ApplicationUser("admin");

        /// <summary>
        /// The out parameter returns the failure mode that carries the effect and recommendation,
        /// so callers can tell it apart from the second mode, which only has a name.
        /// </summary>
        private RCMAnalysis NewTree(out FailureMode mode)
        {
            RCMAnalysis analysis = RCMAnalysis.CreateNew(_user);
            analysis.Entity.Fields["MI_AN_ANALY_TYPE_CHR"].Value = "RCM";
            analysis.Entity.Fields["MI_AN_SHORT_DESCR_CHR"].Value = "Feed pump";
            FunctionalFailure failure = FunctionalFailure.CreateNew(Function.CreateNew(analysis));
            mode = FailureMode.CreateNew(failure);
            // A sibling mode under the same failure, so the reload can count two modes and the
            // delete test can check that one survives.
            FailureMode.CreateNew(failure).Entity.Fields["MI_RCMFMODE_NAME_C"].Value = "Seal leak";
            // The effect and its recommendation hang off the first mode only.
            RCMRecommendation.CreateNew(FailureEffect.CreateNew(mode)).Entity.Fields["MI_REC_SHORT_DESCR_CHR"].Value = "Inspect bearing";
            // Save is called only on the analysis, and the reloads below find every child, so one
            // call stores the whole tree built in memory.
            analysis.Save();
            return analysis;
        }

        [Fact]
        public void RcmTreeSurvivesSaveReloadAndDelete()
        {
            FailureMode mode;
            RCMAnalysis saved = NewTree(out mode);

            // The cast holds because the root was created with RCMAnalysis.CreateNew.
            RCMAnalysis loaded = (RCMAnalysis)AnalysisBase.LoadExisting(_user, saved.Entity.Key);

            FunctionalFailure failure = loaded.Functions[0].FunctionalFailures[0];
            Assert.Equal(2, failure.FailureModes.Count);
            // The mode is found by key, so nothing depends on the order in which the two modes
            // come back.
            FailureEffect effect = failure.FailureModes.Find(mode.Entity.Key).FailureEffects[0];
            RCMRecommendation recommendation = effect.Recommendations[0];
            // The expected ID is the analysis ID with -1 appended five times, one per level below
            // the analysis (function, functional failure, mode, effect, recommendation), each the
            // first child created; for analysis ID A this is A-1-1-1-1-1.
            Assert.Equal(saved.ID + "-1-1-1-1-1", recommendation.ID);
            Assert.Equal("Inspect bearing", recommendation.Description);
            Assert.Equal(saved.ID, recommendation.Entity.Fields["MI_REC_ANALY_ID_CHR"].Value);
            // The stored key is converted to long so that it compares equal to the long
            // Entity.Key.
            Assert.Equal(saved.Entity.Key, Convert.ToInt64(recommendation.Entity.Fields["MI_REC_ANALY_KEY_NBR"].Value));
            // The test adds no risks itself, so these four come from creating, saving or loading
            // the effect.
            Assert.Equal(4, effect.Risks.Count);

            loaded.Delete();

            // Both the root and a leaf record fail to load after the delete, so the delete reaches
            // the bottom of the tree.
            Assert.Throws<BeldaviaException>(() => AnalysisBase.LoadExisting(_user, saved.Entity.Key));
            Assert.Throws<BeldaviaException>(() => Entity.ExistingEntity(_user, recommendation.Entity.Key));
        }

        [Fact]
        public void DeletingAFailureModeTakesItsEffectsAndLeavesTheRest()
        {
            FailureMode mode;
            RCMAnalysis analysis = NewTree(out mode);
            // The effect's key is taken before the delete, because it is used afterwards to check
            // that the record is gone.
            long effectKey = mode.FailureEffects[0].Entity.Key;

            // The analysis is not saved again after this call, so the reload below shows that the
            // delete was stored by Delete itself.
            mode.Delete();

            RCMAnalysis loaded = (RCMAnalysis)AnalysisBase.LoadExisting(_user, analysis.Entity.Key);
            FailureMode left = loaded.Functions[0].FunctionalFailures[0].FailureModes[0];
            // Only the sibling mode named in NewTree is left.
            Assert.Equal(1, loaded.Functions[0].FunctionalFailures[0].FailureModes.Count);
            Assert.Equal("Seal leak", left.Description);
            Assert.Throws<BeldaviaException>(() => Entity.ExistingEntity(_user, effectKey));
        }

        [Fact]
        public void FmeaEquipmentKeepsOnlyTheNewestPhysicalAsset()
        {
            EntitySession session = new EntitySession(_user);
            // The family key is looked up by its caption.
            long assetFamily = Beldavia.Core.Metadata.MetadataReader.CreateInstance(_user).EntityFamilies.FindItem("MI Equipment").Key;
            Entity pump = Entity.NewEntity(session, assetFamily);
            pump.Fields["MI_EQUIP000_EQUIP_ID_C"].Value = "P-100";
            Entity motor = Entity.NewEntity(session, assetFamily);
            motor.Fields["MI_EQUIP000_EQUIP_ID_C"].Value = "M-200";
            // Update is what stores each asset record, so both exist before the equipment links to
            // one by key.
            pump.Update();
            motor.Update();

            FMEAAnalysis analysis = FMEAAnalysis.CreateNew(_user);
            analysis.Entity.Fields["MI_AN_ANALY_TYPE_CHR"].Value = "FMEA";
            // The equipment is linked to the pump record through its key when it is created.
            Equipment equipment = Equipment.CreateNew(analysis, pump.Key);
            FailureMode.CreateNew(equipment);
            analysis.Save();

            FMEAAnalysis loaded = (FMEAAnalysis)AnalysisBase.LoadExisting(_user, analysis.Entity.Key);
            Equipment reloaded = loaded.Equipment[0];
            Assert.Equal("P-100", reloaded.PhysicalAsset.ID);
            Assert.Equal(1, reloaded.FailureModes.Count);
            // The replacement asset is opened in the session of the loaded analysis, and
            // SaveImmediate then writes the equipment without the analysis being saved.
            reloaded.PhysicalAsset = Entity.ExistingEntity(loaded.Entity.Session, motor.Key);
            reloaded.SaveImmediate();

            Equipment again = ((FMEAAnalysis)AnalysisBase.LoadExisting(_user, analysis.Entity.Key)).Equipment[0];
            Assert.Equal("M-200", again.PhysicalAsset.ID);
            again.Entity.LoadPredecessorRelationships(false);
            // Exactly one MIR_IRCMEQP predecessor relationship shows that the pump link was
            // replaced, not joined by a second link.
            Assert.Equal(1, again.Entity.PredecessorRelationships.Find(RelationshipProperty.FamilyID, "MIR_IRCMEQP").Count);
        }
    }
}
