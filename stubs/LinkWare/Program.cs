// Stands in for Fluke's LinkWare, the Windows program eXport starts for Fluke .flw files, in the
// two ways FlukePostProcessing calls it:
//   LinkWare "<file.flw>"                    opens the file to be viewed
//   LinkWare "<file.flw>" -XML="<folder>"    exports the file's test summaries to <folder>\index.xml
// It cannot read Fluke's own format: the .flw file it is given must already hold the summary XML
// that eXport parses (TestResultSummary/TestSummary), and that text is written out as
// <folder>\index.xml. Viewing only says which file would be shown.
using System;
using System.IO;

namespace LinkWare
{
    public static class Program
    {
        private const string XML_OPTION = "-XML=";

        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: LinkWare <file.flw> [-XML=<folder>]");
                return 1;
            }
            if (args.Length == 1)
            {
                Console.WriteLine("LinkWare stand-in: viewing " + args[0]);
                return 0;
            }
            if (!args[1].StartsWith(XML_OPTION, StringComparison.OrdinalIgnoreCase))
            {
                Console.Error.WriteLine("LinkWare stand-in: unknown option " + args[1]);
                return 1;
            }
            string folder = args[1].Substring(XML_OPTION.Length);
            Directory.CreateDirectory(folder);
            File.Copy(args[0], Path.Combine(folder, "index.xml"), true);
            return 0;
        }
    }
}
