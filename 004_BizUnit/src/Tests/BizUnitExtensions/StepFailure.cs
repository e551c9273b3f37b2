using System;
using System.Xml;
using Microsoft.Services.BizTalkApplicationFramework.BizUnit;
using NUnit.Framework;

namespace Tests.BizUnitExtensions
{
    /// <summary>
    /// Runs a step on its configuration and returns the message it fails with; fails the test if it passes.
    /// </summary>
    public class StepFailure
    {
        public static string Message(ITestStep step, string testConfig)
        {
            XmlDocument config = new XmlDocument();
            config.LoadXml("<TestStep>" + testConfig + "</TestStep>");
            try
            {
                step.Execute(config.DocumentElement, new Context());
            }
            catch (ApplicationException e)
            {
                return e.Message;
            }
            Assert.Fail("The step passed: " + testConfig);
            return null;
        }
    }
}
