/*
 * Tests name extraction end to end through Analytics on short English sentences, plus one direct
 * call to the position calculator. The constructor registers the test licence, and xUnit runs it
 * before each test. The checks cover names, spans, titles, gender, score and US country data.
 */
using System.Collections.Generic;
using System.Linq;
using Polar.NameExplorer.Internal;
using Xunit;

namespace Polar.NameExplorer.Tests
{
    public class ExtractNamesTests
    {
        /// <summary>
        /// This sentence holds a titled name and an untitled one. Spans are checked as offsets into
        /// it.
        /// </summary>
        private const string Text = "We met Dr. John Smith and Maria Garcia at the old library near the station.";

        public ExtractNamesTests()
        {
            TestLicence.Register();
        }

        private static void AssertJohnSmithAndMariaGarcia(ResultNames result)
        {
            Assert.Equal(new[] { "John Smith", "Maria Garcia" }, result.ParseNames.Select(d => d.FullName));

            var john = result.ParseNames[0];
            // End is inclusive, hence the +1. John's span starts at the title, so it covers "Dr.
            // John Smith" while FullName is "John Smith".
            Assert.Equal("Dr. John Smith", Text.Substring(john.Begin, john.End - john.Begin + 1));
            Assert.Equal("Dr.", john.Title);
            Assert.Equal(GenderConst.m, john.GenderData.Gender);

            var maria = result.ParseNames[1];
            Assert.Equal("Maria Garcia", Text.Substring(maria.Begin, maria.End - maria.Begin + 1));
            // When there is no title, Title is null, not an empty string.
            Assert.Null(maria.Title);
            Assert.Equal(GenderConst.f, maria.GenderData.Gender);

            foreach (var name in result.ParseNames)
            {
                Assert.True(name.PointScoreNameData.TotalNamePoints > 0.6);
                // Single requires exactly one country phrase per field, and US must be among that
                // phrase's countries.
                Assert.Contains("US", name.CountryData.FirstNameCountryPhrases.Single().CountryElements.Select(d => d.Country));
                Assert.Contains("US", name.CountryData.LastNameCountryPhrases.Single().CountryElements.Select(d => d.Country));
            }
        }

        [Fact]
        public void ExtractNames_FindsTheNamesWithDataFromTheLists()
        {
            AssertJohnSmithAndMariaGarcia(new Analytics().ExtractNames(Text));
        }

        [Fact]
        public void ExtractNames_WithOneParserOff_FindsTheNamesAndKeepsTheInstanceConfig()
        {
            var analytics = new Analytics();
            var instanceConfig = analytics.ConfigNameExtractor;

            // Each call passes a fresh config with one parser turned off, and both paths must find
            // the same two names.
            AssertJohnSmithAndMariaGarcia(analytics.ExtractNames(Text, new ConfigNameExtractorData { UseMlPosNerParser = false }));
            AssertJohnSmithAndMariaGarcia(analytics.ExtractNames(Text, new ConfigNameExtractorData { UseNgramTextParser = false }));

            // With only the ML path on, the four capitalised words run together as one Person
            // entity. "Last" is cut off because "week" is lower case. The last two words become
            // the last name.
            var middleName = Assert.Single(analytics.ExtractNames("Last week Anna Maria Smith Garcia opened the new library in our town.", new ConfigNameExtractorData { UseNgramTextParser = false }).ParseNames);
            Assert.Equal("Anna Maria Smith Garcia", middleName.FullName);
            Assert.Equal("Smith Garcia", middleName.LastName);

            // A config passed per call must neither replace nor change the instance's own config.
            Assert.Same(instanceConfig, analytics.ConfigNameExtractor);
            Assert.True(instanceConfig.UseNgramTextParser && instanceConfig.UseMlPosNerParser);
        }

        [Fact]
        public void ExtractNames_ReturnsOnlyNamesStrictlyAboveTheThreshold()
        {
            // At threshold 1 neither name from the shared sentence is returned.
            var result = new Analytics().ExtractNames(Text, new ConfigNameExtractorData { ScoreTrasholdExtractor = 1 });

            Assert.Empty(result.ParseNames);
        }

        [Fact]
        public void MlPath_RunsOnlyOnLongEnoughTextAndWithAnMlParserOn()
        {
            // This text is 27 characters long. With only the ML path on, the first call expects no
            // names at the default MinTextSizeForStartML.
            const string shortText = "We met John Smith in Paris.";
            var analytics = new Analytics();

            Assert.Empty(analytics.ExtractNames(shortText, new ConfigNameExtractorData { UseNgramTextParser = false }).ParseNames);
            Assert.Empty(analytics.ExtractNames(shortText, new ConfigNameExtractorData { UseNgramTextParser = false, MinTextSizeForStartML = 10, UseMlNerParser = false, UseMlPosParser = false }).ParseNames);

            // With the minimum at 10, only "John Smith" forms an entity. "We" and "Paris" are lone
            // capitalised words.
            var result = analytics.ExtractNames(shortText, new ConfigNameExtractorData { UseNgramTextParser = false, MinTextSizeForStartML = 10 });
            Assert.Equal("John Smith", Assert.Single(result.ParseNames).FullName);
        }

        [Fact]
        public void CalculatePosition_AfterATokenNotFoundInTheCapture_SearchesOnInsideIt()
        {
            // In "Smith met Anna Smith" the capture spans 10 to 19, which is "Anna Smith". "Anne"
            // is not found there and gets Begin -1. The search for "Smith" still runs inside the
            // capture and lands at 15, not at the "Smith" at 0.
            const string text = "Smith met Anna Smith";
            var lastNameField = new NameFieldData();
            foreach (var word in new[] { "Anne", "Smith" })
            {
                var phrase = new NamePhraseData { Text = word };
                phrase.NameTokens.Add(new NameTokenData { Text = word });
                lastNameField.NamePhrases.Add(phrase);
            }
            var capture = new CaptureNameData { Begin = 10, End = 19, PersonNameData = new PersonNameData() };
            capture.PersonNameData.ParseName.LastNameField = lastNameField;

            PositionCalculatorConceptG4.CalculatePosition(new List<CaptureNameData> { capture }, text);

            Assert.Equal(-1, lastNameField.NamePhrases[0].Begin);
            Assert.Equal(15, lastNameField.NamePhrases[1].Begin);
        }

        [Fact]
        public void ExtractNames_DropsANameWhosePrefixDoesNotFitItsLastName()
        {
            // Two names with the prefix "van": only Anna's name is expected back, with "van der"
            // kept as part of her last name.
            var result = new Analytics().ExtractNames("In the old town we met Anna van der Berg and later Peter van Rossi at the station.");

            var name = Assert.Single(result.ParseNames);
            Assert.Equal("Anna", name.FirstName);
            Assert.Equal("van der Berg", name.LastName);
        }
    }
}
