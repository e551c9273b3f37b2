/*
 * Runs a message exchange on the BizTalk XLANG engine as a resumable state machine. segment0
 * creates the four ports and the activation subscription, opens the scope context, then blocks.
 * segment1 receives the purchase order, sends it out with a correlation set, waits for the
 * matching acknowledgment and forwards it. Each segment switches on its Segment.Progress and falls
 * through case by case; it hands control back by returning Paused, Blocked, InBreakpoint or
 * OutgoingRqst, and the next call resumes at the stored case. The segments share state only
 * through _stateMgrs, and segment1 ends by signalling segment0, which was left blocked at progress
 * 3, to commit.
 */
namespace BtsTestProj
{
    using System;
    using System.Xml.Serialization;
    using Microsoft.XLANGs.Core;
    using Microsoft.XLANGs.RuntimeTypes;
    using Microsoft.XLANGs.BaseTypes;
    using Microsoft.BizTalk.XLANGs.BTXEngine;

    /// <summary>
    /// Started by a purchase order on Port_1: forwards it on Port_2, initializing MyCorrelationSet on its
    /// PONumber, then takes the PO_Ack with that PONumber on Port_3 and sends it on through Port_4.
    /// </summary>
    [System.Serializable]
    [Microsoft.XLANGs.BaseTypes.BPELExportableAttribute(false)]
    [Microsoft.XLANGs.BaseTypes.ServicePortsAttribute(new Microsoft.XLANGs.BaseTypes.EXLangSParameter[] {Microsoft.XLANGs.BaseTypes.EXLangSParameter.eImplements | Microsoft.XLANGs.BaseTypes.EXLangSParameter.eLogicalBinding,Microsoft.XLANGs.BaseTypes.EXLangSParameter.eUses | Microsoft.XLANGs.BaseTypes.EXLangSParameter.eLogicalBinding,Microsoft.XLANGs.BaseTypes.EXLangSParameter.eImplements | Microsoft.XLANGs.BaseTypes.EXLangSParameter.eLogicalBinding,Microsoft.XLANGs.BaseTypes.EXLangSParameter.eUses | Microsoft.XLANGs.BaseTypes.EXLangSParameter.eLogicalBinding}, new System.Type[] {typeof(BtsTestProj.PortType_1),typeof(BtsTestProj.PortType_4),typeof(BtsTestProj.PortType_7),typeof(BtsTestProj.PortType_2)}, new string[] {"Port_1","Port_2","Port_3","Port_4"}, new System.Type[] {null,null,null,null})]
    [Microsoft.XLANGs.BaseTypes.ServiceAttribute(Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal, Microsoft.XLANGs.BaseTypes.EXLangSServiceInfo.eNone)]
    [Microsoft.XLANGs.BaseTypes.ServiceCallTreeAttribute(new System.Type[] {}, new System.Type[] {}, new System.Type[] {})]
    [Microsoft.XLANGs.BaseTypes.StaticSubscriptionAttribute((int)0, "Port_1", "Operation_1", -1, -1, true)]
    internal sealed class BizTalk_Orchestration1 : Microsoft.BizTalk.XLANGs.BTXEngine.BTXService

    {
        public static readonly Microsoft.XLANGs.BaseTypes.EXLangSAccess __access = Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal;
        public static readonly System.Boolean __execable = false;
        [Microsoft.XLANGs.BaseTypes.CallCompensationAttribute(Microsoft.XLANGs.BaseTypes.EXLangSCallCompensationInfo.eNone, new System.String[] {}, new System.String[] {})]
        public static void __bodyProxy()
        {
        }
        // Computed once from the orchestration type itself; ServiceId and UUID both return it, and
        // the static constructor passes it to CacheStaticState. Static field initializers run in
        // textual order, so this is set before any later initializer or the static constructor
        // reads it.
        private static System.Guid _serviceId = Microsoft.XLANGs.Core.HashHelper.HashServiceType(typeof(BizTalk_Orchestration1));
        // One array shared by every instance, written only through ActivationSubGuids; volatile,
        // so a value stored by one thread is seen by the others. segment0 case 0 reads element 0
        // to build the activation subscription, so this must hold at least one entry before any
        // instance runs, or that read throws.
        private static volatile System.Guid[] _activationSubIds;
        public override System.Guid ServiceId
        {
            get
            {
                return BizTalk_Orchestration1.UUID;
            }
        }

        public static System.Guid UUID
        {
            get
            {
                return BizTalk_Orchestration1._serviceId;
            }
        }

        protected override System.Guid[] ActivationSubGuids
        {
            get
            {
                return BizTalk_Orchestration1._activationSubIds;
            }
            set
            {
                BizTalk_Orchestration1._activationSubIds = (System.Guid[])value;
            }
        }

        // Every instance returns the same static object, so any locking on it is service-wide, not
        // per instance.
        protected override System.Object StaleStateLock
        {
            get
            {
                return BizTalk_Orchestration1._lockIdentity;
            }
        }

