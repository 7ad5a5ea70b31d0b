/*
 * Runs Analytics.ParseName on whole strings and checks how the result splits them into title,
 * first name, last name and qualifier fields, each with offsets into the input. The constructor
 * registers a licence because xUnit runs it before each test.
 */
using Xunit;

namespace Polar.NameExplorer.Tests
{
    public class ParseNameTests
    {
        public ParseNameTests()
        {
            TestLicence.Register();
        }

        [Fact]
        public void ParseName_SplitsTitleFirstLastAndQualifierWithTheirPositions()
        {
            const string input = "Dr. Anna Maria van der Berg Jr.";

            var result = new Analytics().ParseName(input);

            var name = Assert.Single(result.ParseNames);
            Assert.Equal("Dr.", name.Title);
            Assert.Equal("Anna", name.FirstName);
            Assert.Equal("van der Berg", name.LastName);
            // The qualifier comes back without its trailing dot, while the title keeps its dot.
            Assert.Equal("Jr", name.Qualifier);
            foreach (var field in new[] { name.TitleField, name.FirstNameField, name.LastNameField, name.QualifierField })
            {
                // End is inclusive, so a field with Begin 4 and End 7 covers four characters.
                Assert.Equal(field.Text, input.Substring(field.Begin, field.End - field.Begin + 1));
            }
            Assert.Equal(GenderConst.f, name.GenderData.Gender);
        }

        [Fact]
        public void ParseName_OfTextThatIsNoName_ReturnsOnlyTheOriginal()
        {
            var result = new Analytics().ParseName("hello world");

            var name = Assert.Single(result.ParseNames);
            Assert.Equal("hello world", name.OriginalName);
            // When nothing is recognised, no field objects are created and only OriginalName
            // carries the text.
            Assert.Null(name.TitleField);
            Assert.Null(name.FirstNameField);
            Assert.Null(name.LastNameField);
            Assert.Null(name.QualifierField);
        }
    }
}
