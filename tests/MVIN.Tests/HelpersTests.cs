/*
 * Checks the pure helpers without a device: the year and model-name formatting, the mapping from
 * language ids to ISO codes, and the XML serializer's round trip and its rejection of a DTD.
 */
using MVINPortableLibrary.Helpers;
using MVINPortableLibrary.Model;
using Xunit;

namespace MVIN.Tests
{
    public class HelpersTests
    {
        [Fact]
        public void FormatsYearsAndModelNames()
        {
            // A six-digit yyyymm value becomes "yyyy.mm"; a four-digit year gives an empty string.
            Assert.Equal("2015.03", StringHelper.FormatYear("201503"));
            Assert.Equal("", StringHelper.FormatYear("2015"));
            var model = new VehicleModel(3001, "A4") { FromYear = 200711, ToYear = 201512 };
            // FullName pads the name to 35 characters and appends the "MM.yyyy - MM.yyyy" range;
            // without a ToYear it is just the name.
            Assert.Equal("A4".PadRight(35) + "11.2007 - 12.2015", model.FullName);
            Assert.Equal("11.2007 - 12.2015", model.FullYear);
            Assert.Equal("A4", new VehicleModel(0, "A4") { FromYear = 200711 }.FullName);
            Assert.Equal("de", LanguageHelper.IsoCode(1));
            Assert.Equal("en", LanguageHelper.IsoCode(7));
        }

        [Fact]
        public void XmlRoundTripRefusesDtd()
        {
            var xml = XmlHelper.Serialize(new System.Collections.Generic.List<string> { "a", "b" });
            Assert.Equal(new[] { "a", "b" }, XmlHelper.Deserialize<System.Collections.Generic.List<string>>(xml));
            // A document with a DOCTYPE that declares an entity must throw instead of expanding
            // the entity.
            Assert.ThrowsAny<System.Exception>(() => XmlHelper.Deserialize<string>("<!DOCTYPE x [<!ENTITY e \"v\">]><string>&e;</string>"));
        }
    }
}
