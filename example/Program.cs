/*
 * Command-line demo of reading a report. A leading --supplier flag selects the supplier reader
 * instead of the general one, and the first remaining argument is the report file. For each tool
 * item the reader yields, it prints the item's text, MID and class info with its array form. It
 * then prints one optional named property, the image, DXF, DWG and STEP file names, and the part
 * data the proxy resolves.
 */
using System;

namespace GalviDex.ISOPartDataProxy.Example
{
    /// <summary>
    /// The README's example: reads a report of either format and prints each tool with its class,
    /// files and part data.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var supplier = args.Length > 0 && args[0] == "--supplier";
            // Range slicing drops the flag. With --supplier and nothing after it, rest is empty
            // and the usage branch runs.
            var rest = supplier ? args[1..] : args;
            if (rest.Length == 0)
            {
                Console.WriteLine("usage: dotnet run --project example -- [--supplier] FILE.xml [PROPERTY]");
                return 1;
            }

            IReportReader reader = supplier ? new SandvikReportReader(rest[0]) : new ReportReader(rest[0]);
            foreach (var item in reader.GetToolItems())
            {
                Console.WriteLine(item.ToString());
                Console.WriteLine("  MID: " + item.MID);
                Console.WriteLine("  Class: " + item.ClassInfo);
                Console.WriteLine("  Row: " + item.ClassInfo.ToArrayString());
                if (rest.Length > 1)
                {
                    Console.WriteLine("  " + rest[1] + ": " + item.GetProperty(rest[1]));
                }
                Console.WriteLine("  Images: " + string.Join(", ", item.GetImages()));
                Console.WriteLine("  DXF: " + item.GetDXFFromReport());
                Console.WriteLine("  DWG: " + item.GetDWGFromReport());
                Console.WriteLine("  STEP: " + item.GetStepFromReport());
                // GetPartData can return null, which prints as none.
                Console.WriteLine("  Part data: " + (ISOPartDataProxy.Instance.GetPartData(item)?.ToString() ?? "none"));
            }
            return 0;
        }
    }
}
