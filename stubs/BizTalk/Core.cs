// Stand-in for BizTalk Server's orchestration engine core (Microsoft.XLANGs.Core): services run as segments,
// contexts, ports, subscriptions and correlations.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Web.Services.Description;
using System.Xml;
using Microsoft.BizTalk.Message.Interop;
using Microsoft.BizTalk.XLANGs.BTXEngine;
using Microsoft.XLANGs.BaseTypes;
using Microsoft.XLANGs.RuntimeTypes;

namespace Microsoft.XLANGs.Core
{
    [Flags]
    public enum StopConditions { Completed = 1, Paused = 2, Blocked = 4, InBreakpoint = 8, Initialized = 16, OutgoingRqst = 32, OutgoingResp = 64 }

    public enum ActivityFlags { None, NextActivityPersists }

    public interface IServiceProxy
    {
    }

    public interface IStateManager
    {
        object TrackDataStream { get; }
    }

    public class UserVariableAttribute : Attribute
    {
        public UserVariableAttribute(string name) { }
    }

    public class CachedObject
    {
        public CachedObject(Guid id) { }
    }

    public static class HashHelper
    {
        public static Guid HashServiceType(Type serviceType)
        {
            return Hash(serviceType.FullName);
        }

        public static Guid HashPort(Type serviceType, string portName)
        {
            return Hash(serviceType.FullName + "/" + portName);
        }

