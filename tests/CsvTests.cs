using Csv;
using Xunit;

namespace Tests
{
    public class CsvTests
    {
        [Fact]
        public void EachFieldEndsWithACommaAndACommaInAValueIsQuoted()
        {
            var document = new CsvDocument();
            for (int index = 0; index < 2; index++)
            {
                var row = new CsvRecord();
                row.Add(new CsvField { Value = index.ToString() });
                row.Add(new CsvField { Value = "b,c" });
                document.Add(row);
            }

            // Every field ends with a comma, including the last. A value holding a comma is put in
            // quotes.
            Assert.Equal(new[] { "0,\"b,c\",", "1,\"b,c\"," }, document.ToLines());
        }

        [Fact]
        public void ParseSplitsAtCommasAndTrims()
        {
            CsvDocument document = CsvDocument.Parse(new[] { "a, b ,c", "" });

            Assert.Equal(new[] { "a", "b", "c" }, new[] { document[0][0].Value, document[0][1].Value, document[0][2].Value });
            // An empty line still gives a record of one field.
            Assert.Single(document[1]);
        }
    }
}
