/*
 * Turns a report file into tool items. ReportReader wraps each toolItem element as a ToolItem,
 * while SandvikReportReader wraps the whole document root as one SandvikToolItem. SetFileName only
 * records the path; the file is read again on every GetToolItems call.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;


namespace GalviDex.ISOPartDataProxy
{
    public interface IReportReader
    {
        void SetFileName(string fileName);

        IEnumerable<ISOToolItem> GetToolItems();
    }

    public class ReportReader : IReportReader
    {
        protected string FileName;
        protected XDocument XmlDoc;

        public ReportReader(string fileName)
        {
            this.SetFileName(fileName);
        }

        protected void LoadFromFile(string fName)
        {
            this.XmlDoc = XDocument.Load(fName);
        }


        public void SetFileName(string fileName)
        {
            this.FileName = fileName;
        }

        public virtual IEnumerable<ISOToolItem> GetToolItems()
        {
            this.LoadFromFile(this.FileName);
            // The sequence is lazy, so each enumeration builds new ToolItem copies.
            return this.XmlDoc.Descendants("toolItem").Select(xe => new ToolItem(xe));
        }
    }


    public class SandvikReportReader : ReportReader
    {
        public SandvikReportReader(string fileName) : base(fileName)
        {
        }

        public override IEnumerable<ISOToolItem> GetToolItems()
        {
            this.LoadFromFile(this.FileName);

            // MID is set from the file name, e.g. reports/T123.xml gives T123.
            return new SandvikToolItem[] { new SandvikToolItem(this.XmlDoc.Root) { MID = Path.GetFileNameWithoutExtension(FileName) } };
        }
    }
}