        // Matches the true last argument of StaticSubscriptionAttribute and the activation
        // subscription that segment0 builds on Port_1.
        protected override System.Boolean HasActivation
        {
            get
            {
                return true;
            }
        }
        private static System.Object _lockIdentity = new System.Object();
        internal System.Boolean IsExeced;
        // Port_1 and Port_3 are the implemented ports that segment1 receives on; Port_2 and Port_4
        // are the used ports it sends on. This order and polarity must agree with
        // ServicePortsAttribute, _portInfo and the indices 0 to 3 that segment0 passes when it
        // creates the ports.
        [Microsoft.XLANGs.Core.UserVariableAttribute("Port_1")]
        [Microsoft.XLANGs.BaseTypes.PortAttribute(Microsoft.XLANGs.BaseTypes.EXLangSParameter.eImplements)]
        [Microsoft.XLANGs.BaseTypes.LogicalBindingAttribute()]
        internal BtsTestProj.PortType_1 Port_1;
        [Microsoft.XLANGs.Core.UserVariableAttribute("Port_2")]
        [Microsoft.XLANGs.BaseTypes.PortAttribute(Microsoft.XLANGs.BaseTypes.EXLangSParameter.eUses)]
        [Microsoft.XLANGs.BaseTypes.LogicalBindingAttribute()]
        internal BtsTestProj.PortType_4 Port_2;
        [Microsoft.XLANGs.Core.UserVariableAttribute("Port_3")]
        [Microsoft.XLANGs.BaseTypes.PortAttribute(Microsoft.XLANGs.BaseTypes.EXLangSParameter.eImplements)]
        [Microsoft.XLANGs.BaseTypes.LogicalBindingAttribute()]
        internal BtsTestProj.PortType_7 Port_3;
        [Microsoft.XLANGs.Core.UserVariableAttribute("Port_4")]
        [Microsoft.XLANGs.BaseTypes.PortAttribute(Microsoft.XLANGs.BaseTypes.EXLangSParameter.eUses)]
        [Microsoft.XLANGs.BaseTypes.LogicalBindingAttribute()]
        internal BtsTestProj.PortType_2 Port_4;
        private const System.String _symInfo = "<XsymFile><ProcessFlow><shapeType>RootShape</shapeType></ProcessFlow></XsymFile>";
        private const System.String _symODXML = "<om:MetaModel xmlns:om='http://schemas.microsoft.com/BizTalk/2003/DesignerData'/>";
        public override string odXml
        {
            get
            {
                return _symODXML;
            }
        }

        // Takes a session and tracker and has no parent; the other constructor takes a call index
        // and a parent service instead. Both end in ConstructorHelper, so every instance gets the
        // same segment and context layout however it is created.
        public BizTalk_Orchestration1(System.Guid instanceId, Microsoft.BizTalk.XLANGs.BTXEngine.BTXSession session, Microsoft.BizTalk.XLANGs.BTXEngine.BTXEvents tracker) : 
                base(instanceId, session, "BizTalk_Orchestration1", tracker)
        {
            this.ConstructorHelper();
        }
        public BizTalk_Orchestration1(System.Int32 callIndex, System.Guid instanceId, Microsoft.BizTalk.XLANGs.BTXEngine.BTXService parent) : 
                base(callIndex, instanceId, parent, "BizTalk_Orchestration1")
        {
            this.ConstructorHelper();
        }
        // Only one correlation type is listed; the correlation set built in segment1 case 5 is the
        // only correlation this service creates.
        private static Microsoft.XLANGs.Core.CorrelationType[] _correlationTypes = {new BtsTestProj.ctMyCorType()};
        private static System.Guid[] _convoySetIds;
        public override Microsoft.XLANGs.Core.CorrelationType[] CorrelationTypes
        {
            get
            {
                return BizTalk_Orchestration1._correlationTypes;
            }
        }

        public override System.Guid[] ConvoySetGuids
        {
            get
            {
                return BizTalk_Orchestration1._convoySetIds;
            }
            set
            {
                BizTalk_Orchestration1._convoySetIds = (System.Guid[])value;
            }
        }

        public static System.Object[] StaticConvoySetInformation
        {
            get
            {
                return null;
            }
        }

