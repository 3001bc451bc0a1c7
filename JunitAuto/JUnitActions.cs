using ConfigurationAuto;
using System;
using System.Security;
using System.Xml;

namespace JunitAuto
{
    /// <summary>
    /// Each method writes one file holding a single test suite with a single test case.
    /// </summary>
    public class JUnitActions
    {
        /// <summary>
        /// Create the junit xml file with an error message inside of it
        /// </summary>
        /// <param name="text"></param>
        /// <param name="className"></param>
        /// <param name="name"></param>
        /// <param name="time"></param>
        /// <param name="type"></param>
        /// <param name="errorMessageText"></param>
        /// <param name="testsuiteTest"></param>
        public static void CreateXmlJunitFileError(string text, string className = "Class Name", string name = "Test Case 1",
                                string time = "0", string type = "Type1", string errorMessageText = "", string testsuiteTest = "1")
        {
            // The text parameter becomes the file name, with ".xml" added; the folder comes from
            // Configuration.FolderPath.
            string path = Configuration.FolderPath + "\\" + text + ".xml";
            XmlDocument xmlDocument = new XmlDocument();

            // CreateAFile truncates any earlier file at this path to zero length, so the lines
            // appended below start from an empty file and the report replaces the old one.
            CreateAFile(path);
                                    
            // Each call reopens the file in append mode, so the order of these calls is the line
            // order of the file.
            WriteInAFile(path, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            WriteInAFile(path, "<testsuite test=\"" + SecurityElement.Escape(testsuiteTest) + "\">");
            WriteInAFile(path, "  <testcase classname=\"" + SecurityElement.Escape(className) + "\" name=\"" + SecurityElement.Escape(name) + "\" time=\"" + SecurityElement.Escape(time) + "\">");
            // The values are escaped for XML; the message is written with one space on each side
            // inside the failure element.
            WriteInAFile(path, "    <failure type=\"" + SecurityElement.Escape(type) + "\"> " + SecurityElement.Escape(errorMessageText) + " </failure>");
            WriteInAFile(path, "  </testcase>");
            WriteInAFile(path, "</testsuite>");

            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(path, true))
            {
                xmlDocument.Save(sw);
            }
        }


        /// <summary>
        /// Create the junit xml file with no error message inside of it
        /// </summary>
        /// <param name="text"></param>
        /// <param name="className"></param>
        /// <param name="name"></param>
        /// <param name="time"></param>
        /// <param name="testsuiteTest"></param>
        public static void CreateXmlJunitFilePassed(string text, string className = "Class Name", string name = "Test Case 1",
                                string time = "0", string testsuiteTest = "1")
        {
            string path = Configuration.FolderPath + "\\" + text + ".xml";
            XmlDocument xmlDocument = new XmlDocument();

            CreateAFile(path);
            
            WriteInAFile(path, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            WriteInAFile(path, "<testsuite test=\"" + SecurityElement.Escape(testsuiteTest) + "\">");
            WriteInAFile(path, "  <testcase classname=\"" + SecurityElement.Escape(className) + "\" name=\"" + SecurityElement.Escape(name) + "\" time=\"" + SecurityElement.Escape(time) + "\">");            
            WriteInAFile(path, "  </testcase>");
            WriteInAFile(path, "</testsuite>");

            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(path, true))
            {
                xmlDocument.Save(sw);
            }
        }

        /// <summary>
        /// Write in a file
        /// </summary>
        /// <param name="path"></param>
        /// <param name="text"></param>
        internal static void WriteInAFile(string path, string text)
        {
            // A null or empty path writes nothing and raises no error.
            if (!String.IsNullOrEmpty(path))
            {
                // Opening with append set to true adds to the end of the file and creates the file
                // if it does not exist.
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(path, true))
                {
                    sw.WriteLine(text);
                }
            }
        }

        /// <summary>
        /// Create a file in a path
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private static bool CreateAFile(string path)
        {
            try
            {
                // Both branches do the same thing, because File.Create overwrites an existing file
                // just as it creates a new one.
                if (System.IO.File.Exists(path))
                {
                    Console.WriteLine(DateTime.Now + " That path exists already.");
                    // Create the file.
                    using (System.IO.File.Create(path))
                    {

                    }

                    Console.WriteLine(DateTime.Now + " The file was created successfully.");
                    
                    
                }
                else
                {
                    // Create the file.
                    using (System.IO.File.Create(path))
                    {

                    }

                    Console.WriteLine(DateTime.Now + " The file was created successfully.");
                    
                    
                }
                
                               

            }
            catch (Exception Ex)
            {
                // Any exception is logged to the console with a timestamp instead of being thrown,
                // and the caller gets false.
                Console.WriteLine(DateTime.Now + " " + Ex);

                //Debe retornar false
                return false;
            }

            return true;

        }
    }
}
