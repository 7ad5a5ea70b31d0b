/*
 * Extracts person names from free text and parses single full names, checking the license first.
 * Constructors validate or register a license, then load the name lists once into a static cache
 * under a lock, so all instances share them. Extraction picks a parameter bag and runs the
 * configured n-gram and ML extractors. It then merges their results, builds alternate parses,
 * verifies and enriches them against the name lists, concludes, filters, and removes prefix
 * matches and subsets before converting the list.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using Polar.NameExplorer.Internal;

namespace Polar.NameExplorer
{
    public class Analytics
    {
        /// <summary>
        /// Reads through to ParamBag, so a config passed to a single ExtractNames call never shows
        /// up here.
        /// </summary>
        public ConfigNameExtractorData ConfigNameExtractor { get { return ParamBag.ConfigNameExtractor; } }

        /// <summary>
        /// Default bag for calls without a config; InitializationInt fills its NameLists and, when
        /// one is given, its config.
        /// </summary>
        internal ParamBagData ParamBag { get; set; } = new ParamBagData();

        public Analytics()
        {
            InitializationInt();
        }

        public Analytics(ConfigNameExtractorData configNameExtractorData)
        {
            InitializationInt(configNameExtractorData);
        }

        /// <summary>
        /// Throws ApplicationException before any work when the active license is not valid. A
        /// non-null config applies to this call only and leaves ParamBag unchanged.
        /// </summary>
        public ResultNames ExtractNames(string inText, ConfigNameExtractorData inConfigNameExtractorData = null)
        {
            if (!LicenserInternal.IsActiveLicenseValid()) { throw new ApplicationException(LicenserInternal.InvalidKeyMessage); }

            var paramBagData = SelectParamBag(inConfigNameExtractorData);
            var result = ParseNameHelper.Transfer(ExtractNamesExt(inText, paramBagData));

            return result;
        }

        /// <summary>
        /// Runs the same pipeline as ExtractNames but skips the license check and
        /// ParseNameHelper.Transfer.
        /// </summary>
        internal List<CaptureNameData> ExtractNamesExt2(string inText, ConfigNameExtractorData inConfigNameExtractorData = null)
        {
            var paramBagData = SelectParamBag(inConfigNameExtractorData);

            var result = ExtractNamesExt(inText, paramBagData);

            return result;
        }

        /// <summary>
        /// Steps that return a list are reassigned to the working variable. Steps that return
        /// nothing can affect the result only through the list they are handed.
        /// </summary>
        internal List<CaptureNameData> ExtractNamesExt(string inOriginalText, ParamBagData paramBagData)
        {
            var isPointBeforeFilter = true;
            List<CaptureNameData> resultNgram = new List<CaptureNameData>();
            if (paramBagData.ConfigNameExtractor.UseNgramTextParser)
            {
                resultNgram = NameNgramExtractor.ExtractNamesOverNgram(inOriginalText, paramBagData);
                PositionCalculatorConceptG4.CalculatePosition(resultNgram, inOriginalText);

                if (!isPointBeforeFilter)
                {
                    AlternateParseNameBuilder.BuildAlternateParseNames(resultNgram, paramBagData);
                    resultNgram = VerifyEnrichOverNameListConceptG4.VerifyEnrichData(resultNgram, paramBagData);
                }
            }

            List<CaptureNameData> resultPosNer = null;
            if (paramBagData.ConfigNameExtractor.UseMlPosNerParser)
            {
                resultPosNer = MLExtractor.Extract(inOriginalText, paramBagData.NameLists, paramBagData.ConfigNameExtractor);
            }

            // The n-gram list is empty when its parser is switched off, and the ML list is null
            // when the ML parser is switched off.
            var ngramOverPosNer = resultNgram;
            // ngramOverPosNer is the same list object as resultNgram, so this void merge changes
            // the list every later step works on.
            EnricherDataWithML.EnrichPosNerToNgramData(resultPosNer, ngramOverPosNer);
            if (isPointBeforeFilter)
            {
                // Alternates are built before VerifyEnrichData, whose returned list replaces the
                // working one.
                AlternateParseNameBuilder.BuildAlternateParseNames(ngramOverPosNer, paramBagData);
                ngramOverPosNer = VerifyEnrichOverNameListConceptG4.VerifyEnrichData(ngramOverPosNer, paramBagData);
            }

            // Conclude returns nothing and runs before the filters, so whatever it sets on the
            // items is in place when Filter, DeleteByPrefix and DeleteSubsets run.
            AnalyticsCore.Conclude(ngramOverPosNer, paramBagData);
            ngramOverPosNer = FilterNamesExtG4.Filter (ngramOverPosNer, paramBagData);
            ngramOverPosNer = FilterByPrefix.DeleteByPrefix(ngramOverPosNer);

            ngramOverPosNer = NameDeduplicator.DeleteSubsets(ngramOverPosNer);

            ngramOverPosNer = ConverterG4.ConvertFromG4(ngramOverPosNer);

            return ngramOverPosNer;
        }

        /// <summary>
        /// Always uses the instance ParamBag. It keeps items through VerifyEnrichDataPreserveItems
        /// and applies no filtering or subset removal.
        /// </summary>
        public ResultNames ParseName(string fullName)
        {
            if (!LicenserInternal.IsActiveLicenseValid()) { throw new ApplicationException(LicenserInternal.InvalidKeyMessage); }

            ParamBagData paramBagData = SelectParamBag(null);

            var captureNames = NameParserInt.ParseName(fullName);

            PositionCalculatorConceptG4.CalculatePosition(captureNames, fullName);

            AlternateParseNameBuilder.BuildAlternateParseNames(captureNames, paramBagData);
            var enrichedCaptureNames = VerifyEnrichOverNameListConceptG4.VerifyEnrichDataPreserveItems(captureNames, paramBagData);

            AnalyticsCore.Conclude(enrichedCaptureNames, paramBagData);

            var result = ParseNameHelper.Transfer(ConverterG4.ConvertFromG4(enrichedCaptureNames));

            return result;
        }

        #region Nou
        internal CountryData Associate(string name, int maxElements)
        {
            var countryData = new CountryData();

            return countryData;
        }

        internal CountryData Associate(string firstName, string lastName, int maxElements)
        {
            var countryData = new CountryData();

            return countryData;
        }

        internal GenderData Genderize(string name)
        {
            var genderData = new GenderData();

            return genderData;
        }

        internal GenderData GenderizeField(string firstName)
        {
            var genderData = new GenderData();

            return genderData;
        }

        #endregion

        #region Private: methods

        /// <summary>
        /// With no config, returns the instance bag itself. Otherwise it returns a new bag that
        /// shares the same NameLists reference but carries the given config.
        /// </summary>
        private ParamBagData SelectParamBag(ConfigNameExtractorData inConfigNameExtractorData)
        {
            ParamBagData paramBagData;

            if (inConfigNameExtractorData != null)
            {
                paramBagData = new ParamBagData { NameLists = ParamBag.NameLists, ConfigNameExtractor = inConfigNameExtractorData };
            }
            else
            {
                paramBagData = ParamBag;
            }

            return paramBagData;
        }

        /// <summary>
        /// License validation sits outside the try, so its exceptions reach the constructor's
        /// caller. If the try throws, this waits one second and loads a private copy of the lists
        /// for this instance only, bypassing the lock and the shared cache.
        /// </summary>
        private void InitializationInt(ConfigNameExtractorData inConfigNameExtractorData = null)
        {
            LicenseKeyValidation();

            try
            {
                if (inConfigNameExtractorData != null)
                {
                    ParamBag.ConfigNameExtractor = inConfigNameExtractorData;
                }

                lock (_lockObject)
                {
                    if (_nameListsMemoryData == null)
                    {
                        _nameListsMemoryData = LoaderNameLists.LoadNameLists(new ConfigBuilderData());
                        ParamBag.NameLists = _nameListsMemoryData;
                    }
                    else
                    {
                        ParamBag.NameLists = _nameListsMemoryData;
                    }
                }
            }
            catch
            {
                Thread.Sleep(1000);

                ParamBag.NameLists = LoaderNameLists.LoadNameLists(new ConfigBuilderData());
            }
        }

        /// <summary>
        /// Once the registered-key process has passed, only the active license is checked.
        /// Otherwise the trial key is registered, and both the registration and the following
        /// validity check must succeed.
        /// </summary>
        private static void LicenseKeyValidation()
        {
            try
            {
                var isRegisteredProcessPassed = LicenserInternal.RegisteredLicenseKey.IsRegisteredProcessPassed;
                if (isRegisteredProcessPassed)
                {
                    var res1 = LicenserInternal.IsActiveLicenseValid();
                    if (!res1) { throw new ApplicationException(LicenserInternal.InvalidKeyMessage); ; }
                    return;
                }
                var res2 = LicenserInternal.RegisterLicense(LicenserInternal.TrialLicenseKey);
                var res3 = res2 && LicenserInternal.IsActiveLicenseValid();
                if (!res3) { throw new ApplicationException(LicenserInternal.InvalidKeyMessage); ; }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion

        #region Private: fields

        /// <summary>
        /// Shared by every Analytics instance in the process; it stays null until the first load
        /// inside the lock succeeds.
        /// </summary>
        private static NameListsMemoryData _nameListsMemoryData { get; set; } = null;

        private static object _lockObject = new object();

        #endregion

    }
}
