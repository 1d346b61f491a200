/*
 * Checks both report readers. The general reader yields one ToolItem per toolItem element, and the
 * supplier reader yields a single SandvikToolItem named after its file.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace GalviDex.ISOPartDataProxy.Tests
{
    public class ReportReaderTests
    {
        [Fact]
        public void GeneralReportGivesOneToolItemPerElementReadAgainOnEachCall()
        {
            var file = Reports.Write("report.xml", Reports.General);
            var reader = new ReportReader(file);
            var tools = reader.GetToolItems().ToList();
            Assert.All(tools, tool => Assert.IsType<ToolItem>(tool));
            Assert.Equal(new[] { "EM-10", "TS-20", "EM-8", "X-1" }, tools.Select(tool => tool.MID));

            // Rewriting the file between calls changes the result, so GetToolItems reads the file
            // again on each call rather than keeping the first list. SetFileName then points the
            // same reader at another file with a different root element.
            File.WriteAllText(file, @"<report><toolItem catalogNumber=""NEW""/></report>");
            Assert.Equal(new[] { "NEW" }, reader.GetToolItems().Select(tool => tool.MID));

            reader.SetFileName(Reports.Write("other.xml", @"<list><toolItem catalogNumber=""OTHER""/></list>"));
            Assert.Equal(new[] { "OTHER" }, reader.GetToolItems().Select(tool => tool.MID));
        }

        [Fact]
        public void SupplierReportGivesOneToolNamedAfterItsFile()
        {
            var tool = Reports.SupplierTool();
            Assert.IsType<SandvikToolItem>(tool);
            Assert.Equal("EM-12", tool.MID);
        }

        [Fact]
        public void SupplierRootWithoutDefaultNamespaceThrows()
        {
            // This is the same kind of content as the fixture but without its xmlns, and reading
            // it throws.
            var reader = new SandvikReportReader(Reports.Write("EM-12.xml", "<ToolData><GTCClass>MILSQS</GTCClass></ToolData>"));
            Assert.Throws<InvalidOperationException>(() => reader.GetToolItems());
        }
    }
}
