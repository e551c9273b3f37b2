/*
 * Test steps that drive a BizTalk group through the ExplorerOM catalog. Each step builds a
 * BizTalkGroup from its configuration, which sets the catalog's ConnectionString and looks up
 * ApplicationName. The step then uses Find to get the named port, location or orchestration. It
 * either changes that item's state and calls SaveChanges, or compares its status with Expect. A
 * missing name or a status mismatch throws ApplicationException, which the step failure tests
 * match on. MapExecutionStep uses none of this: it runs an XSLT map over files and hands the
 * result to the configured validation step.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using Microsoft.BizTalk.ExplorerOM;
using Microsoft.Services.BizTalkApplicationFramework.BizUnit;

namespace BizUnit.Extensions.BizTalk
{
    /// <summary>
    /// The group (ConnectionString: the binding file) and application (ApplicationName) a step works on, and
    /// the named parts of it, failing with the name the group does not have.
    /// </summary>
    internal class BizTalkGroup
    {
        /// <summary>
        /// One catalog per step run. Changes made through the objects it returns are committed only
        /// by its SaveChanges.
        /// </summary>
        internal readonly BtsCatalogExplorer Catalog = new BtsCatalogExplorer();
        /// <summary>
        /// Resolved once in the constructor. The constructor throws instead of leaving this null.
        /// </summary>
        internal readonly Application Application;

        internal BizTalkGroup(XmlNode testConfig, Context context)
        {
            // The connection string has to be set before Applications is read on the next line.
            Catalog.ConnectionString = context.ReadConfigAsString(testConfig, "ConnectionString");
            Application = Find(Catalog.Applications, context.ReadConfigAsString(testConfig, "ApplicationName"));
        }

        /// <summary>
        /// A null from the collection's indexer becomes an ApplicationException that names the CLR
        /// type. For example, SendPorts with "SP_None" gives "The group has no SendPort named
        /// SP_None".
        /// </summary>
        internal static T Find<T>(NamedCollection<T> items, string name) where T : Named
        {
            T item = items[name];
            if (item == null)
            {
                throw new ApplicationException(string.Format("The group has no {0} named {1}", typeof(T).Name, name));
            }
            return item;
        }

        /// <summary>
        /// Compares both values as text, so a configured string can be checked against an enum
        /// status. The comparison is case-sensitive. For example, "Paused" against
        /// PortStatus.Started gives "SP_Orch2_PO: expected status Paused, found Started".
        /// </summary>
        internal static void Expect(string what, object expected, object actual)
        {
            if (expected.ToString() != actual.ToString())
            {
                throw new ApplicationException(string.Format("{0}: expected status {1}, found {2}", what, expected, actual));
            }
        }
    }

    /// <summary>
    /// Starts or stops (Action) the application.
    /// </summary>
    public class ApplicationConductorStep : ITestStep
    {
        public void Execute(XmlNode testConfig, Context context)
        {
            BizTalkGroup group = new BizTalkGroup(testConfig, context);
            // Only the exact text "Start" starts the application; any other Action stops it.
            if (context.ReadConfigAsString(testConfig, "Action") == "Start")
            {
                group.Application.Start();
            }
            else
            {
                group.Application.Stop();
            }
            // Commits the start or stop made through the catalog's application object.
            group.Catalog.SaveChanges();
        }
    }

    /// <summary>
    /// Checks the application's status against ExpectedStatus.
    /// </summary>
    public class ApplicationStatusStep : ITestStep
    {
        public void Execute(XmlNode testConfig, Context context)
        {
            BizTalkGroup group = new BizTalkGroup(testConfig, context);
            // The application's name labels the failure message, and its status is compared as
            // text.
            BizTalkGroup.Expect(group.Application.Name, context.ReadConfigAsString(testConfig, "ExpectedStatus"), group.Application.Status);
        }
    }

    /// <summary>
    /// Enables or disables (Action) a receive location of a receive port.
    /// </summary>
    public class ReceivePortConductorExStep : ITestStep
    {
        public void Execute(XmlNode testConfig, Context context)
        {
            BizTalkGroup group = new BizTalkGroup(testConfig, context);
            // The port is looked up first, so a missing port fails with its own message before the
            // location is searched.
            ReceivePort port = BizTalkGroup.Find(group.Application.ReceivePorts, context.ReadConfigAsString(testConfig, "ReceivePortName"));
            ReceiveLocation location = BizTalkGroup.Find(port.ReceiveLocations, context.ReadConfigAsString(testConfig, "ReceiveLocationName"));
            // Only "Enable" enables the location; any other Action disables it.
            location.Enable = context.ReadConfigAsString(testConfig, "Action") == "Enable";
            group.Catalog.SaveChanges();
        }
    }

    /// <summary>
    /// Starts, stops, enlists or unenlists (Action) an orchestration.
    /// </summary>
    public class OrchestrationConductorExStep : ITestStep
    {
        public void Execute(XmlNode testConfig, Context context)
        {
            BizTalkGroup group = new BizTalkGroup(testConfig, context);
            BtsOrchestration orchestration = BizTalkGroup.Find(group.Application.Orchestrations, context.ReadConfigAsString(testConfig, "OrchestrationName"));
            string action = context.ReadConfigAsString(testConfig, "Action");
            // "Start" maps to Started and "Unenlist" to Unenlisted. Any other Action, including
            // "Stop" and "Enlist", maps to Enlisted, which leaves the orchestration enlisted but
            // not started.
            orchestration.Status = action == "Start" ? OrchestrationStatus.Started : action == "Unenlist" ? OrchestrationStatus.Unenlisted : OrchestrationStatus.Enlisted;
            group.Catalog.SaveChanges();
        }
    }

    /// <summary>
    /// Starts or stops (Action) a send port.
    /// </summary>
    public class SendPortConductorStep : ITestStep
    {
        public void Execute(XmlNode testConfig, Context context)
        {
            BizTalkGroup group = new BizTalkGroup(testConfig, context);
            SendPort port = BizTalkGroup.Find(group.Application.SendPorts, context.ReadConfigAsString(testConfig, "SendPortName"));
            // Only "Start" starts the port; any other Action stops it.
            port.Status = context.ReadConfigAsString(testConfig, "Action") == "Start" ? PortStatus.Started : PortStatus.Stopped;
            group.Catalog.SaveChanges();
        }
    }

    /// <summary>
    /// Checks a send port's status against ExpectedStatus.
    /// </summary>
    public class SendPortStatusStep : ITestStep
    {
        public void Execute(XmlNode testConfig, Context context)
        {
            BizTalkGroup group = new BizTalkGroup(testConfig, context);
            SendPort port = BizTalkGroup.Find(group.Application.SendPorts, context.ReadConfigAsString(testConfig, "SendPortName"));
            BizTalkGroup.Expect(port.Name, context.ReadConfigAsString(testConfig, "ExpectedStatus"), port.Status);
        }
    }

    /// <summary>
    /// Runs the XSLT map at MapPath on SourcePath, writes DestinationPath and runs the validation sub-step on it.
    /// </summary>
    public class MapExecutionStep : ITestStep
    {
        public void Execute(XmlNode testConfig, Context context)
        {
            XslCompiledTransform map = new XslCompiledTransform();
            // Backslashes in each configured path become forward slashes before Load and Transform
            // use it.
            map.Load(context.ReadConfigAsString(testConfig, "MapPath").Replace('\\', '/'));
            string destination = context.ReadConfigAsString(testConfig, "DestinationPath").Replace('\\', '/');
            // Transform writes the output file, which is then read back whole for validation.
            map.Transform(context.ReadConfigAsString(testConfig, "SourcePath").Replace('\\', '/'), destination);
            // ReadAllBytes closes the file before the validator runs, and the validator gets a
            // stream over the bytes.
            using (MemoryStream output = new MemoryStream(File.ReadAllBytes(destination)))
            {
                context.ExecuteValidator(output, testConfig.SelectSingleNode("ValidationStep"));
            }
        }
    }
}
