// Stand-in for BizTalk Server's management API (Microsoft.BizTalk.ExplorerOM) and its runtime: a binding file
// stands in for the management database; while an application is started, its enabled FILE receive locations
// are polled and each message goes to a waiting instance, an activated orchestration, or is suspended.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Xml;
using Microsoft.BizTalk.Component;
using Microsoft.BizTalk.Message.Interop;
using Microsoft.BizTalk.XLANGs.BTXEngine;
using Microsoft.XLANGs.BaseTypes;
using Microsoft.XLANGs.Core;

namespace Microsoft.BizTalk.ExplorerOM
{
    public enum Status { Started, Stopped, PartiallyStarted }

    public enum OrchestrationStatus { Unenlisted, Enlisted, Started }

    public enum PortStatus { Bound, Stopped, Started }

    public abstract class Named
    {
        public string Name;
    }

    public class NamedCollection<T> : List<T> where T : Named
    {
        public T this[string name]
        {
            get { return Find(delegate(T item) { return item.Name == name; }); }
        }
    }

    /// <summary>
    /// The group whose management database is the binding file named by ConnectionString.
    /// </summary>
    public class BtsCatalogExplorer
    {
        public string ConnectionString;

        public NamedCollection<Application> Applications
        {
            get { return Group.Open(ConnectionString).Applications; }
        }

        /// <summary>
        /// Nothing is committed here, because Start, Stop and field changes take effect at once in
        /// memory and nothing is written back to the binding file; the real SaveChanges commits
        /// pending changes to the management database.
        /// </summary>
        public void SaveChanges()
        {
        }
    }

    public class Application : Named
    {
        public readonly NamedCollection<BtsOrchestration> Orchestrations = new NamedCollection<BtsOrchestration>();
        public readonly NamedCollection<ReceivePort> ReceivePorts = new NamedCollection<ReceivePort>();
        public readonly NamedCollection<SendPort> SendPorts = new NamedCollection<SendPort>();
        internal Group Group;

        /// <summary>
        /// Started when every location, orchestration and send port is on, Stopped when none is.
        /// </summary>
        public Status Status
        {
            get
            {
                int on = 0, all = Orchestrations.Count + SendPorts.Count;
                Orchestrations.ForEach(delegate(BtsOrchestration o) { on += o.Status == OrchestrationStatus.Started ? 1 : 0; });
                SendPorts.ForEach(delegate(SendPort p) { on += p.Status == PortStatus.Started ? 1 : 0; });
                foreach (ReceivePort port in ReceivePorts)
                {
                    all += port.ReceiveLocations.Count;
                    port.ReceiveLocations.ForEach(delegate(ReceiveLocation l) { on += l.Enable ? 1 : 0; });
                }
                return on == all ? Status.Started : on == 0 ? Status.Stopped : Status.PartiallyStarted;
            }
        }

        public void Start()
        {
            Set(true);
            Group.StartPolling();
        }

        public void Stop()
        {
            Set(false);
        }

        private void Set(bool on)
        {
            Orchestrations.ForEach(delegate(BtsOrchestration o) { o.Status = on ? OrchestrationStatus.Started : OrchestrationStatus.Unenlisted; });
            SendPorts.ForEach(delegate(SendPort p) { p.Status = on ? PortStatus.Started : PortStatus.Bound; });
            foreach (ReceivePort port in ReceivePorts)
            {
                port.ReceiveLocations.ForEach(delegate(ReceiveLocation l) { l.Enable = on; });
            }
        }
    }

    public class BtsOrchestration : Named
    {
        public OrchestrationStatus Status = OrchestrationStatus.Unenlisted;
        internal readonly Dictionary<string, string> Ports = new Dictionary<string, string>();
    }

    public class ReceivePort : Named
    {
        public bool IsTwoWay;
        public readonly NamedCollection<ReceiveLocation> ReceiveLocations = new NamedCollection<ReceiveLocation>();
        internal string ResponseAddress;
    }

