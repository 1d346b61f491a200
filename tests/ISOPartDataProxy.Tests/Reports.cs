/*
 * Fixtures shared by the test classes: one general report with four tool items and one supplier
 * report. Helpers write the XML to a new temporary folder and read it back through the matching
 * reader.
 */
using System.IO;
using System.Linq;

namespace GalviDex.ISOPartDataProxy.Tests
{
    /// <summary>
    /// Small reports of both formats, written to temporary folders and read as a caller does.
    /// </summary>
    static class Reports
    {
        /// <summary>
        /// EM-10 carries every property kind the tests read, including NOTE twice. The other three
        /// tools sit inside a nested group element and carry only an isoType, only an mcType, or
        /// neither.
        /// </summary>
        public const string General = @"<report>
  <toolItem catalogNumber=""EM-10"" orderNumber=""1001"" productGroup=""Solid end mills"" description=""End mill 10"" mcType=""MILL_SEM_CENTER_CUT"" isoType=""303_9"">
    <property name=""DC"">10</property>
    <property name=""RE"">0.5</property>
    <property name=""Z"">4</property>
    <property name=""CENTER"">true</property>
    <property name=""COATING"">TiAlN</property>
    <property name=""NOTE"">a</property>
    <property name=""NOTE"">b</property>
    <image>em10.jpg</image>
    <image>em10_side.png</image>
    <drawing format=""DXF"">em10.dxf</drawing>
    <drawing format=""DWG"">em10.dwg</drawing>
    <model format=""STEP"">em10.stp</model>
  </toolItem>
  <group>
    <toolItem catalogNumber=""TS-20"" isoType=""303_9""/>
    <toolItem catalogNumber=""EM-8"" mcType=""MILL_SEM_BALL""/>
    <toolItem catalogNumber=""X-1""/>
  </group>
</report>";

        /// <summary>
        /// Document kinds are told apart only by file extension, given here in mixed case.
        /// </summary>
        public const string Supplier = @"<ToolData xmlns=""urn:example:tool"">
  <GTCClass>MILSQS</GTCClass>
  <GTCClass>MILBNSS</GTCClass>
  <Parameter><Name>DC</Name><Value>12</Value></Parameter>
  <Parameter><Name>LF</Name><Value>83</Value></Parameter>
  <Documents>
    <DocumentFileName>em12.jpg</DocumentFileName>
    <DocumentFileName>em12_side.JPG</DocumentFileName>
    <DocumentFileName>em12.dxf</DocumentFileName>
    <DocumentFileName>em12.DWG</DocumentFileName>
    <DocumentFileName>em12.step</DocumentFileName>
  </Documents>
</ToolData>";

        public static string Write(string fileName, string xml)
        {
            // A fresh subfolder per call lets several fixtures use the same file name.
            // SupplierTool needs this because the supplier tool's MID comes from the name
            // EM-12.xml.
            var path = Path.Combine(Directory.CreateTempSubdirectory().FullName, fileName);
            File.WriteAllText(path, xml);
            return path;
        }

        public static ISOToolItem[] GeneralTools()
        {
            return new ReportReader(Write("report.xml", General)).GetToolItems().ToArray();
        }

        public static ISOToolItem SupplierTool()
        {
            return new SandvikReportReader(Write("EM-12.xml", Supplier)).GetToolItems().Single();
        }
    }
}