        // Ten tracking locations, indexed 0 to 9 in the order the events fire. Entries 1 and 2, 3
        // and 4, 5 and 6, and 7 and 8 share an identifier, and each pair serves one receive or
        // send: the entry flagged true goes with its start event and the one flagged false with
        // its end event. Entry 0 is used for the body start and entry 9 for the body end. Changing
        // this array means changing both progress maps below.
        public static Microsoft.XLANGs.RuntimeTypes.Location[] __eventLocations = {new Microsoft.XLANGs.RuntimeTypes.Location(0, "00000000-0000-0000-0000-000000000000", 1, true), new Microsoft.XLANGs.RuntimeTypes.Location(1, "5b1f6d0e-3c2a-4e8b-9f41-7a2d0c6e1b11", 1, true), new Microsoft.XLANGs.RuntimeTypes.Location(2, "5b1f6d0e-3c2a-4e8b-9f41-7a2d0c6e1b11", 1, false), new Microsoft.XLANGs.RuntimeTypes.Location(3, "5b1f6d0e-3c2a-4e8b-9f41-7a2d0c6e1b12", 1, true), new Microsoft.XLANGs.RuntimeTypes.Location(4, "5b1f6d0e-3c2a-4e8b-9f41-7a2d0c6e1b12", 1, false), new Microsoft.XLANGs.RuntimeTypes.Location(5, "5b1f6d0e-3c2a-4e8b-9f41-7a2d0c6e1b13", 1, true), new Microsoft.XLANGs.RuntimeTypes.Location(6, "5b1f6d0e-3c2a-4e8b-9f41-7a2d0c6e1b13", 1, false), new Microsoft.XLANGs.RuntimeTypes.Location(7, "5b1f6d0e-3c2a-4e8b-9f41-7a2d0c6e1b14", 1, true), new Microsoft.XLANGs.RuntimeTypes.Location(8, "5b1f6d0e-3c2a-4e8b-9f41-7a2d0c6e1b14", 1, false), new Microsoft.XLANGs.RuntimeTypes.Location(9, "00000000-0000-0000-0000-000000000000", 1, false)};
        // Only the four events that carry no message are shared here: body start, receive start,
        // send start and body end. The end events of receives and sends are built fresh in
        // segment1, because each one lists its message and port name.
        public static Microsoft.XLANGs.RuntimeTypes.EventData[] __eventData = {new Microsoft.XLANGs.RuntimeTypes.EventData(Microsoft.XLANGs.RuntimeTypes.Operation.Start | Microsoft.XLANGs.RuntimeTypes.Operation.Body), new Microsoft.XLANGs.RuntimeTypes.EventData(Microsoft.XLANGs.RuntimeTypes.Operation.Start | Microsoft.XLANGs.RuntimeTypes.Operation.Receive), new Microsoft.XLANGs.RuntimeTypes.EventData(Microsoft.XLANGs.RuntimeTypes.Operation.Start | Microsoft.XLANGs.RuntimeTypes.Operation.Send), new Microsoft.XLANGs.RuntimeTypes.EventData(Microsoft.XLANGs.RuntimeTypes.Operation.End | Microsoft.XLANGs.RuntimeTypes.Operation.Body)};
        public override Microsoft.XLANGs.RuntimeTypes.Location[] EventLocations
        {
            get
            {
                return BizTalk_Orchestration1.__eventLocations;
            }
        }

        // One entry per port, in port-index order. Each entry finds its field by reflection
        // through the literal name and the Instance and NonPublic flags. Renaming a Port_ field
        // without changing its string makes GetField return null for that entry.
        public static Microsoft.XLANGs.Core.PortInfo[] _portInfo = {new Microsoft.XLANGs.Core.PortInfo(new Microsoft.XLANGs.Core.OperationInfo[] {BtsTestProj.PortType_1.Operation_1}, typeof(BizTalk_Orchestration1).GetField("Port_1", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), Microsoft.XLANGs.BaseTypes.Polarity.implements, false, Microsoft.XLANGs.Core.HashHelper.HashPort(typeof(BizTalk_Orchestration1), "Port_1"), null), new Microsoft.XLANGs.Core.PortInfo(new Microsoft.XLANGs.Core.OperationInfo[] {BtsTestProj.PortType_4.Operation_1}, typeof(BizTalk_Orchestration1).GetField("Port_2", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), Microsoft.XLANGs.BaseTypes.Polarity.uses, false, Microsoft.XLANGs.Core.HashHelper.HashPort(typeof(BizTalk_Orchestration1), "Port_2"), null), new Microsoft.XLANGs.Core.PortInfo(new Microsoft.XLANGs.Core.OperationInfo[] {BtsTestProj.PortType_7.Operation_1}, typeof(BizTalk_Orchestration1).GetField("Port_3", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), Microsoft.XLANGs.BaseTypes.Polarity.implements, false, Microsoft.XLANGs.Core.HashHelper.HashPort(typeof(BizTalk_Orchestration1), "Port_3"), null), new Microsoft.XLANGs.Core.PortInfo(new Microsoft.XLANGs.Core.OperationInfo[] {BtsTestProj.PortType_2.Operation_1}, typeof(BizTalk_Orchestration1).GetField("Port_4", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), Microsoft.XLANGs.BaseTypes.Polarity.uses, false, Microsoft.XLANGs.Core.HashHelper.HashPort(typeof(BizTalk_Orchestration1), "Port_4"), null)};
        public override Microsoft.XLANGs.Core.PortInfo[] PortInformation
        {
            get
            {
                return BizTalk_Orchestration1._portInfo;
            }
        }

        // Builds a new Hashtable on every call, keyed by each PortInfo's Name, so callers may
        // change the result freely. Two entries with the same name would collapse into one, the
        // later overwriting the earlier.
        public static System.Collections.Hashtable PortsInformation
        {
            get
            {
                System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
                Microsoft.XLANGs.Core.PortInfo portInfo0 = BtsTestProj.BizTalk_Orchestration1._portInfo[0];
                hashtable[portInfo0.Name] = portInfo0;
                Microsoft.XLANGs.Core.PortInfo portInfo1 = BtsTestProj.BizTalk_Orchestration1._portInfo[1];
                hashtable[portInfo1.Name] = portInfo1;
                Microsoft.XLANGs.Core.PortInfo portInfo2 = BtsTestProj.BizTalk_Orchestration1._portInfo[2];
                hashtable[portInfo2.Name] = portInfo2;
                Microsoft.XLANGs.Core.PortInfo portInfo3 = BtsTestProj.BizTalk_Orchestration1._portInfo[3];
                hashtable[portInfo3.Name] = portInfo3;
                return hashtable;
            }
        }

