/*
 * Checks that FieldConverterParameters reads "§key_value" parts, including key aliases, and that
 * it cuts those parts off a field name.
 */
using Jalbeno.Framework.Aspose;
using Xunit;

namespace Jalbeno.Tests.Aspose
{
    public class FieldConverterParametersTests
    {
        [Fact]
        public void Parameters_AreReadWithTheirAliases()
        {
            // The keys data and type are expected to act as aliases of Format and Variant. The
            // type value must also stay reachable in Parameters under the upper-cased key TYPE.
            var parameters = new FieldConverterParameters("§data_dd.MM.§type_kurz§separator_, §Item_Titel");

            Assert.Equal("dd.MM.", parameters.Format);
            Assert.Equal("kurz", parameters.Variant);
            Assert.Equal(", ", parameters.Seperator);
            Assert.Equal("Titel", parameters.Item);
            Assert.Equal("kurz", parameters.Parameters["TYPE"]);
        }

        [Fact]
        public void ExtractFromFieldName_CutsParametersOffTheName()
        {
            string name = "Datum§format_MMMM yyyy";

            var parameters = FieldConverterParameters.ExtractFromFieldName(ref name);

            Assert.Equal("Datum", name);
            Assert.Equal("MMMM yyyy", parameters.Format);
        }
    }
}
