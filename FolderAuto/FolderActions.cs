using System;
using System.IO;

namespace FolderAuto
{
    public class FolderActions
    {
        /// <summary>
        /// Create a folder in a path, with any missing parents
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool CreateAFolder(string path)
        {
            try
            {
                Directory.CreateDirectory(path);
                Console.WriteLine(DateTime.Now + " The folder was created successfully.");
            }
            catch (Exception Ex)
            {
                Console.WriteLine(DateTime.Now + " " + Ex);
                return false;
            }
            return true;
        }
    }
}