        public static System.Type[] InvokedServicesTypes
        {
            get
            {
                return new System.Type[0];
            }
        }

        public static System.Type[] CalledServicesTypes
        {
            get
            {
                return new System.Type[0];
            }
        }

        public static System.Type[] ExecedServicesTypes
        {
            get
            {
                return new System.Type[0];
            }
        }

        public static System.Object[] StaticSubscriptionsInformation
        {
            get
            {
                // The single static subscription: _portInfo[0] (Port_1) and operation index 0 with
                // the values -1, -1 and true, matching StaticSubscriptionAttribute on the class.
                return new System.Object[] {new System.Object[] {BtsTestProj.BizTalk_Orchestration1._portInfo[0], 0, null, -1, true}};
            }
        }

        // Five entries, one for each progress value 0 to 4 of segment0. Progress 0 to 2 (setup)
        // point at event location 0, the body start, and progress 3 and 4 (commit) point at
        // location 9, the body end.
        public static int[] __progressLocation0 = {0, 0, 0, 9, 9};
        // Twenty entries, one for each progress value 0 to 19 of segment1, each an index into
        // __eventLocations. For example, progress 10, the wait for the acknowledgment, reads entry
        // 10 = 5, the location whose receive-start event case 9 fires just before.
        public static int[] __progressLocation1 = {0, 0, 1, 1, 2, 3, 3, 3, 4, 5, 5, 6, 7, 7, 7, 8, 9, 9, 9, 9};
        // Must stay below the two arrays it lists: static initializers run in textual order, so
        // moving it above them would store nulls.
        public static int[][] __progressLocations = {__progressLocation0, __progressLocation1};
        public override System.Int32[][] ProgressLocations
        {
            get
            {
                return BizTalk_Orchestration1.__progressLocations;
            }
        }

        // Used only as the extra argument of the Port_3 wait in segment1 case 10.
        private static Microsoft.XLANGs.Core.CachedObject[] _locations = {new Microsoft.XLANGs.Core.CachedObject(new System.Guid("{5B1F6D0E-3C2A-4E8B-9F41-7A2D0C6E1B15}"))};

        // Runs after every static field initializer above, so the port, event and progress tables
        // are already filled when CacheStaticState is called with the service id.
        static BizTalk_Orchestration1()
        {
            Microsoft.BizTalk.XLANGs.BTXEngine.BTXService.CacheStaticState(_serviceId);
        }

        // Shared by both constructors to set the per-instance execution layout.
        private void ConstructorHelper()
        {
            // Two segments: segment0 at index 0 drives the root context, and segment1 at index 1
            // drives the scope context. Each context's InitialSegment and FinalSegment pick from
            // this array by those indices.
            this._segments = new Microsoft.XLANGs.Core.Segment[] {new Microsoft.XLANGs.Core.Segment(new Microsoft.XLANGs.Core.Segment.SegmentCode(this.segment0), 0, 0, 0), new Microsoft.XLANGs.Core.Segment(new Microsoft.XLANGs.Core.Segment.SegmentCode(this.segment1), 1, 1, 1)};
            this._Locks = 0;
            this._rootContext = new BtsTestProj.BizTalk_Orchestration1.__BizTalk_Orchestration1_root_0(this);
            // Slot 0 is filled here. Slot 1 stays null until segment0 case 1 stores the scope
            // context, and segment1 casts and uses that slot at once. So segment1 must not run
            // before segment0 has passed case 1, or the first use of its context throws.
            this._stateMgrs = new Microsoft.XLANGs.Core.IStateManager[2];
            this._stateMgrs[0] = (Microsoft.XLANGs.Core.IStateManager)this._rootContext;
            FinalConstruct();
        }

        // Root context at slot 0 of _stateMgrs. It begins and ends in segment0 and has no
        // compensation segment (-1). It also carries the activation subscription across calls.
        [System.Serializable]
        public class __BizTalk_Orchestration1_root_0 : Microsoft.XLANGs.Core.ServiceContext
        {
            public override int Index
            {
                get
                {
                    return 0;
                }
            }
            public __BizTalk_Orchestration1_root_0(Microsoft.XLANGs.Core.Service svc) : base(svc, "BizTalk_Orchestration1")
            {
            }
            public override Microsoft.XLANGs.Core.Segment InitialSegment
            {
                get
                {
                    return this._service._segments[0];
                }
            }
            public override Microsoft.XLANGs.Core.Segment FinalSegment
            {
                get
                {
                    return this._service._segments[0];
                }
            }
            public override int CompensationSegment
            {
                get
                {
                    return -1;
                }
            }
            public override System.Boolean OnError()
            {
                Finally();
                return false;
            }
            /// <summary>
            /// Set in segment0 case 0 from ActivationSubGuids[0] and Port_1; segment1 case 3 reads
            /// it to fetch the activating purchase order.
            /// </summary>
            internal Microsoft.XLANGs.Core.SubscriptionWrapper __subWrapper0;
        }

