using System;
using System.Drawing;
using System.IO;
using System.Linq;
using ConfigurationAuto;
using JunitAuto;

namespace FileAuto
{
    public class FileActions
    {
        /// <summary>
        /// Create a file in a path; an existing file is emptied
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool CreateAFile(string path)
        {
            return Configuration.CreateAFile(path);
        }

        /// <summary>
        /// Write the text as a line of the log file and as a paragraph of the rich text result
        /// file, in the named colour and in bold when bold is true
        /// </summary>
        /// <param name="text"></param>
        /// <param name="color"></param>
        /// <param name="bold"></param>
        public static void WriteInAFileImportantInfo(string text, string color, bool bold)
        {
            JUnitActions.WriteInAFile(Configuration.LogPath, DateTime.Now + " " + text);

            // The result file holds one colour table, each colour once, and one paragraph a call.
            string rtf = File.ReadAllText(Configuration.ResultPath);
            if (rtf.Length == 0)
            {
                rtf = "{\\rtf1\\ansi{\\colortbl;}\n}";
            }
            Color rgb = Color.FromName(color);
            string entry = "\\red" + rgb.R + "\\green" + rgb.G + "\\blue" + rgb.B + ";";
            string table = rtf.Substring(0, rtf.IndexOf('}'));
            if (!table.Contains(entry))
            {
                rtf = rtf.Insert(table.Length, entry);
                table += entry;
            }
            int colorIndex = table.Substring(0, table.IndexOf(entry)).Count(c => c == ';');
            string escaped = text.Replace("\\", "\\\\").Replace("{", "\\{").Replace("}", "\\}");
            string paragraph = "\\pard\\plain\\cf" + colorIndex + (bold ? "\\b " : " ") + escaped + "\\par\n";
            File.WriteAllText(Configuration.ResultPath, rtf.Insert(rtf.LastIndexOf('}'), paragraph));
        }
    }
}
