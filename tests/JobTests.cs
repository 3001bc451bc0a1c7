/*
 * Exercises run-folder selection, run-file creation and JUnit report writing against a throwaway
 * tree under the system temp folder. Each test gets a fresh root, and the constructor points
 * Configuration's WorkSpace and FolderPath inside it, so every log, result and report path lands
 * there. Features builds a solution-like layout and moves the current directory into it before any
 * selection call. Dispose puts the starting directory back, then deletes the whole tree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using ConfigurationAuto;
using JunitAuto;
using Xunit;

// The tests change the current directory and Configuration's static fields.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AutoTest.Tests
{
    public class JobTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own root, with a
        /// 32-digit hex name from the "N" format.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "AutoTest" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so Dispose can undo the directory change that Features makes.
        /// </summary>
        readonly string startDirectory = Environment.CurrentDirectory;

        public JobTests()
        {
            Configuration.WorkSpace = Path.Combine(root, "WorkSpace");
            Configuration.FolderPath = Path.Combine(Configuration.WorkSpace, "Test_run");
        }

        public void Dispose()
        {
            // Restored before the delete, because Features leaves the current directory inside
            // root.
            Environment.CurrentDirectory = startDirectory;
            Directory.Delete(root, true);
        }

        /// <summary>
        /// With no files, Specs/Features is never created, which the missing-folder test relies on;
        /// the returned path is where the log lines expect feature files.
        /// </summary>
        string Features(params string[] files)
        {
            string debug = Path.Combine(root, "Sln", "Proj", "bin", "Debug");
            Directory.CreateDirectory(debug);
            Environment.CurrentDirectory = debug;
            string features = Path.Combine(root, "Sln", "Specs", "Features");
            foreach (string file in files)
            {
                // Creates any nested folders a file path needs, e.g. Cart/Checkout for
                // Cart/Checkout/Pay.feature.
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(features, file)));
                File.WriteAllText(Path.Combine(features, file), "");
            }
            return features;
        }

        [Fact]
        public void GetDirectoryStructureReportsCheckedAndUncheckedFeatureFiles()
        {
            string features = Features(Path.Combine("Login", "SignIn.feature"), Path.Combine("Login", "SignOut.feature"),
                Path.Combine("Cart", "Checkout", "Pay.feature"), Path.Combine("Admin", "Users.feature"));
            // Folders and files are named bare; Login is listed but SignOut.feature is not, and
            // Admin is left out, so none of its files appear in the log.
            var checkedNodes = new List<string> { "Login", "SignIn.feature", "Cart", "Checkout", "Pay.feature" };

            Assert.True(DirectoryStructure.DirectoryStructure.GetDirectoryStructure(checkedNodes));

            string log = File.ReadAllText(Configuration.LogPath);
            Assert.Contains("The feature file " + Path.Combine(features, "Login", "SignIn.feature") + " is checked. Then, run it!", log);
            Assert.Contains("The feature file " + Path.Combine(features, "Login", "SignOut.feature") + " is not checked.", log);
            Assert.Contains("The feature file " + Path.Combine(features, "Cart", "Checkout", "Pay.feature") + " is checked. Then, run it!", log);
            Assert.Contains("The directory file Admin is not checked. Then no feature files to run.", log);
            Assert.DoesNotContain("Users.feature", log);
            string rtf = File.ReadAllText(Configuration.ResultPath);
            // Only blue was used, so the table has one entry at index 1, and the finishing
            // paragraph refers to it as cf1 in bold.
            Assert.StartsWith("{\\rtf1\\ansi{\\colortbl;\\red0\\green0\\blue255;}", rtf);
            Assert.Contains("\\pard\\plain\\cf1\\b FINISH TEST CASES PROCESS\\par\n}", rtf);

            // Called with no list, Login is now reported as not checked, although its files still
            // exist.
            Assert.True(DirectoryStructure.DirectoryStructure.GetDirectoryStructure());
            Assert.Contains("The directory file Login is not checked. Then no feature files to run.", File.ReadAllText(Configuration.LogPath));
        }

        [Fact]
        public void GetDirectoryStructureRefusesFeatureFilesAtTheTop()
        {
            // A feature file directly in Features makes the call return false, even though Login
            // is checked.
            Features("Top.feature", Path.Combine("Login", "SignIn.feature"));

            Assert.False(DirectoryStructure.DirectoryStructure.GetDirectoryStructure(new List<string> { "Login" }));
        }

        [Fact]
        public void GetDirectoryStructureWithoutFeaturesFolderReturnsFalse()
        {
            Features();

            Assert.False(DirectoryStructure.DirectoryStructure.GetDirectoryStructure(new List<string>()));
        }

        [Fact]
        public void CreateReportAndLogFilesMakesTheRunFolder()
        {
            Configuration.CreateReportAndLogFiles();

            // Both run files exist and are empty right after creation.
            Assert.Equal(0, new FileInfo(Path.Combine(Configuration.FolderPath, "Test.log")).Length);
            Assert.Equal(0, new FileInfo(Path.Combine(Configuration.FolderPath, "Result.rtf")).Length);
        }

        [Fact]
        public void CreateXmlJunitFileErrorReplacesTheReport()
        {
            Directory.CreateDirectory(Configuration.FolderPath);
            JUnitActions.CreateXmlJunitFilePassed("Report");
            // Positional arguments fill classname, name, time, failure type, message and the
            // suite's test count, and this call replaces the earlier passed report rather than
            // appending to it.
            JUnitActions.CreateXmlJunitFileError("Report", "Cart", "Pay", "2", "Assert", "boom", "3");

            Assert.Equal(new[]
            {
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?>",
                "<testsuite test=\"3\">",
                "  <testcase classname=\"Cart\" name=\"Pay\" time=\"2\">",
                "    <failure type=\"Assert\"> boom </failure>",
                "  </testcase>",
                "</testsuite>",
            }, File.ReadAllLines(Path.Combine(Configuration.FolderPath, "Report.xml")));

            // Loading with XmlDocument shows quotes, ampersands and angle brackets survive as
            // escaped text, and the failure message keeps its surrounding spaces.
            JUnitActions.CreateXmlJunitFileError("Report", "Cart \"A\"", "Pay & ship", errorMessageText: "expected <5>");
            var report = new XmlDocument();
            report.Load(Path.Combine(Configuration.FolderPath, "Report.xml"));
            Assert.Equal("Cart \"A\"", report.SelectSingleNode("//testcase/@classname").Value);
            Assert.Equal("Pay & ship", report.SelectSingleNode("//testcase/@name").Value);
            Assert.Equal(" expected <5> ", report.SelectSingleNode("//failure").InnerText);
        }

        [Fact]
        public void CreateXmlJunitFilePassedReplacesTheReport()
        {
            Directory.CreateDirectory(Configuration.FolderPath);
            JUnitActions.CreateXmlJunitFileError("Report");
            // Arguments fill classname, name, time and the test count, and the report has no
            // failure element.
            JUnitActions.CreateXmlJunitFilePassed("Report", "Cart", "Pay", "2", "3");

            Assert.Equal(new[]
            {
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?>",
                "<testsuite test=\"3\">",
                "  <testcase classname=\"Cart\" name=\"Pay\" time=\"2\">",
                "  </testcase>",
                "</testsuite>",
            }, File.ReadAllLines(Path.Combine(Configuration.FolderPath, "Report.xml")));
        }
    }
}
