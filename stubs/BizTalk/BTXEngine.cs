// Stand-in for BizTalk Server's messaging engine types of orchestrations (Microsoft.BizTalk.XLANGs.BTXEngine).
using System;
using Microsoft.BizTalk.ExplorerOM;
using Microsoft.XLANGs.Core;
using Microsoft.XLANGs.RuntimeTypes;

namespace Microsoft.BizTalk.XLANGs.BTXEngine
{
    /// <summary>
    /// Where an instance runs: the group that routes its messages and the orchestration it belongs to.
    /// </summary>
    public class BTXSession
    {
        internal readonly Group Host;
        internal readonly string OrchestrationName;

        internal BTXSession(Group host, string orchestrationName)
        {
            Host = host;
            OrchestrationName = orchestrationName;
        }
    }

    /// <summary>
    /// Tracking: writes each event of an instance to the console.
    /// </summary>
    public class BTXEvents
    {
        private readonly Service _service;

        internal BTXEvents(Service service)
        {
            _service = service;
        }

        /// <summary>
        /// This stub prints each event to the console. BizTalk Server records tracking events for
        /// its tracking database instead.
        /// </summary>
        public void FireEvent(Location location, EventData data, object trackDataStream)
        {
            string messages = "";
            foreach (object message in data.Messages)
            {
                messages += " " + message;
            }
            Console.WriteLine("Tracking {0} {1}: {2} {3}{4}", _service.Name, _service.InstanceId, data.Operation, data.PortName, messages);
        }
    }

    public abstract class BTXService : Service
    {
        private BTXEvents _tracker;

        protected BTXService(Guid instanceId, BTXSession session, string name, BTXEvents tracker) : base(instanceId, session, name)
        {
            _tracker = tracker;
        }

        protected BTXService(int callIndex, Guid instanceId, BTXService parent, string name) : base(instanceId, parent.Session, name)
        {
            _tracker = parent._tracker;
        }

        protected BTXEvents Tracker
        {
            get { return _tracker ?? (_tracker = new BTXEvents(this)); }
        }

        public static void CacheStaticState(Guid serviceId)
        {
        }
    }

    public abstract class BTXPortBase : PortBase
    {
        protected BTXPortBase(int portInfo, IServiceProxy service) : base(portInfo, service) { }

        protected BTXPortBase(BTXPortBase port) : base(port) { }
    }

    [Serializable]
    public abstract class BTXMessage : XMessage
    {
        protected BTXMessage(string msgName, Context ctx) : base(msgName, ctx) { }
    }
}