    public class ReceiveLocation : Named
    {
        public bool Enable;
        public string Address;
        public string FileMask;
    }

    public class SendPort : Named
    {
        public PortStatus Status = PortStatus.Bound;
        public string Address;
    }

    /// <summary>
    /// One group's state, read from its binding file, and its runtime.
    /// </summary>
    internal class Group
    {
        private static readonly Dictionary<string, Group> Groups = new Dictionary<string, Group>();
        internal readonly NamedCollection<Application> Applications = new NamedCollection<Application>();
        private readonly List<Service> _instances = new List<Service>();
        private Assembly _assembly;
        private XmlDasmComp _pipeline;
        private Thread _poller;

        internal static Group Open(string bindingFile)
        {
            string path = Path.GetFullPath(bindingFile.Replace('\\', '/'));
            lock (Groups)
            {
                if (!Groups.ContainsKey(path))
                {
                    Groups[path] = new Group(path);
                }
                return Groups[path];
            }
        }

        private Group(string bindingFile)
        {
            string folder = Path.GetDirectoryName(bindingFile);
            XmlDocument binding = new XmlDocument();
            binding.Load(bindingFile);
            Application application = new Application();
            application.Name = binding.SelectSingleNode("/BindingInfo/ApplicationName").InnerText;
            application.Group = this;
            Applications.Add(application);
            _assembly = Assembly.LoadFrom(Combine(folder, binding.SelectSingleNode("/BindingInfo/AssemblyPath").InnerText));
            _pipeline = new XmlDasmComp(_assembly);
            foreach (XmlElement o in binding.SelectNodes("/BindingInfo/Orchestrations/Orchestration"))
            {
                BtsOrchestration orchestration = new BtsOrchestration();
                orchestration.Name = o.GetAttribute("Name");
                foreach (XmlElement port in o.SelectNodes("Port"))
                {
                    orchestration.Ports[port.GetAttribute("Name")] = port.GetAttribute("BoundTo");
                }
                application.Orchestrations.Add(orchestration);
            }
            foreach (XmlElement r in binding.SelectNodes("/BindingInfo/ReceivePorts/ReceivePort"))
            {
                ReceivePort port = new ReceivePort();
                port.Name = r.GetAttribute("Name");
                port.IsTwoWay = r.GetAttribute("IsTwoWay") == "true";
                port.ResponseAddress = Combine(folder, r.GetAttribute("ResponseAddress"));
                foreach (XmlElement l in r.SelectNodes("ReceiveLocation"))
                {
                    ReceiveLocation location = new ReceiveLocation();
                    location.Name = l.GetAttribute("Name");
                    location.Address = Combine(folder, l.GetAttribute("Address"));
                    location.FileMask = l.GetAttribute("FileMask");
                    Directory.CreateDirectory(location.Address);
                    port.ReceiveLocations.Add(location);
                }
                application.ReceivePorts.Add(port);
            }
            foreach (XmlElement s in binding.SelectNodes("/BindingInfo/SendPorts/SendPort"))
            {
                SendPort port = new SendPort();
                port.Name = s.GetAttribute("Name");
                port.Address = Combine(folder, s.GetAttribute("Address"));
                application.SendPorts.Add(port);
            }
        }

        private static string Combine(string folder, string relativePath)
        {
            return Path.GetFullPath(Path.Combine(folder, relativePath.Replace('\\', '/')));
        }

        internal void StartPolling()
        {
            if (_poller == null)
            {
                _poller = new Thread(Poll);
                _poller.IsBackground = true;
                _poller.Start();
            }
        }

        private void Poll()
        {
            while (true)
            {
                lock (this)
                {
                    foreach (Application application in Applications)
                    {
                        foreach (ReceivePort port in application.ReceivePorts)
                        {
                            foreach (ReceiveLocation location in port.ReceiveLocations)
                            {
                                if (location.Enable)
                                {
                                    foreach (string file in Directory.GetFiles(location.Address, location.FileMask))
                                    {
                                        Receive(application, port, file);
                                    }
                                }
                            }
                        }
                    }
                }
                Thread.Sleep(200);
            }
        }

