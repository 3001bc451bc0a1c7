using System;
using System.IO;
using System.Linq;
using ConfigurationAuto;
using JunitAuto;

namespace Example
{
    public static class Program
    {
        /// <summary>
        /// Selects the feature files named on the command line, then writes the run folder and
        /// one JUnit report of the outcome
        /// </summary>
        public static void Main(string[] args)
        {
            Configuration.WorkSpace = Path.Combine(Environment.CurrentDirectory, "AutoTest");
            Configuration.FolderPath = Path.Combine(Configuration.WorkSpace, Configuration.TestDirectory);

            bool selected = DirectoryStructure.DirectoryStructure.GetDirectoryStructure(args.ToList());
            Configuration.CreateReportAndLogFiles();
            if (selected)
            {
                JUnitActions.CreateXmlJunitFilePassed("Selection", "Example", "GetDirectoryStructure");
            }
            else
            {
                JUnitActions.CreateXmlJunitFileError("Selection", "Example", "GetDirectoryStructure",
                    errorMessageText: "No Features folder, or feature files lie at its top.");
            }
            Console.WriteLine(DateTime.Now + " The run folder is " + Configuration.FolderPath);
        }
    }
}