        private static Guid Hash(string text)
        {
            return new Guid(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(text)));
        }
    }

    public class OperationInfo
    {
        public OperationInfo(string name, OperationFlow flow, Type portType, Type requestType, Type responseType, Type[] faultTypes, string[] faultNames) { }
    }

    public class PortInfo
    {
        public readonly string Name;

        public PortInfo(OperationInfo[] operations, FieldInfo field, Polarity polarity, bool isWebPort, Guid id, object binding)
        {
            Name = field.Name;
        }
    }

    public abstract class CorrelationType
    {
        public abstract PropertyBase[] Properties { get; }
    }

    /// <summary>
    /// A message of an orchestration: the body and the promoted properties it was received or created with.
    /// </summary>
    [Serializable]
    public abstract class XMessage
    {
        public readonly string Name;
        internal IBaseMessage Message;

        protected XMessage(string msgName, Context ctx)
        {
            Name = msgName;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// A received message handed from a subscription to the port that reads it.
    /// </summary>
    public class Envelope
    {
        internal readonly IBaseMessage Message;

        internal Envelope(IBaseMessage message)
        {
            Message = message;
        }
    }

    /// <summary>
    /// A set of property values: initialized from a message that is sent or received with it, then followed by
    /// subscriptions, which take only messages whose promoted values are the same.
    /// </summary>
    public class Correlation
    {
        private readonly PropertyBase[] _properties;
        private Hashtable _values;

        public Correlation(Service service, int correlationTypeIndex, int id)
        {
            _properties = service.CorrelationTypes[correlationTypeIndex].Properties;
        }

        public void AddSubscription(Subscription subscription, Context ctx)
        {
            subscription.Correlations.Add(this);
        }

        internal void Initialize(IBaseMessage message)
        {
            Hashtable values = new Hashtable();
            foreach (PropertyBase property in _properties)
            {
                object value = message.Promoted[property.Name.ToString()];
                if (value == null)
                {
                    throw new InvalidOperationException("The message does not promote " + property.Name + " to initialize the correlation");
                }
                values[property.Name.ToString()] = value;
            }
            _values = values;
        }

        internal bool Matches(IBaseMessage message)
        {
            if (_values == null)
            {
                return false;
            }
            foreach (DictionaryEntry value in _values)
            {
                if (!value.Value.Equals(message.Promoted[value.Key]))
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// The messages one port of one instance waits for.
    /// </summary>
    public class Subscription
    {
        internal readonly PortBase Port;
        internal readonly List<Correlation> Correlations = new List<Correlation>();
        internal readonly Queue<IBaseMessage> Messages = new Queue<IBaseMessage>();

        internal Subscription(PortBase port)
        {
            Port = port;
        }

        internal bool Matches(IBaseMessage message)
        {
            foreach (Correlation correlation in Correlations)
            {
                if (!correlation.Matches(message))
                {
                    return false;
                }
            }
            return true;
        }
    }

    public class SubscriptionWrapper
    {
        private Subscription _subscription;

        /// <summary>
        /// The activation subscription: it holds the message that activated the instance.
        /// </summary>
        public SubscriptionWrapper(Guid subscriptionId, PortBase port, Service service)
        {
            _subscription = new Subscription(port);
            _subscription.Messages.Enqueue(service.ActivationMessage);
        }

        /// <summary>
        /// An instance subscription on the port, live until it is destroyed.
        /// </summary>
        public SubscriptionWrapper(int index, Guid subscriptionId, PortBase port, int operation, Context ctx)
        {
            _subscription = new Subscription(port);
            port.Service.Subscriptions.Add(_subscription);
        }

        public Subscription getSubscription(Service service)
        {
            return _subscription;
        }

        public void Destroy(Service service, Context ctx)
        {
            service.Subscriptions.Remove(_subscription);
            _subscription = null;
        }
    }

    public abstract class PortBase
    {
        internal readonly Service Service;
        private readonly int _portInfo;

        protected PortBase(int portInfo, IServiceProxy service)
        {
            _portInfo = portInfo;
            Service = (Service)service;
        }

        protected PortBase(PortBase port)
        {
            _portInfo = port._portInfo;
            Service = port.Service;
        }

        public abstract PortBase Clone();

        internal string Name
        {
            get { return Service.PortInformation[_portInfo].Name; }
        }

        public bool GetMessageId(Subscription subscription, Segment segment, Context ctx, out Envelope envelope)
        {
            envelope = subscription.Messages.Count > 0 ? new Envelope(subscription.Messages.Dequeue()) : null;
            segment.Waiting = envelope == null;
            return envelope != null;
        }

        public bool GetMessageId(Subscription subscription, Segment segment, Context ctx, out Envelope envelope, CachedObject location)
        {
            return GetMessageId(subscription, segment, ctx, out envelope);
        }

        public void ReceiveMessage(int operation, Envelope envelope, XMessage message, Correlation[] initializing, Context ctx, Segment segment)
        {
            message.Message = envelope.Message;
            InitializeCorrelations(initializing, message);
        }

        public void SendMessage(int operation, XMessage message, Correlation[] initializing, Correlation[] following, Context ctx, Segment segment, ActivityFlags flags)
        {
            InitializeCorrelations(initializing, message);
            Service.Session.Host.Send(Service, Name, message.Message);
        }

        public void Close(Context ctx, Segment segment)
        {
        }

        private static void InitializeCorrelations(Correlation[] correlations, XMessage message)
        {
            if (correlations != null)
            {
                foreach (Correlation correlation in correlations)
                {
                    correlation.Initialize(message.Message);
                }
            }
        }
    }

    /// <summary>
    /// A part of a service's code, run until it returns; Progress says where it goes on.
    /// </summary>
    public class Segment
    {
        public delegate StopConditions SegmentCode(StopConditions stopOn);

        public int Progress;
        internal readonly SegmentCode Code;
        internal bool Ready;
        internal bool Waiting;
        internal bool Done;

        public Segment(SegmentCode code, int index, int contextIndex, int scopeIndex)
        {
            Code = code;
        }

        public void SegmentDone()
        {
            Done = true;
        }

        public void PredecessorDone(Service service)
        {
            Ready = true;
        }
    }

    public abstract class Context : IStateManager
    {
        protected Service _service;
        public bool PrologueCompleted;

        protected Context(Service svc, string name)
        {
            _service = svc;
        }

        public abstract int Index { get; }
        public abstract Segment InitialSegment { get; }
        public abstract Segment FinalSegment { get; }
        public abstract int CompensationSegment { get; }
        public abstract bool OnError();

        public virtual bool CombineParentCommit
        {
            get { return false; }
        }

        public object TrackDataStream
        {
            get { return this; }
        }

        public void StartContext(Segment segment, Context ctx)
        {
            ctx.InitialSegment.Ready = true;
        }

        public bool PrepareToPendingCommit(Segment segment)
        {
            return true;
        }

        public bool CleanupAndPrepareToCommit(Segment segment)
        {
            return true;
        }

        public void OnCommit()
        {
        }

        public void Finally()
        {
        }

        public void RefMessage(XMessage message)
        {
        }

        public void UnrefMessage(XMessage message)
        {
        }
    }

    public abstract class ServiceContext : Context
    {
        protected ServiceContext(Service svc, string name) : base(svc, name) { }
    }

    public abstract class ExceptionHandlingContext : Context
    {
        protected ExceptionHandlingContext(Service svc, string name) : base(svc, name) { }
    }

    /// <summary>
    /// An orchestration instance: its segments run while any is ready; it ends at ServiceDone.
    /// </summary>
    public abstract class Service : IServiceProxy
    {
        public Segment[] _segments;
        public IStateManager[] _stateMgrs;
        public Context _rootContext;
        public int _Locks;
        public readonly string Name;
        public readonly Guid InstanceId;
        internal readonly BTXSession Session;
        internal readonly List<Subscription> Subscriptions = new List<Subscription>();
        internal IBaseMessage ActivationMessage;
        internal bool Completed;

        protected Service(Guid instanceId, BTXSession session, string name)
        {
            InstanceId = instanceId;
            Session = session;
            Name = name;
        }

        public abstract Guid ServiceId { get; }
        protected abstract Guid[] ActivationSubGuids { get; set; }
        protected abstract object StaleStateLock { get; }
        protected abstract bool HasActivation { get; }
        public abstract string odXml { get; }
        public abstract CorrelationType[] CorrelationTypes { get; }
        public abstract Guid[] ConvoySetGuids { get; set; }
        public abstract Location[] EventLocations { get; }
        public abstract PortInfo[] PortInformation { get; }
        public abstract int[][] ProgressLocations { get; }

        protected bool IsDebugged
        {
            get { return false; }
        }

        protected void FinalConstruct()
        {
        }

        protected bool PreProgressInc(Segment segment, Context ctx, int progress)
        {
            segment.Progress = progress;
            return true;
        }

        protected bool PostProgressInc(Segment segment, Context ctx, int progress)
        {
            segment.Progress = progress;
            return true;
        }

        protected void ServiceDone(Segment segment, Context ctx)
        {
            Completed = true;
        }

        /// <summary>
        /// Starts the instance with the message that activates it.
        /// </summary>
        internal void Activate(IBaseMessage message, Guid activationSubscription)
        {
            if (ActivationSubGuids == null)
            {
                ActivationSubGuids = new Guid[] {activationSubscription};
            }
            ActivationMessage = message;
            _segments[0].Ready = true;
            Run();
        }

        /// <summary>
        /// Hands a message to a subscription of this instance and wakes the segments that wait for one.
        /// </summary>
        internal void Deliver(Subscription subscription, IBaseMessage message)
        {
            subscription.Messages.Enqueue(message);
            foreach (Segment segment in _segments)
            {
                segment.Ready |= segment.Waiting;
            }
            Run();
        }

        private void Run()
        {
            bool ran = true;
            while (ran)
            {
                ran = false;
                foreach (Segment segment in _segments)
                {
                    if (segment.Ready && !segment.Done)
                    {
                        segment.Ready = false;
                        segment.Waiting = false;
                        segment.Code((StopConditions)0);
                        ran = true;
                    }
                }
            }
        }
    }
}
