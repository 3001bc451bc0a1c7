/*
 * Prepares a workspace folder plus log and result files, then finds a "Features" folder in a
 * project directory three levels above the working directory, and logs which feature folders and
 * files the caller's checked names select. GetDirectoryStructure locates that folder and rejects
 * loose .feature files at its top, then hands off to GetFeatureFilesFromADirectory, which walks
 * subfolders recursively. Nothing is executed here; every decision is only written through
 * FileActions.WriteInAFileImportantInfo.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ConfigurationAuto;
using FolderAuto;
using FileAuto;
using System.Linq;

namespace DirectoryStructure
{
    public class DirectoryStructure
    {
        /// <summary>
        /// checkedNodes holds folder and file names to run; null checks none of them.
        /// </summary>
        public static bool GetDirectoryStructure(List<String> checkedNodes = null)
        {
            //Folder Creation For Test Cases
            FolderActions.CreateAFolder(Configuration.WorkSpace);
            //LOG FILE 
            FileActions.CreateAFile(Configuration.LogPath);
            //Result File
            FileActions.CreateAFile(Configuration.ResultPath);

            // Climbs three levels: GetParent gives one and the two Parent calls give two more, so
            // a working directory of C:\sln\Proj\bin\Debug yields C:\sln.
            string solutionDirectory = Directory.GetParent(Environment.CurrentDirectory).Parent.Parent.FullName;

            string[] directories = System.IO.Directory.GetDirectories(solutionDirectory);

            string featuresFolderPath = null;
            foreach (string projectPath in directories)
            {
                DirectoryInfo projectDirectory = new DirectoryInfo(projectPath);
                DirectoryInfo[] directoryList = projectDirectory.GetDirectories();
                // When several projects contain a Features folder, each is logged, but the last
                // one found wins because the path is overwritten on each match.
                foreach (DirectoryInfo featuresFolder in directoryList.Where(x => x.Name == "Features"))
                {
                    featuresFolderPath = featuresFolder.FullName;
                    FileActions.WriteInAFileImportantInfo("featuresDirectory: " + featuresFolderPath, "blue", true);
                    
                }
            }
            // When no "Features" folder was found the path is still null, and the run stops.
            if (featuresFolderPath == null)
            {
                return false;
            }
            DirectoryInfo di = new DirectoryInfo(featuresFolderPath);

            // Only the top level is searched here, so feature files inside subfolders are allowed
            // and left to the recursive walk.
            if (System.IO.Directory.GetFiles(featuresFolderPath, "*.feature",  System.IO.SearchOption.TopDirectoryOnly).Length != 0)
            {
                FileActions.WriteInAFileImportantInfo("All feature files must be inside a file.", "blue", true);
                return false;
        }
            else
            {
                FileActions.WriteInAFileImportantInfo("No features files outside folders.", "blue", true);
                // A null list becomes an empty one so Contains can be called; with it no folder
                // matches, and every subfolder is only logged as not checked.
                GetFeatureFilesFromADirectory(di, checkedNodes ?? new List<String>());
                FileActions.WriteInAFileImportantInfo("FINISH TEST CASES PROCESS", "blue", true);
                return true;
            }
        }

        private static void GetFeatureFilesFromADirectory(DirectoryInfo di,List<String> checkedNodes)
        {
            foreach (System.IO.DirectoryInfo directory in di.GetDirectories())
            {
                // Folders are selected by exact, case-sensitive name match against the checked
                // list.
                if(checkedNodes.Contains(System.IO.Path.GetFileName(directory.Name)))
                {
                    if (System.IO.Directory.GetFiles(directory.FullName, "*.feature", System.IO.SearchOption.TopDirectoryOnly).Length != 0)
                    {
                        FileActions.WriteInAFileImportantInfo("The directory file " + directory.Name + " is checked.", "blue", true);
                        FileActions.WriteInAFileImportantInfo("The folder has feature files. Run it!", "blue", true);
                        foreach (string file in System.IO.Directory.GetFiles(directory.FullName, "*.feature", System.IO.SearchOption.TopDirectoryOnly))
                        {
                            // Files are matched by name without their folder, so one checked name
                            // selects same-named files in every checked folder.
                            if(checkedNodes.Contains(System.IO.Path.GetFileName(file)))
                            {
                                FileActions.WriteInAFileImportantInfo("The feature file " + file + " is checked. Then, run it!", "blue", true);
                            }
                            else
                            {
                                FileActions.WriteInAFileImportantInfo("The feature file " + file + " is not checked.", "blue", true);
                            }
                        }
                    }
                    else
                    {
                        FileActions.WriteInAFileImportantInfo("The directory does not have feature files. Possible other directory level.", "blue", true);
                        // A checked folder with no direct feature files is treated as a grouping
                        // level, and its own subfolders must also be checked to be reached;
                        // subfolders of a folder that does hold feature files are never visited.
                        GetFeatureFilesFromADirectory(directory, checkedNodes);
                    }
                }
                else
                {
                    FileActions.WriteInAFileImportantInfo("The directory file " + directory.Name + " is not checked. Then no feature files to run.", "blue", true);
                }
            }
        }
    }
}
