/*
 * Checks how tool items of both formats answer properties, attributes, documents and text. Lenient
 * getters return a default or null when a value is missing or cannot be converted, while
 * throwIfFails turns those cases into exceptions.
 */
using System;
using System.Globalization;
using Xunit;

namespace GalviDex.ISOPartDataProxy.Tests
{
    public class ToolItemTests
    {
        [Fact]
        public void GeneralToolAnswersPropertiesAndAttributes()
        {
            var tool = Reports.GeneralTools()[0];
            Assert.Equal("TiAlN", tool.GetProperty("COATING"));
            // DC holds the text 10, which the typed getters convert. GetProperty<int?> shows that
            // nullable targets convert too.
            Assert.Equal(10f, tool.GetPropertyAsFloat("DC"));
            Assert.Equal((short)4, tool.GetPropertyAsShort("Z"));
            Assert.Equal(4, tool.GetPropertyAsInt("Z"));
            Assert.True(tool.GetPropertyAsBoolean("CENTER"));
            Assert.Equal(10, tool.GetProperty<int?>("DC", throwIfFails: true));
            // orderNumber is an attribute of the toolItem element rather than a property child,
            // and MID comes from catalogNumber.
            Assert.Equal("1001", tool.GetAttributeValue("orderNumber"));
            Assert.Equal("EM-10", tool.MID);
        }

        [Fact]
        public void GeneralPropertyNamedTwiceGivesNull()
        {
            // The report lists NOTE twice, with a and b, and the duplicate name answers null
            // rather than either value.
            Assert.Null(Reports.GeneralTools()[0].GetProperty("NOTE"));
        }

        [Fact]
        public void MissingOrUnconvertibleValuesGiveDefaultUnlessStrict()
        {
            var tool = Reports.GeneralTools()[0];
            // COATING holds TiAlN, so the lenient int getter falls back to 0. The strict call
            // throws FormatException, while a missing name throws ItemNotFoundException.
            Assert.Equal(0, tool.GetPropertyAsInt("COATING"));
            Assert.Equal(0f, tool.GetPropertyAsFloat("MISSING"));
            Assert.Null(tool.GetAttributeValue("missing"));
            Assert.Throws<ItemNotFoundException>(() => tool.GetProperty<float>("MISSING", throwIfFails: true));
            Assert.Throws<FormatException>(() => tool.GetProperty<int>("COATING", throwIfFails: true));
            Assert.Throws<ItemNotFoundException>(() => tool.GetAttributeValue("missing", throwIfFails: true));
        }

        [Fact]
        public void DecimalPointParsesUnderACommaCulture()
        {
            var culture = CultureInfo.CurrentCulture;
            // de-DE uses a comma as its decimal separator, so 0.5 parsing to 0.5f shows that
            // conversion does not follow the current culture. The finally block restores the
            // culture for the other tests.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(0.5f, Reports.GeneralTools()[0].GetPropertyAsFloat("RE"));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void SupplierToolAnswersAttributesFromItsParameters()
        {
            var tool = Reports.SupplierTool();
            Assert.Equal("12", tool.GetProperty("DC"));
            Assert.Equal(83, tool.GetPropertyAsInt("LF"));
            // For a supplier tool, attribute lookups are answered from its Parameter name/value
            // pairs, so DC answers the same as an attribute and as a property.
            Assert.Equal("12", tool.GetAttributeValue("DC"));
            Assert.Null(tool.GetProperty("MISSING"));
            Assert.Throws<ItemNotFoundException>(() => tool.GetAttributeValue("MISSING", throwIfFails: true));
        }

        [Fact]
        public void DocumentsOfBothFormats()
        {
            var tools = Reports.GeneralTools();
            Assert.Equal(new[] { "em10.jpg", "em10_side.png" }, tools[0].GetImages());
            Assert.Equal("em10.dxf", tools[0].GetDXFFromReport());
            Assert.Equal("em10.dwg", tools[0].GetDWGFromReport());
            Assert.Equal("em10.stp", tools[0].GetStepFromReport());
            Assert.Null(tools[1].GetDXFFromReport());

            var supplier = Reports.SupplierTool();
            // Images are matched whatever the case of their extension, and file names come back
            // unchanged, such as em12.DWG.
            Assert.Equal(new[] { "em12.jpg", "em12_side.JPG" }, supplier.GetImages());
            Assert.Equal("em12.dxf", supplier.GetDXFFromReport());
            Assert.Equal("em12.DWG", supplier.GetDWGFromReport());
            Assert.Equal("em12.step", supplier.GetStepFromReport());
        }

        [Fact]
        public void ToStringDescribesEachKindOfTool()
        {
            Assert.Equal(
                @"Order number('1001') / Product group('Solid end mills') / Description('End mill 10') / ClassInfo(MILL_SEM_CENTER_CUT / 82_02 / 303_6 / Centre cutting end mill / MILSQS / 1.1 / Shoulder milling cutter - solid / mil\end_mill / 71E01A05D27A8)",
                Reports.GeneralTools()[0].ToString());
            // The supplier report has no description, so Description shows the MID taken from the
            // file name.
            Assert.Equal(
                "MC type('MILL_SEM_NON_CENTER_CUT') / ISO type('303_5') / ISO description('Non centre cutting end mill') / Description('EM-12')",
                Reports.SupplierTool().ToString());
        }
    }
}