        // Scope context at slot 1 of _stateMgrs, matching its Index of 1. It begins and ends in
        // segment1, and it holds every value that segment1 needs from one case to a later one.
        [System.Serializable]
        public class __BizTalk_Orchestration1_1 : Microsoft.XLANGs.Core.ExceptionHandlingContext
        {
            public override int Index
            {
                get
                {
                    return 1;
                }
            }
            public override System.Boolean CombineParentCommit
            {
                get
                {
                    return true;
                }
            }
            public __BizTalk_Orchestration1_1(Microsoft.XLANGs.Core.Service svc) : base(svc, "BizTalk_Orchestration1")
            {
            }
            public override Microsoft.XLANGs.Core.Segment InitialSegment
            {
                get
                {
                    return this._service._segments[1];
                }
            }
            public override Microsoft.XLANGs.Core.Segment FinalSegment
            {
                get
                {
                    return this._service._segments[1];
                }
            }
            public override int CompensationSegment
            {
                get
                {
                    return -1;
                }
            }
            public override System.Boolean OnError()
            {
                Finally();
                return false;
            }
            /// <summary>
            /// Messages and the correlation are fields, not locals, because each call to segment1
            /// re-enters through the switch and locals start fresh. Only the envelope stays a
            /// local, and it is filled by an out argument in the same case that uses it.
            /// </summary>
            [Microsoft.XLANGs.Core.UserVariableAttribute("msgPO")]
            public BtsTestProj.__messagetype_BtsTestProj_PurchaseOrder __msgPO;
            [Microsoft.XLANGs.Core.UserVariableAttribute("msgAck")]
            public BtsTestProj.__messagetype_TestFrameworkDemo_PO_Ack __msgAck;
            [Microsoft.XLANGs.Core.UserVariableAttribute("MyCorrelationSet")]
            internal Microsoft.XLANGs.Core.Correlation __MyCorrelationSet;
            /// <summary>
            /// Created in segment1 case 5 for the acknowledgment on Port_3, then destroyed and
            /// cleared in case 10 once a message has been taken.
            /// </summary>
            internal Microsoft.XLANGs.Core.SubscriptionWrapper __subWrapper1;
        }

