/*
 * Creates a run folder under a fixed workspace, named with the process's first-use timestamp, and
 * creates empty log and result files inside it. CreateReportAndLogFiles makes the folder first,
 * then passes each file path to CreateAFile.
 */
using System;
using System.IO;

namespace ConfigurationAuto
{
    public class Configuration
    {
        /// <summary>
        /// Evaluated once, when the class is first used, so every path in one process shares a
        /// single run folder name. "HH" is the 24-hour clock.
        /// </summary>
        public static string Todaysdate = DateTime.Now.ToString("_dd_MMM_yyyy_HH_mm_ss");
        //insert your workspace path
        public static string WorkSpace = @"C:\AutoTest";
        public static string TestDirectory = "Test" + Todaysdate;

        /// <summary>
        /// Computed once at class initialization, so assigning WorkSpace later does not change
        /// FolderPath.
        /// </summary>
        public static string FolderPath = Path.Combine(WorkSpace, TestDirectory);
        public static string LogPath = "Test.log";
        public static string ResultPath = "Result.rtf";

        public static void CreateReportAndLogFiles()
        {
            // Creates any missing parent folders and does nothing if the folder exists. It must
            // come first, or File.Create fails on a missing folder.
            Directory.CreateDirectory(FolderPath);
            CreateAFile(FolderPath + "\\" + LogPath);
            CreateAFile(FolderPath + "\\" + ResultPath);
        }

        internal static bool CreateAFile(string path)
        {
            try
            {
                // Both branches call File.Create, which empties an existing file. The using block
                // closes the stream at once so the file is not left open.
                if (File.Exists(path))
                {
                    Console.WriteLine(DateTime.Now + " That path exists already.");
                    using (File.Create(path)) { }
                    Console.WriteLine(DateTime.Now + " The file was created successfully.");
                }
                else
                {
                    using (File.Create(path)) { }
                    Console.WriteLine(DateTime.Now + " The file was created successfully.");
                }
            }
            catch (Exception Ex)
            {
                // Any failure is printed and reported as false. CreateReportAndLogFiles ignores
                // the result.
                Console.WriteLine(DateTime.Now + " " + Ex.ToString());
                return false;
            }
            return true;
        }
    }

}
