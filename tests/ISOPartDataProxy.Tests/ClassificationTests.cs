/*
 * Checks how tool items are classified against the class table. It covers which table row a tool's
 * ClassInfo comes from, that the table keeps its header row apart from its 431 data rows, and what
 * an unknown code yields.
 */
using System.Linq;
using Xunit;

namespace GalviDex.ISOPartDataProxy.Tests
{
    public class ClassificationTests
    {
        [Fact]
        public void ClassInfoComesFromMcTypeThenIsoTypeOrTheFirstGtcClass()
        {
            var tools = Reports.GeneralTools();
            // The first general tool has isoType 303_9 but gets ISO type 303_6, so its mcType
            // attribute picks the row ahead of isoType. The second tool has only an isoType to go
            // by.
            Assert.Equal("303_6", tools[0].ClassInfo.ISOType);
            Assert.Equal("MILL_SEM_TSLOT", tools[1].ClassInfo.MCType);
            Assert.Equal(@"mil\slotting_cutter", tools[1].ClassInfo.ISOHierachy);
            Assert.Equal("MILL_SEM_NON_CENTER_CUT", Reports.SupplierTool().ClassInfo.MCType);
        }

        [Fact]
        public void RowsOfOneIsoHierarchyShareOneIsoClass()
        {
            Assert.All(
                ISOClassMapper.Instance.GroupBy(item => item.ISOHierachy),
                group => Assert.Single(group.Select(item => item.ISOClass).Distinct()));
        }

        [Fact]
        public void UnknownCodeGivesItemWithOnlyThatCode()
        {
            // Only the fifth of the nine columns, the GTC type, is set; every other column is an
            // empty string.
            Assert.Equal(
                "new[] { \"\", \"\", \"\", \"\", \"NOPE\", \"\", \"\", \"\", \"\" },",
                ISOClassMapItem.GetClassMapItem(gtcType: "NOPE").ToArrayString());
        }

        [Fact]
        public void ClassTableHoldsDataRowsWithHeadersApart()
        {
            var mapper = ISOClassMapper.Instance;
            Assert.Equal("MC_TYPE_ID", mapper.Headers.MCType);
            Assert.Equal(431, mapper.Count);
            Assert.DoesNotContain(mapper, item => item.MCType == "MC_TYPE_ID");
            Assert.Equal(
                @"new[] { ""MILL_SEM_NON_CENTER_CUT"", ""82_01"", ""303_5"", ""Non centre cutting end mill"", ""MILSQS"", ""1.1"", ""Shoulder milling cutter - solid"", ""mil\\end_mill"", ""71E01A05D27A8"" },",
                mapper.First().ToArrayString());
        }
    }
}