        // Runs the root context. On the first call it sets up the ports, the activation
        // subscription and the scope context, starts that context, then returns Blocked at
        // progress 3. On a later call it resumes at case 3 and finishes the service.
        public Microsoft.XLANGs.Core.StopConditions segment0(Microsoft.XLANGs.Core.StopConditions stopOn)
        {
            Microsoft.XLANGs.Core.Segment segment = this._segments[(System.Int32)0];
            Microsoft.XLANGs.Core.Context __context = (Microsoft.XLANGs.Core.Context)this._stateMgrs[(System.Int32)0];
            switch (segment.Progress)
            {
                case 0:
                    // Each port gets its index in _portInfo; this instance is passed as the owner.
                    this.Port_1 = new BtsTestProj.PortType_1((System.Int32)0, this);
                    this.Port_2 = new BtsTestProj.PortType_4((System.Int32)1, this);
                    this.Port_3 = new BtsTestProj.PortType_7((System.Int32)2, this);
                    this.Port_4 = new BtsTestProj.PortType_2((System.Int32)3, this);
                    __context.PrologueCompleted = true;
                    ((BtsTestProj.BizTalk_Orchestration1.__BizTalk_Orchestration1_root_0)this._stateMgrs[0]).__subWrapper0 = new Microsoft.XLANGs.Core.SubscriptionWrapper(this.ActivationSubGuids[(System.Int32)0], this.Port_1, this);
                    // If progress cannot be posted the segment returns Paused; the next call
                    // re-runs this case from the top.
                    if (!this.PostProgressInc(segment, __context, 1))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    // A caller that asks to stop once setup is done gets Initialized here, with
                    // progress already at 1, so the next call goes straight to case 1.
                    if ((stopOn & Microsoft.XLANGs.Core.StopConditions.Initialized) != 0)
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Initialized;
                    }
                    goto case 1;
                case 1:
                    // The scope context must sit in slot 1 before case 2 starts it and before
                    // segment1 reads it.
                    BtsTestProj.BizTalk_Orchestration1.__BizTalk_Orchestration1_1 __ctxt_0 = new BtsTestProj.BizTalk_Orchestration1.__BizTalk_Orchestration1_1(this);
                    this._stateMgrs[(System.Int32)1] = __ctxt_0;
                    if (!this.PostProgressInc(segment, __context, 2))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 2;
                case 2:
                    ((Microsoft.XLANGs.Core.Context)this._stateMgrs[0]).StartContext(segment, (Microsoft.XLANGs.Core.Context)this._stateMgrs[1]);
                    if (!this.PostProgressInc(segment, __context, 3))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    // Progress is already 3, so when this segment is called again after segment1
                    // signals PredecessorDone, it resumes at the commit step, not at StartContext.
                    return Microsoft.XLANGs.Core.StopConditions.Blocked;
                case 3:
                    // A false result returns Blocked without moving progress, so the next call
                    // retries this same check.
                    if (!((Microsoft.XLANGs.Core.Context)this._stateMgrs[0]).CleanupAndPrepareToCommit(segment))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Blocked;
                    }
                    if (!this.PostProgressInc(segment, __context, 4))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 4;
                case 4:
                    ((Microsoft.XLANGs.Core.Context)this._stateMgrs[1]).Finally();
                    // This follows Finally on the scope context. The instance is reported done and
                    // then the root context commits; segment0 then returns Completed.
                    this.ServiceDone(segment, (Microsoft.XLANGs.Core.Context)this._stateMgrs[(System.Int32)0]);
                    ((Microsoft.XLANGs.Core.Context)this._stateMgrs[0]).OnCommit();
                    break;
            }
            return Microsoft.XLANGs.Core.StopConditions.Completed;
        }

        // Runs the scope context through its 20 progress values in order: receive the PO, send it
        // with the correlation set, wait for the acknowledgment, send that, then commit. Every
        // step fires its tracking event and returns InBreakpoint while the instance is debugged,
        // so a debugger can halt between steps.
        public Microsoft.XLANGs.Core.StopConditions segment1(Microsoft.XLANGs.Core.StopConditions stopOn)
        {
            Microsoft.XLANGs.Core.Segment segment = this._segments[(System.Int32)1];
            Microsoft.XLANGs.Core.Context __context = (Microsoft.XLANGs.Core.Context)this._stateMgrs[(System.Int32)1];
            // The same slot-1 object as __context, cast to its own type so the message,
            // correlation and subscription fields can be reached.
            BtsTestProj.BizTalk_Orchestration1.__BizTalk_Orchestration1_1 __ctxt_1 = (BtsTestProj.BizTalk_Orchestration1.__BizTalk_Orchestration1_1)this._stateMgrs[1];
            switch (segment.Progress)
            {
                case 0:
                    __context.PrologueCompleted = true;
                    if (!this.PostProgressInc(segment, __context, 1))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 1;
                case 1:
                    if (!this.PreProgressInc(segment, __context, 2))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    // Body start event, location 0, with the shared Start|Body data.
                    this.Tracker.FireEvent(__eventLocations[0], __eventData[0], this._stateMgrs[1].TrackDataStream);
                    if (this.IsDebugged)
                    {
                        return Microsoft.XLANGs.Core.StopConditions.InBreakpoint;
                    }
                    goto case 2;
                case 2:
                    if (!this.PreProgressInc(segment, __context, 3))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    this.Tracker.FireEvent(__eventLocations[1], __eventData[1], this._stateMgrs[1].TrackDataStream);
                    if (this.IsDebugged)
                    {
                        return Microsoft.XLANGs.Core.StopConditions.InBreakpoint;
                    }
                    goto case 3;
                case 3:
                    Microsoft.XLANGs.Core.Envelope __msgEnv;

                    // Until the activating message is available this returns Blocked. Progress is
                    // still 3 then, so the next call waits again in this case.
                    if (!this.Port_1.GetMessageId(((BtsTestProj.BizTalk_Orchestration1.__BizTalk_Orchestration1_root_0)this._stateMgrs[0]).__subWrapper0.getSubscription(this), segment, __context, out __msgEnv))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Blocked;
                    }
                    // A message left from an earlier pass through this case is released before the
                    // new one replaces it, so no reference is left behind.
                    if (__ctxt_1.__msgPO != null)
                    {
                        __ctxt_1.UnrefMessage(__ctxt_1.__msgPO);
                    }
                    __ctxt_1.__msgPO = new BtsTestProj.__messagetype_BtsTestProj_PurchaseOrder("msgPO", __ctxt_1);
                    __ctxt_1.RefMessage(__ctxt_1.__msgPO);
                    this.Port_1.ReceiveMessage(0, __msgEnv, __ctxt_1.__msgPO, null, (Microsoft.XLANGs.Core.Context)this._stateMgrs[1], segment);
                    // Port_1 is closed and nulled after its only receive, so any later use of
                    // Port_1 in this segment would throw.
                    if (this.Port_1 != null)
                    {
                        this.Port_1.Close(__ctxt_1, segment);
                        this.Port_1 = null;
                    }
                    if (!this.PostProgressInc(segment, __context, 4))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 4;
                case 4:
                    if (!this.PreProgressInc(segment, __context, 5))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    // End event for the PO receive, at location 2. It lists the received message
                    // and the port name, which the shared __eventData entries do not.
                    Microsoft.XLANGs.RuntimeTypes.EventData __receivePOEvent = new Microsoft.XLANGs.RuntimeTypes.EventData(Microsoft.XLANGs.RuntimeTypes.Operation.End | Microsoft.XLANGs.RuntimeTypes.Operation.Receive);
                    __receivePOEvent.Messages.Add(__ctxt_1.__msgPO);
                    __receivePOEvent.PortName = "Port_1";
                    this.Tracker.FireEvent(__eventLocations[2], __receivePOEvent, this._stateMgrs[1].TrackDataStream);
                    if (this.IsDebugged)
                    {
                        return Microsoft.XLANGs.Core.StopConditions.InBreakpoint;
                    }
                    goto case 5;
                case 5:
                    if (!this.PreProgressInc(segment, __context, 6))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    this.Tracker.FireEvent(__eventLocations[3], __eventData[2], this._stateMgrs[1].TrackDataStream);
                    // The acknowledgment subscription on Port_3 and the correlation set are both
                    // made here, before the PO is sent in case 7. The subscription is tied to the
                    // root context in slot 0.
                    __ctxt_1.__subWrapper1 = new Microsoft.XLANGs.Core.SubscriptionWrapper((System.Int32)1, System.Guid.Empty, this.Port_3, (System.Int32)0, (Microsoft.XLANGs.Core.Context)this._stateMgrs[0]);
                    __ctxt_1.__MyCorrelationSet = new Microsoft.XLANGs.Core.Correlation(this, 0, 1);
                    // Adding the subscription to the correlation set ties the later Port_3 wait to
                    // the values this set takes when the PO is sent.
                    __ctxt_1.__MyCorrelationSet.AddSubscription(((BtsTestProj.BizTalk_Orchestration1.__BizTalk_Orchestration1_1)this._stateMgrs[1]).__subWrapper1.getSubscription(this), __ctxt_1);
                    if (this.IsDebugged)
                    {
                        return Microsoft.XLANGs.Core.StopConditions.InBreakpoint;
                    }
                    goto case 6;
                case 6:
                    // A false result returns Blocked without moving progress, so the send in case
                    // 7 waits until this check passes.
                    if (!__ctxt_1.PrepareToPendingCommit(segment))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Blocked;
                    }
                    if (!this.PostProgressInc(segment, __context, 7))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 7;
                case 7:
                    if (!this.PreProgressInc(segment, __context, 8))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    // The correlation set goes with the PO, and the ack subscription from case 5
                    // is tied to that set. Port_2 is then closed and nulled, so it cannot be used
                    // again.
                    this.Port_2.SendMessage(0, __ctxt_1.__msgPO, new Microsoft.XLANGs.Core.Correlation[] {__ctxt_1.__MyCorrelationSet}, null, __ctxt_1, segment, Microsoft.XLANGs.Core.ActivityFlags.None);
                    if (this.Port_2 != null)
                    {
                        this.Port_2.Close(__ctxt_1, segment);
                        this.Port_2 = null;
                    }
                    // Returns OutgoingRqst right after the send if the caller asked to stop there;
                    // progress is already 8, so the next call resumes at the tracking step.
                    if ((stopOn & Microsoft.XLANGs.Core.StopConditions.OutgoingRqst) != 0)
                    {
                        return Microsoft.XLANGs.Core.StopConditions.OutgoingRqst;
                    }
                    goto case 8;
                case 8:
                    if (!this.PreProgressInc(segment, __context, 9))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    Microsoft.XLANGs.RuntimeTypes.EventData __sendPOEvent = new Microsoft.XLANGs.RuntimeTypes.EventData(Microsoft.XLANGs.RuntimeTypes.Operation.End | Microsoft.XLANGs.RuntimeTypes.Operation.Send);
                    __sendPOEvent.Messages.Add(__ctxt_1.__msgPO);
                    __sendPOEvent.PortName = "Port_2";
                    this.Tracker.FireEvent(__eventLocations[4], __sendPOEvent, this._stateMgrs[1].TrackDataStream);
                    // The PO is not needed after its send is tracked, so its reference is dropped
                    // here. From here on, msgPO is null.
                    if (__ctxt_1 != null && __ctxt_1.__msgPO != null)
                    {
                        __ctxt_1.UnrefMessage(__ctxt_1.__msgPO);
                        __ctxt_1.__msgPO = null;
                    }
                    if (this.IsDebugged)
                    {
                        return Microsoft.XLANGs.Core.StopConditions.InBreakpoint;
                    }
                    goto case 9;
                case 9:
                    if (!this.PreProgressInc(segment, __context, 10))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    // Receive start event for the acknowledgment, at location 5, using the shared
                    // Start|Receive data.
                    this.Tracker.FireEvent(__eventLocations[5], __eventData[1], this._stateMgrs[1].TrackDataStream);
                    if (this.IsDebugged)
                    {
                        return Microsoft.XLANGs.Core.StopConditions.InBreakpoint;
                    }
                    goto case 10;
                case 10:
                    // Waits on the correlated subscription from case 5, passing the one cached
                    // location. Until a message is available this returns Blocked and the next
                    // call re-enters this case.
                    if (!this.Port_3.GetMessageId(__ctxt_1.__subWrapper1.getSubscription(this), segment, __context, out __msgEnv, _locations[0]))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Blocked;
                    }
                    // Once one acknowledgment has been taken, the subscription is destroyed and
                    // cleared; it is not reused.
                    if (__ctxt_1 != null && __ctxt_1.__subWrapper1 != null)
                    {
                        __ctxt_1.__subWrapper1.Destroy(this, __ctxt_1);
                        __ctxt_1.__subWrapper1 = null;
                    }
                    if (__ctxt_1.__msgAck != null)
                    {
                        __ctxt_1.UnrefMessage(__ctxt_1.__msgAck);
                    }
                    __ctxt_1.__msgAck = new BtsTestProj.__messagetype_TestFrameworkDemo_PO_Ack("msgAck", __ctxt_1);
                    __ctxt_1.RefMessage(__ctxt_1.__msgAck);
                    this.Port_3.ReceiveMessage(0, __msgEnv, __ctxt_1.__msgAck, null, (Microsoft.XLANGs.Core.Context)this._stateMgrs[1], segment);
                    // The correlation set is dropped after the receive it served. Port_3 is then
                    // closed and nulled like the other ports.
                    if (__ctxt_1 != null && __ctxt_1.__MyCorrelationSet != null)
                    {
                        __ctxt_1.__MyCorrelationSet = null;
                    }
                    if (this.Port_3 != null)
                    {
                        this.Port_3.Close(__ctxt_1, segment);
                        this.Port_3 = null;
                    }
                    if (!this.PostProgressInc(segment, __context, 11))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 11;
                case 11:
                    if (!this.PreProgressInc(segment, __context, 12))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    Microsoft.XLANGs.RuntimeTypes.EventData __receiveAckEvent = new Microsoft.XLANGs.RuntimeTypes.EventData(Microsoft.XLANGs.RuntimeTypes.Operation.End | Microsoft.XLANGs.RuntimeTypes.Operation.Receive);
                    __receiveAckEvent.Messages.Add(__ctxt_1.__msgAck);
                    __receiveAckEvent.PortName = "Port_3";
                    this.Tracker.FireEvent(__eventLocations[6], __receiveAckEvent, this._stateMgrs[1].TrackDataStream);
                    if (this.IsDebugged)
                    {
                        return Microsoft.XLANGs.Core.StopConditions.InBreakpoint;
                    }
                    goto case 12;
                case 12:
                    if (!this.PreProgressInc(segment, __context, 13))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    this.Tracker.FireEvent(__eventLocations[7], __eventData[2], this._stateMgrs[1].TrackDataStream);
                    if (this.IsDebugged)
                    {
                        return Microsoft.XLANGs.Core.StopConditions.InBreakpoint;
                    }
                    goto case 13;
                case 13:
                    if (!__ctxt_1.PrepareToPendingCommit(segment))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Blocked;
                    }
                    if (!this.PostProgressInc(segment, __context, 14))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 14;
                case 14:
                    if (!this.PreProgressInc(segment, __context, 15))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    // The acknowledgment is sent with no correlation set and with
                    // NextActivityPersists, while the PO send used ActivityFlags.None. Port_4 is
                    // closed and nulled afterwards.
                    this.Port_4.SendMessage(0, __ctxt_1.__msgAck, null, null, __ctxt_1, segment, Microsoft.XLANGs.Core.ActivityFlags.NextActivityPersists);
                    if (this.Port_4 != null)
                    {
                        this.Port_4.Close(__ctxt_1, segment);
                        this.Port_4 = null;
                    }
                    if ((stopOn & Microsoft.XLANGs.Core.StopConditions.OutgoingRqst) != 0)
                    {
                        return Microsoft.XLANGs.Core.StopConditions.OutgoingRqst;
                    }
                    goto case 15;
                case 15:
                    if (!this.PreProgressInc(segment, __context, 16))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    Microsoft.XLANGs.RuntimeTypes.EventData __sendAckEvent = new Microsoft.XLANGs.RuntimeTypes.EventData(Microsoft.XLANGs.RuntimeTypes.Operation.End | Microsoft.XLANGs.RuntimeTypes.Operation.Send);
                    __sendAckEvent.Messages.Add(__ctxt_1.__msgAck);
                    __sendAckEvent.PortName = "Port_4";
                    this.Tracker.FireEvent(__eventLocations[8], __sendAckEvent, this._stateMgrs[1].TrackDataStream);
                    // After its send is tracked the acknowledgment is released, so neither message
                    // is still referenced when the scope commits.
                    if (__ctxt_1 != null && __ctxt_1.__msgAck != null)
                    {
                        __ctxt_1.UnrefMessage(__ctxt_1.__msgAck);
                        __ctxt_1.__msgAck = null;
                    }
                    if (this.IsDebugged)
                    {
                        return Microsoft.XLANGs.Core.StopConditions.InBreakpoint;
                    }
                    goto case 16;
                case 16:
                    if (!this.PreProgressInc(segment, __context, 17))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    // Body end event, location 9, with the shared End|Body data.
                    this.Tracker.FireEvent(__eventLocations[9], __eventData[3], this._stateMgrs[1].TrackDataStream);
                    if (this.IsDebugged)
                    {
                        return Microsoft.XLANGs.Core.StopConditions.InBreakpoint;
                    }
                    goto case 17;
                case 17:
                    // A false result returns Blocked and the next call retries this cleanup.
                    if (!__ctxt_1.CleanupAndPrepareToCommit(segment))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Blocked;
                    }
                    if (!this.PostProgressInc(segment, __context, 18))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 18;
                case 18:
                    if (!this.PreProgressInc(segment, __context, 19))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    // The scope commits before the segment is marked done.
                    __ctxt_1.OnCommit();
                    goto case 19;
                case 19:
                    // Marks segment1 done and signals segment0, which returned Blocked at progress
                    // 3. On its next call segment0 resumes at case 3 and finishes the service.
                    segment.SegmentDone();
                    this._segments[(System.Int32)0].PredecessorDone((Microsoft.XLANGs.Core.Service)this);
                    break;
            }
            return Microsoft.XLANGs.Core.StopConditions.Completed;
        }
    }
}
