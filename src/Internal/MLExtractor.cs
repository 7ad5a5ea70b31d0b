using System;
using System.Collections.Generic;
using Catalyst;

namespace Polar.NameExplorer.Internal
{
    /// <summary>
    /// Runs the English NLP pipeline over the text and returns its named entities and its words as
    /// captures, for EnricherDataWithML to merge into the n-gram captures by span.
    /// </summary>
    internal static class MLExtractor
    {
        private static readonly string[] _nerEntityTypes = { "Person", "Organization", "Location" };

        private static readonly Pipeline _pipeline = Pipeline.For(Language.English);

        /// <summary>
        /// Empty when the text is shorter than MinTextSizeForStartML or both ML parsers are off.
        /// Entities come first, then one capture per word.
        /// </summary>
        public static List<CaptureNameData> Extract(string text, NameListsMemoryData nameLists, ConfigNameExtractorData config)
        {
            var captureNames = new List<CaptureNameData>();

            if (string.IsNullOrEmpty(text) || text.Length < config.MinTextSizeForStartML || (!config.UseMlNerParser && !config.UseMlPosParser))
            {
                return captureNames;
            }

            var document = new Document(text, Language.English);
            _pipeline.ProcessSingle(document);

            if (config.UseMlNerParser)
            {
                foreach (var entity in document.GetEntities())
                {
                    if (Array.IndexOf(_nerEntityTypes, entity.EntityType.Type) < 0)
                    {
                        continue;
                    }

                    captureNames.Add(new CaptureNameData
                    {
                        Begin = entity.Begin,
                        End = entity.End,
                        NlpCarrierData = new NlpCarrierData { FullName = entity.Value, NerEntityTypes = entity.EntityType.Type }
                    });
                }
            }

            if (config.UseMlPosParser)
            {
                foreach (var token in document.ToTokenList())
                {
                    captureNames.Add(new CaptureNameData
                    {
                        Begin = token.Begin,
                        End = token.End,
                        NlpCarrierData = new NlpCarrierData { FullName = token.Value, PosTagType = token.POS.ToString() }
                    });
                }
            }

            return captureNames;
        }
    }
}