        private void Receive(Application application, ReceivePort port, string file)
        {
            IBaseMessage message;
            try
            {
                using (Stream data = File.OpenRead(file))
                {
                    message = _pipeline.Disassemble(data);
                }
            }
            catch (XmlException)
            {
                // A file that is not well-formed XML stays in the folder and is read again on
                // every poll, whereas BizTalk suspends a message that fails in the receive
                // pipeline.
                return;
            }
            File.Delete(file);
            Console.WriteLine("Received {0} on {1}", Path.GetFileName(file), port.Name);
            // Only the first matching instance subscription gets the message, and routing stops
            // there; the BizTalk MessageBox delivers the message to every matching subscription.
            foreach (Service instance in _instances.ToArray())
            {
                foreach (Subscription subscription in instance.Subscriptions.ToArray())
                {
                    if (application.Orchestrations[instance.Session.OrchestrationName].Ports[subscription.Port.Name] == port.Name && subscription.Matches(message))
                    {
                        Run(instance, delegate { instance.Deliver(subscription, message); });
                        return;
                    }
                }
            }
            foreach (BtsOrchestration orchestration in application.Orchestrations)
            {
                Type type = _assembly.GetType(orchestration.Name, true);
                StaticSubscriptionAttribute activation = (StaticSubscriptionAttribute)Attribute.GetCustomAttribute(type, typeof(StaticSubscriptionAttribute));
                if (activation != null && orchestration.Ports[activation.PortName] == port.Name && orchestration.Status == OrchestrationStatus.Started)
                {
                    Service instance = (Service)Activator.CreateInstance(type, new object[] {Guid.NewGuid(), new BTXSession(this, orchestration.Name), null});
                    _instances.Add(instance);
                    Run(instance, delegate { instance.Activate(message, HashHelper.HashPort(type, activation.PortName)); });
                    return;
                }
            }
            // The file has already been deleted, so the message is only logged and lost; BizTalk
            // keeps such a message in the MessageBox as suspended.
            Console.WriteLine("Suspended: {0} on {1} matches no subscription", Path.GetFileName(file), port.Name);
        }

        private void Run(Service instance, ThreadStart work)
        {
            try
            {
                work();
            }
            catch (Exception e)
            {
                Console.WriteLine("Suspended instance {0} of {1}: {2}", instance.InstanceId, instance.Name, e.Message);
                // A failing instance is dropped and cannot be resumed, whereas BizTalk suspends it
                // so that it can be resumed or terminated.
                instance.Completed = true;
            }
            if (instance.Completed)
            {
                _instances.Remove(instance);
                Console.WriteLine("Instance {0} of {1} ended", instance.InstanceId, instance.Name);
            }
        }

        /// <summary>
        /// Writes a message sent on an orchestration port to the folder of the send port it is bound to, or
        /// the response folder of the two-way receive port it is bound to.
        /// </summary>
        internal void Send(Service instance, string portName, IBaseMessage message)
        {
            Application application = Applications[0];
            string boundTo = application.Orchestrations[instance.Session.OrchestrationName].Ports[portName];
            SendPort sendPort = application.SendPorts[boundTo];
            if (sendPort != null && sendPort.Status != PortStatus.Started)
            {
                Console.WriteLine("Suspended: message from {0} to stopped send port {1}", instance.Name, boundTo);
                return;
            }
            string folder = sendPort != null ? sendPort.Address : application.ReceivePorts[boundTo].ResponseAddress;
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, Guid.NewGuid() + ".xml");
            message.Body.Save(file + ".tmp");
            File.Move(file + ".tmp", file);
            Console.WriteLine("Sent {0} from {1} to {2}", Path.GetFileName(file), instance.Name, boundTo);
        }
    }
}
