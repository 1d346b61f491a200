using Xunit;

namespace GalviDex.ISOPartDataProxy.Tests
{
    /// <summary>
    /// The provider is loaded by Assembly.LoadFile into a load context of its own, so plug-ins are
    /// told apart by their type names.
    /// </summary>
    public class PartDataTests
    {
        [Fact]
        public void EndMillWithDiameterGetsTheMostSpecificPlugIn()
        {
            Assert.Equal("EndMillPartData(2)", ISOPartDataProxy.Instance.GetPartData(Reports.GeneralTools()[0]).ToString());
        }

        [Fact]
        public void ProxyFallsBackWhenAPlugInThrowsAndGivesNullWhenNoneAccepts()
        {
            var tools = Reports.GeneralTools();
            Assert.Equal("ToolPartData(1)", ISOPartDataProxy.Instance.GetPartData(tools[2]).ToString());
            Assert.Null(ISOPartDataProxy.Instance.GetPartData(tools[3]));
        }
    }
}
