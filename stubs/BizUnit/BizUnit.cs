// Stand-in for the BizUnit test framework engine (Microsoft.Services.BizTalkApplicationFramework.BizUnit):
// loads an XML test case and runs its TestSetup, TestExecution and TestCleanup steps.
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Microsoft.Services.BizTalkApplicationFramework.BizUnit
{
    public interface ITestStep
    {
        void Execute(XmlNode testConfig, Context context);
    }

    public interface IValidationStep
    {
        void ExecuteValidation(Stream data, XmlNode validatorConfig, Context context);
    }

    public interface IContextLoaderStep
    {
        void ExecuteContextLoader(Stream data, XmlNode contextConfig, Context context);
    }

    public class BizUnit
    {
        public enum TestGroupPhase { TestGroupSetup, TestGroupTearDown }

        private readonly string _testCasePath;
        private readonly XmlDocument _testCase = new XmlDocument();
        private readonly Context _context = new Context();

        public BizUnit(string testCasePath)
        {
            _testCasePath = testCasePath;
            if (!File.Exists(testCasePath))
            {
                throw new FileNotFoundException("Test case file not found: " + testCasePath, testCasePath);
            }
            using (Stream s = File.OpenRead(testCasePath))
            {
                _testCase.Load(s);
            }
        }

        public BizUnit(string testCasePath, TestGroupPhase phase) : this(testCasePath)
        {
            Console.WriteLine("Test group phase: {0}", phase);
        }

        /// <summary>
        /// Runs setup, then execution, then cleanup; cleanup always runs and the first failure is rethrown.
        /// </summary>
        public void RunTest()
        {
            Console.WriteLine("Test case: {0}", _testCasePath);
            Exception failure = RunStage("TestSetup");
            if (failure == null)
            {
                failure = RunStage("TestExecution");
            }
            Exception cleanupFailure = RunStage("TestCleanup");
            if (failure == null)
            {
                failure = cleanupFailure;
            }
            if (failure != null)
            {
                throw failure;
            }
        }

        private Exception RunStage(string stage)
        {
            foreach (XmlNode step in _testCase.SelectNodes("/TestCase/" + stage + "/TestStep"))
            {
                string typeName = step.Attributes["typeName"].Value;
                // Steps run one at a time, and any failure ends the stage. The runConcurrently and
                // failOnError attributes that BizUnit reads on a step are ignored here.
                try
                {
                    ((ITestStep)Context.CreateStep(step)).Execute(step, _context);
                }
                catch (Exception e)
                {
                    if (e is TargetInvocationException && e.InnerException != null)
                    {
                        e = e.InnerException;
                    }
                    return new ApplicationException(string.Format("{0} failed in {1} of {2}: {3}", typeName, stage, _testCasePath, e.Message), e);
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Named values shared by the steps of one test case, and the helpers the steps read their configuration with.
    /// </summary>
    public class Context
    {
        private readonly Hashtable _values = new Hashtable();

        public void Add(string key, object value)
        {
            Console.WriteLine("Context: {0} = {1}", key, value);
            _values[key] = value;
        }

        public object GetValue(string key)
        {
            if (!_values.ContainsKey(key))
            {
                throw new ApplicationException("The context holds no value named " + key);
            }
            return _values[key];
        }

        /// <summary>
        /// The text of a config node, or the context value its takeFromCtx attribute names.
        /// </summary>
        public string ReadValue(XmlNode node)
        {
            XmlAttribute fromCtx = node.Attributes == null ? null : node.Attributes["takeFromCtx"];
            return fromCtx != null ? Convert.ToString(GetValue(fromCtx.Value)) : node.InnerText;
        }

        public string ReadConfigAsString(XmlNode config, string xpath)
        {
            XmlNode node = config.SelectSingleNode(xpath);
            if (node == null)
            {
                throw new ApplicationException("The step's configuration has no " + xpath);
            }
            return ReadValue(node);
        }

        public string ReadConfigAsString(XmlNode config, string xpath, string defaultValue)
        {
            return config.SelectSingleNode(xpath) == null ? defaultValue : ReadConfigAsString(config, xpath);
        }

        public int ReadConfigAsInt32(XmlNode config, string xpath, int defaultValue)
        {
            return int.Parse(ReadConfigAsString(config, xpath, defaultValue.ToString()));
        }

        public void ExecuteValidator(Stream data, XmlNode validatorConfig)
        {
            if (validatorConfig != null)
            {
                data.Seek(0, SeekOrigin.Begin);
                ((IValidationStep)CreateStep(validatorConfig)).ExecuteValidation(data, validatorConfig, this);
            }
        }

        public void ExecuteContextLoader(Stream data, XmlNode contextConfig)
        {
            if (contextConfig != null)
            {
                data.Seek(0, SeekOrigin.Begin);
                ((IContextLoaderStep)CreateStep(contextConfig)).ExecuteContextLoader(data, contextConfig, this);
            }
        }

        /// <summary>
        /// Creates the step a node names by typeName, from assemblyPath, or from this assembly when that is empty.
        /// </summary>
        public static object CreateStep(XmlNode stepConfig)
        {
            XmlAttribute assemblyPath = stepConfig.Attributes["assemblyPath"];
            Assembly assembly = assemblyPath == null || assemblyPath.Value.Length == 0
                ? typeof(Context).Assembly
                : Assembly.LoadFrom(assemblyPath.Value.Replace('\\', '/'));
            return Activator.CreateInstance(assembly.GetType(stepConfig.Attributes["typeName"].Value, true));
        }
    }
}
