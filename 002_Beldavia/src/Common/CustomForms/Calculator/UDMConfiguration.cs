/*
 * Reads, once per process, UDM settings from the customization object attached to a criticality
 * analysis record and caches them in static fields. The settings are whether UDMs are supported,
 * which relationship families they use, and the field IDs for the criticality, consequence and
 * probability categories. Each internal accessor runs InquireUDMConfigurations on first use under
 * double-checked locking. As a result, the first analysis passed decides the values every later
 * caller sees, whatever analysis they pass. During the read, a message box reports each unknown
 * relationship family and at most one invalid category field, and an invalid field turns support
 * off.
 */
using System.Linq;
using Beldavia.Common.CustomForms.Calculator;
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Common.ClassLibrary.Generic;

namespace Beldavia.Common.CustomForms.Calculator
{
    public class UDMConfiguration
    {

        /// <summary>
        /// Set true at the end of the first inquiry even when the record has no ISupportUDM object,
        /// so the inquiry never repeats.
        /// </summary>
        private static bool _isUDMConfigurationInquired = false;

        private static readonly object _lockInstance = new object();

        private static bool _isUDMSupported;

        private static string[] _udmRelationshipFamilies = null;

        private static string _criticalityCategoryFieldID = null;

        private static string _consequenceCategoryFieldID = null;

        private static string _probabilityCategoryFieldID = null;

        /// <summary>
        /// Pulls the configuration from the CriticalityAnalysis this custom object implements to 
        /// support UDMs.
        /// </summary>
        /// <param name="analysis">The Criticality Analysis Entity to used to implement the 
        /// custom object from which the configuration will be pulled.</param>
        private static void InquireUDMConfigurations(Beldavia.Core.DataManager.Entity analysis)
        {
            if (!_isUDMConfigurationInquired)
            {
                lock (_lockInstance)
                {
                    if (!_isUDMConfigurationInquired)
                    {
                        // Without ISupportUDM, every cached value keeps its default: unsupported
                        // and null.
                        ISupportUDM udmSupport = ((Beldavia.Core.DataManager.DataRecord)analysis).CustomizationObject as ISupportUDM;

                        if (udmSupport != null)
                        {
                            _isUDMSupported = udmSupport.IsUDMSupported();
                            _udmRelationshipFamilies = udmSupport.UDMRelationshipFamilies();

                            if (_isUDMSupported)
                            {
                                // A null family list only produces a warning; support stays on.
                                if (_udmRelationshipFamilies == null)
                                {
                                    BeldaviaMsgBox.BeldaviaMsgBox.ShowMessage(Strings.NoUDMRelationshipsFoundMsg, Strings.NoUDMRelationshipsFoundTtl);
                                }
                                else
                                {
                                    Beldavia.Core.Metadata.MetadataReader reader = Beldavia.Core.Metadata.MetadataReader.CreateInstance(((Beldavia.Core.DataManager.DataRecord)analysis).ApplicationUser);
                                    Beldavia.Core.Metadata.FamilyCollection families = reader.RelationshipFamilies;

                                    // An unknown family is reported, but support is not turned
                                    // off.
                                    foreach (string family in _udmRelationshipFamilies)
                                    {
                                        if (families.FindItem(family) == null)
                                        {
                                            BeldaviaMsgBox.BeldaviaMsgBox.ShowMessage(string.Format(Strings.InvalidUDMRelationshipMsg, family), Strings.InvalidUDMRelationshipTtl);
                                        }
                                    }
                                }
                            }


                             // The field IDs are read whether or not support is on, so the
                             // accessors return them even when IsUDMSupported is false.
                             udmSupport.RiskCategoryFieldIDs(ref _criticalityCategoryFieldID, ref _consequenceCategoryFieldID, ref _probabilityCategoryFieldID);

                             // Each triple holds a field ID, its display name and a name that is
                             // inserted into the message.
                             foreach (string[] matrixPair in new string[][] { new string[]{_criticalityCategoryFieldID,Strings.CriticalCategory,"criticalCategoryFieldID"},
                            new string[]{_consequenceCategoryFieldID,Strings.ConsequenceCategory,"consequenceCategoryFieldID"},
                            new string[]{_probabilityCategoryFieldID,Strings.ProbabilityCategory,"probabilityCategoryFieldID"}})
                             {
                                 // Once one field fails, support becomes false and the later
                                 // triples are skipped. For example, an empty criticality field ID
                                 // shows one message, and the consequence and probability IDs are
                                 // then never checked.
                                 if (_isUDMSupported)
                                 {
                                     if ((matrixPair[0] == null) || (matrixPair[0] == string.Empty) || ((((Beldavia.Core.DataManager.DataRecord)analysis).Fields.FindItem(matrixPair[0])) == null))
                                     {
                                         BeldaviaMsgBox.BeldaviaMsgBox.ShowMessage(string.Format(Strings.InvalidFieldIDForMatrixMsg, matrixPair[1], matrixPair[2]),
                                             string.Format(Strings.InvalidFieldIDForMatrixTtl));
                                         _isUDMSupported = false;
                                     }
                                 }
                             }
                        }
                    }
                    _isUDMConfigurationInquired = true;
                }
            }
        }

        /// <summary>
        /// In every accessor, the analysis argument is used only while nothing has been cached yet.
        /// </summary>
        internal static bool IsUDMSupported(Beldavia.Core.DataManager.Entity analysis)
        {
            if (!_isUDMConfigurationInquired)
            {
                InquireUDMConfigurations(analysis);
            }
            return _isUDMSupported;
        }

        internal static string[] UDMRelationshipFamillies(Beldavia.Core.DataManager.Entity analysis)
        {
            if (!_isUDMConfigurationInquired)
            {
                InquireUDMConfigurations(analysis);
            }
            return _udmRelationshipFamilies;
        }

        internal static string CriticalCategoryFieldID(Beldavia.Core.DataManager.Entity analysis)
        {
            if (!_isUDMConfigurationInquired)
            {
                InquireUDMConfigurations(analysis);
            }
            return _criticalityCategoryFieldID;
        }

        internal static string ConsequenceCategoryFieldID(Beldavia.Core.DataManager.Entity analysis)
        {
            if (!_isUDMConfigurationInquired)
            {
                InquireUDMConfigurations(analysis);
            }
            return _consequenceCategoryFieldID;
        }

        internal static string ProbabilityCategoryFieldID(Beldavia.Core.DataManager.Entity analysis)
        {
            if (!_isUDMConfigurationInquired)
            {
                InquireUDMConfigurations(analysis);
            }
            return _probabilityCategoryFieldID;
        }


    }
}
