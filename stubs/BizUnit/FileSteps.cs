// Stand-in for the BizUnit core file steps: create, validate, delete and count files.
using System;
using System.IO;
using System.Threading;
using System.Xml;

namespace Microsoft.Services.BizTalkApplicationFramework.BizUnit
{
    /// <summary>
    /// Copies SourcePath to CreationPath.
    /// </summary>
    public class FileCreateStep : ITestStep
    {
        public void Execute(XmlNode testConfig, Context context)
        {
            string creationPath = context.ReadConfigAsString(testConfig, "CreationPath").Replace('\\', '/');
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(creationPath)));
            string tempPath = creationPath + ".partial";
            File.Copy(context.ReadConfigAsString(testConfig, "SourcePath"), tempPath, true);
            File.Delete(creationPath);
            File.Move(tempPath, creationPath);
            Console.WriteLine("FileCreateStep: created {0}", creationPath);
        }
    }

    /// <summary>
    /// Waits up to Timeout ms for a file matching SearchPattern in Directory, runs its validation and
    /// context loader sub-steps, and deletes it when DeleteFile is true.
    /// </summary>
    public class FileValidateStep : ITestStep
    {
        public void Execute(XmlNode testConfig, Context context)
        {
            string directory = context.ReadConfigAsString(testConfig, "Directory");
            string pattern = context.ReadConfigAsString(testConfig, "SearchPattern");
            DateTime end = DateTime.Now.AddMilliseconds(context.ReadConfigAsInt32(testConfig, "Timeout", 0));
            while (true)
            {
                string[] files = Directory.Exists(directory) ? Directory.GetFiles(directory, pattern) : new string[0];
                if (files.Length > 0)
                {
                    Array.Sort(files);
                    using (MemoryStream data = new MemoryStream(File.ReadAllBytes(files[0])))
                    {
                        Console.WriteLine("FileValidateStep: found {0}", files[0]);
                        context.ExecuteValidator(data, testConfig.SelectSingleNode("ValidationStep"));
                        context.ExecuteContextLoader(data, testConfig.SelectSingleNode("ContextLoaderStep"));
                    }
                    if (context.ReadConfigAsString(testConfig, "DeleteFile", "false") == "true")
                    {
                        File.Delete(files[0]);
                    }
                    return;
                }
                if (DateTime.Now > end)
                {
                    throw new ApplicationException(string.Format("No file matching {0} came in {1}", pattern, directory));
                }
                Thread.Sleep(100);
            }
        }
    }

    /// <summary>
    /// Deletes every file matching SearchPattern in each Directory listed.
    /// </summary>
    public class FileMultiDeleteStep : ITestStep
    {
        public void Execute(XmlNode testConfig, Context context)
        {
            string pattern = context.ReadConfigAsString(testConfig, "SearchPattern");
            foreach (XmlNode directory in testConfig.SelectNodes("Directory"))
            {
                string path = context.ReadValue(directory);
                if (Directory.Exists(path))
                {
                    foreach (string file in Directory.GetFiles(path, pattern))
                    {
                        File.Delete(file);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Waits Timeout ms, then asserts that ExpectedNoOfFiles files match SearchPattern in Directory.
    /// </summary>
    public class FilesExistStep : ITestStep
    {
        public void Execute(XmlNode testConfig, Context context)
        {
            Thread.Sleep(context.ReadConfigAsInt32(testConfig, "Timeout", 0));
            string directory = context.ReadConfigAsString(testConfig, "Directory");
            string pattern = context.ReadConfigAsString(testConfig, "SearchPattern");
            int expected = context.ReadConfigAsInt32(testConfig, "ExpectedNoOfFiles", 0);
            int found = Directory.Exists(directory) ? Directory.GetFiles(directory, pattern).Length : 0;
            if (found != expected)
            {
                throw new ApplicationException(string.Format("Expected {0} files matching {1} in {2}, found {3}", expected, pattern, directory, found));
            }
        }
    }
}
