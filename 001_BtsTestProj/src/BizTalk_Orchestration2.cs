/*
 * Takes a purchase order as the request of a request-response operation on Port_1 and forwards it
 * one-way on Port_2 while starting the poCorrelationSet correlation. It then waits on Port_3 for a
 * reply that matches that correlation and returns the reply as the response on Port_1. The work is
 * split into two resumable segments. segment0 runs in the root context: it creates the ports and
 * the activation subscription, starts the body context, then blocks until the body finishes, and
 * finally commits. segment1 runs in the body context and performs the receive, send, receive, send
 * sequence. Each step records its place in Segment.Progress, so a paused or blocked instance can
 * be re-entered at the case where it stopped. Static tables describe the ports, tracking locations
 * and progress-to-location mapping to the BizTalk XLANGs runtime.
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
    /// Orchestration service class. ServicePortsAttribute lists Port_1, Port_2 and Port_3 in the
    /// same order and with the same port types and polarities as the fields, the _portInfo entries
    /// and the port indices 0, 1 and 2 used in segment0. StaticSubscriptionAttribute ties instance
    /// activation to Operation_1 on Port_1. If a port is added, removed or reordered, these
    /// attributes, _portInfo, PortsInformation and the constructor calls in segment0 case 0 must
    /// all be changed together.
    /// </summary>
    [System.Serializable]
    [Microsoft.XLANGs.BaseTypes.BPELExportableAttribute(false)]
    [Microsoft.XLANGs.BaseTypes.ServicePortsAttribute(new Microsoft.XLANGs.BaseTypes.EXLangSParameter[] {Microsoft.XLANGs.BaseTypes.EXLangSParameter.eImplements | Microsoft.XLANGs.BaseTypes.EXLangSParameter.eLogicalBinding,Microsoft.XLANGs.BaseTypes.EXLangSParameter.eUses | Microsoft.XLANGs.BaseTypes.EXLangSParameter.eLogicalBinding,Microsoft.XLANGs.BaseTypes.EXLangSParameter.eImplements | Microsoft.XLANGs.BaseTypes.EXLangSParameter.eLogicalBinding}, new System.Type[] {typeof(BtsTestProj.PortType_3),typeof(BtsTestProj.PortType_5),typeof(BtsTestProj.PortType_6)}, new string[] {"Port_1","Port_2","Port_3"}, new System.Type[] {null,null,null})]
    [Microsoft.XLANGs.BaseTypes.ServiceAttribute(Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal, Microsoft.XLANGs.BaseTypes.EXLangSServiceInfo.eNone)]
    [Microsoft.XLANGs.BaseTypes.ServiceCallTreeAttribute(new System.Type[] {}, new System.Type[] {}, new System.Type[] {})]
    [Microsoft.XLANGs.BaseTypes.StaticSubscriptionAttribute((int)0, "Port_1", "Operation_1", -1, -1, true)]
    internal sealed class BizTalk_Orchestration2 : Microsoft.BizTalk.XLANGs.BTXEngine.BTXService

    {
        // Matches the eInternal access that ServiceAttribute declares for the class.
        public static readonly Microsoft.XLANGs.BaseTypes.EXLangSAccess __access = Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal;
        public static readonly System.Boolean __execable = false;
        // The method body is empty. What it carries is the CallCompensationAttribute, set to eNone
        // with empty name lists.
        [Microsoft.XLANGs.BaseTypes.CallCompensationAttribute(Microsoft.XLANGs.BaseTypes.EXLangSCallCompensationInfo.eNone, new System.String[] {}, new System.String[] {})]
        public static void __bodyProxy()
        {
        }
        // Hashed once per type from the class itself, so every instance reports the same id. Field
        // initializers run before the static constructor body, so this value is already set when
        // CacheStaticState receives it.
        private static System.Guid _serviceId = Microsoft.XLANGs.Core.HashHelper.HashServiceType(typeof(BizTalk_Orchestration2));
        // Shared by all instances and written through the ActivationSubGuids setter. segment0 case
        // 0 reads element 0 to build the activation subscription, so the array must be filled
        // before any instance reaches that step.
        private static volatile System.Guid[] _activationSubIds;
        // Delegates to UUID, so the instance property and the static property always return the
        // same hashed id.
        public override System.Guid ServiceId
        {
            get
            {
                return BizTalk_Orchestration2.UUID;
            }
        }

        public static System.Guid UUID
        {
            get
            {
                return BizTalk_Orchestration2._serviceId;
            }
        }

        // Both accessors go to the static field. A set made through one instance is therefore seen
        // by every instance, and the setter casts the value to Guid[].
        protected override System.Guid[] ActivationSubGuids
        {
            get
            {
                return BizTalk_Orchestration2._activationSubIds;
            }
            set
            {
                BizTalk_Orchestration2._activationSubIds = (System.Guid[])value;
            }
        }

        // Returns one static object for the whole type, so any locking done on it serializes
        // across all instances rather than per instance.
        protected override System.Object StaleStateLock
        {
            get
            {
                return BizTalk_Orchestration2._lockIdentity;
            }
        }

        // Returns true because this orchestration is started by its first receive. That is
        // Receive_1 on Port_1, which the designer XML marks Activate True and which
        // StaticSubscriptionAttribute describes.
        protected override System.Boolean HasActivation
        {
            get
            {
                return true;
            }
        }
        // Object behind StaleStateLock. It is created once with the type and never replaced.
        private static System.Object _lockIdentity = new System.Object();
        internal System.Boolean IsExeced;
        // Request-response port. The request is received in segment1 case 3 and the response is
        // sent in case 14, after which the port is closed and set to null. _portInfo finds this
        // field by name through reflection, so renaming it without updating the GetField string
        // leaves that entry without a field.
        [Microsoft.XLANGs.Core.UserVariableAttribute("Port_1")]
        [Microsoft.XLANGs.BaseTypes.PortAttribute(Microsoft.XLANGs.BaseTypes.EXLangSParameter.eImplements)]
        [Microsoft.XLANGs.BaseTypes.LogicalBindingAttribute()]
        internal BtsTestProj.PortType_3 Port_1;
        // One-way port used to send msgInDoc in segment1 case 7. It is closed and set to null
        // right after the send because nothing later uses it.
        [Microsoft.XLANGs.Core.UserVariableAttribute("Port_2")]
        [Microsoft.XLANGs.BaseTypes.PortAttribute(Microsoft.XLANGs.BaseTypes.EXLangSParameter.eUses)]
        [Microsoft.XLANGs.BaseTypes.LogicalBindingAttribute()]
        internal BtsTestProj.PortType_5 Port_2;
        // One-way implemented port that receives the correlated reply in segment1 case 10. It is
        // closed and set to null once the reply has been read into msgResponse.
        [Microsoft.XLANGs.Core.UserVariableAttribute("Port_3")]
        [Microsoft.XLANGs.BaseTypes.PortAttribute(Microsoft.XLANGs.BaseTypes.EXLangSParameter.eImplements)]
        [Microsoft.XLANGs.BaseTypes.LogicalBindingAttribute()]
        internal BtsTestProj.PortType_6 Port_3;
        // Process-flow XML naming the four body shapes in execution order (Receive_1, Send_2,
        // Receive_2, Send_1), with tracking metadata that gives each shape's message and schema.
        // The ShapeID values here are the same GUID strings used in __eventLocations, so a change
        // to one set needs the matching change in the other.
        private const System.String _symInfo = "\n<XsymFile>\n<ProcessFlow xmlns:om='http://schemas.microsoft.com/BizTalk/2003/DesignerData'>      <shapeType>RootShape</shapeType>      <ShapeID>226bf0f6-7044-46fd-90ca-34fcf4311346</ShapeID>      \n<children>                          \n<ShapeInfo>      <shapeType>ReceiveShape</shapeType>      <ShapeID>0d5ce2b5-1925-4788-a081-c01ba9f306fa</ShapeID>      <ParentLink>ServiceBody_Statement</ParentLink>                <shapeText>Receive_1</shapeText>                  " +
            "\n<children>                </children>\n  </ShapeInfo>\n                            \n<ShapeInfo>      <shapeType>SendShape</shapeType>      <ShapeID>34dfd726-9f08-4d31-99a5-38753af4d11f</ShapeID>      <ParentLink>ServiceBody_Statement</ParentLink>                <shapeText>Send_2</shapeText>                  " +
            "\n<children>                </children>\n  </ShapeInfo>\n                            \n<ShapeInfo>      <shapeType>ReceiveShape</shapeType>      <ShapeID>e42ecabf-c582-4ce4-b5de-64881ab80962</ShapeID>      <ParentLink>ServiceBody_Statement</ParentLink>                <shapeText>Receive_2</shapeText>                  " +
            "\n<children>                </children>\n  </ShapeInfo>\n                            \n<ShapeInfo>      <shapeType>SendShape</shapeType>      <ShapeID>4f52bf89-c842-4bf7-a371-47df2a2dc3d6</ShapeID>      <ParentLink>ServiceBody_Statement</ParentLink>                <shapeText>Send_1</shapeText>                  " +
            "\n<children>                </children>\n  </ShapeInfo>\n                  </children>\n  </ProcessFlow>\n<Metadata>\n\n<TrkMetadata>\n<ActionName>\'BizTalk_Orchestration2\'</ActionName><IsAtomic>0</IsAtomic><Line>248</Line><Position>14</Position><ShapeID>\'e211a116-cb8b-44e7-a052-0de295aa0001\'</ShapeID>\n</TrkMetadata>\n\n<TrkMetadata>\n<Line>262</Line><Position>22</Position><ShapeID>\'0d5ce2b5-1925-4788-a081-c01ba9f306fa\'</ShapeID>" +
            "\n<Messages>\n\t<MsgInfo><name>msgInDoc</name><part>part</part><schema>BtsTestProj.PurchaseOrder</schema><direction>Out</direction></MsgInfo>\n</Messages>\n</TrkMetadata>\n\n<TrkMetadata>\n<Line>264</Line><Position>13</Position><ShapeID>\'34dfd726-9f08-4d31-99a5-38753af4d11f\'</ShapeID>" +
            "\n<Messages>\n\t<MsgInfo><name>msgInDoc</name><part>part</part><schema>BtsTestProj.PurchaseOrder</schema><direction>Out</direction></MsgInfo>\n</Messages>\n</TrkMetadata>\n\n<TrkMetadata>\n<Line>266</Line><Position>13</Position><ShapeID>\'e42ecabf-c582-4ce4-b5de-64881ab80962\'</ShapeID>" +
            "\n<Messages>\n\t<MsgInfo><name>msgResponse</name><part>part</part><schema>BtsTestProj.PurchaseOrder</schema><direction>Out</direction></MsgInfo>\n</Messages>\n</TrkMetadata>\n\n<TrkMetadata>\n<Line>268</Line><Position>13</Position><ShapeID>\'4f52bf89-c842-4bf7-a371-47df2a2dc3d6\'</ShapeID>" +
            "\n<Messages>\n\t<MsgInfo><name>msgResponse</name><part>part</part><schema>BtsTestProj.PurchaseOrder</schema><direction>Out</direction></MsgInfo>\n</Messages>\n</TrkMetadata>\n</Metadata>\n</XsymFile>";
        // Designer metamodel XML returned by odXml. It declares the three port types, the
        // poCorrelationType correlation type built on BtsTestProj.PONumber, the two PurchaseOrder
        // messages and the four body statements. Its StatementRef entries show Send_2 initializing
        // poCorrelationSet (Initializes True) and Receive_2 following it (Initializes False),
        // which matches the order used in segment1.
        private const System.String _symODXML = "\n<?xml version=\'1.0\' encoding=\'utf-8\' standalone=\'yes\'?>\n<om:MetaModel MajorVersion=\'1\' MinorVersion=\'3\' Core=\'2b131234-7959-458d-834f-2dc0769ce6" +
            "83\' ScheduleModel=\'66366196-361d-448d-976f-cab5e87496d2\' xmlns:om=\'http://schemas.microsoft.com/BizTalk/2003/DesignerData" +
            "\'>\n    <om:Element Type=\'Module\' OID=\'943bb6df-92c0-4951-98cb-d379233a76ac\' LowerBound=\'1.1\' HigherBound=\'54.1\'>\n       " +
            " <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n        <om:Property Name=\'Name\' Value=\'BtsTestProj\' />\n        <om:P" +
            "roperty Name=\'Signal\' Value=\'False\' />\n        <om:Element Type=\'PortType\' OID=\'c0198c57-5015-4c49-8e72-f16e8128f8b" +
            "c\' ParentLink=\'Module_PortType\' LowerBound=\'4.1\' HigherBound=\'11.1\'>\n            <om:Property Name=\'Synchronous\' Value=\'T" +
            "rue\' />\n            <om:Property Name=\'TypeModifier\' Value=\'Internal\' />\n            <om:Property Name=\'ReportToAnalyst\' V" +
            "alue=\'True\' />\n            <om:Property Name=\'Name\' Value=\'PortType_3\' />\n            <om:Property Name=\'Signal\' Value=\'Fa" +
            "lse\' />\n            <om:Element Type=\'OperationDeclaration\' OID=\'43a4ee81-80b8-45e9-bd66-0fe0643186b6\' ParentLink=\'Po" +
            "rtType_OperationDeclaration\' LowerBound=\'6.1\' HigherBound=\'10.1\'>\n                <om:Property Name=\'OperationType\' Value=" +
            "\'RequestResponse\' />\n                <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n                <om:Property Name=" +
            "\'Name\' Value=\'Operation_1\' />\n                <om:Property Name=\'Signal\' Value=\'False\' />\n                <om:Element Typ" +
            "e=\'MessageRef\' OID=\'147568a7-94fe-43bf-9015-741604863e31\' ParentLink=\'OperationDeclaration_RequestMessageRef\' LowerBound=\'8" +
            ".13\' HigherBound=\'8.26\'>\n                    <om:Property Name=\'Ref\' Value=\'BtsTestProj.PurchaseOrder\' />\n               " +
            "     <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n                    <om:Property Name=\'Name\' Value=\'Request\' />\n " +
            "                   <om:Property Name=\'Signal\' Value=\'False\' />\n                </om:Element>\n                <om:Element T" +
            "ype=\'MessageRef\' OID=\'8e37baa6-9996-4c1b-90c6-1548d38f8442\' ParentLink=\'OperationDeclaration_ResponseMessageRef\' LowerBound" +
            "=\'8.28\' HigherBound=\'8.41\'>\n                    <om:Property Name=\'Ref\' Value=\'BtsTestProj.PurchaseOrder\' />\n             " +
            "       <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n                    <om:Property Name=\'Name\' Value=\'Response\' />" +
            "\n                    <om:Property Name=\'Signal\' Value=\'False\' />\n                </om:Element>\n            </om:Element>" +
            "\n        </om:Element>\n        <om:Element Type=\'PortType\' OID=\'f35c337f-98d0-4f73-821d-e351c5461707\' ParentLink=\'Module_" +
            "PortType\' LowerBound=\'11.1\' HigherBound=\'18.1\'>\n            <om:Property Name=\'Synchronous\' Value=\'False\' />\n            <" +
            "om:Property Name=\'TypeModifier\' Value=\'Internal\' />\n            <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n            <" +
            "om:Property Name=\'Name\' Value=\'PortType_5\' />\n            <om:Property Name=\'Signal\' Value=\'False\' />\n            <om:Element T" +
            "ype=\'OperationDeclaration\' OID=\'4ba7d83c-7700-4d47-9cc6-890afb1b0858\' ParentLink=\'PortType_OperationDeclaration\' LowerB" +
            "ound=\'13.1\' HigherBound=\'17.1\'>\n                <om:Property Name=\'OperationType\' Value=\'OneWay\' />\n                <om:Property" +
            " Name=\'ReportToAnalyst\' Value=\'True\' />\n                <om:Property Name=\'Name\' Value=\'Operation_1\' />\n                <om:Pr" +
            "operty Name=\'Signal\' Value=\'False\' />\n                <om:Element Type=\'MessageRef\' OID=\'c5665386-ae90-4e36-8205-348cfe4b4961" +
            "\' ParentLink=\'OperationDeclaration_RequestMessageRef\' LowerBound=\'15.13\' HigherBound=\'15.26\'>\n                    <om:Property Nam" +
            "e=\'Ref\' Value=\'BtsTestProj.PurchaseOrder\' />\n                    <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n                 " +
            "   <om:Property Name=\'Name\' Value=\'Request\' />\n                    <om:Property Name=\'Signal\' Value=\'False\' />\n                " +
            "</om:Element>\n            </om:Element>\n        </om:Element>\n        <om:Element Type=\'PortType\' OID=\'caf009be-c1cf-4e4a-8031" +
            "-ccfcc4491f44\' ParentLink=\'Module_PortType\' LowerBound=\'18.1\' HigherBound=\'25.1\'>\n            <om:Property Name=\'Synchronous\' " +
            "Value=\'False\' />\n            <om:Property Name=\'TypeModifier\' Value=\'Internal\' />\n            <om:Property Name=\'ReportToAnal" +
            "yst\' Value=\'True\' />\n            <om:Property Name=\'Name\' Value=\'PortType_6\' />\n            <om:Property Name=\'Signal\' Value=" +
            "\'False\' />\n            <om:Element Type=\'OperationDeclaration\' OID=\'453605fd-9bd0-4b6d-bd77-866d1fc489f6\' ParentLink=" +
            "\'PortType_OperationDeclaration\' LowerBound=\'20.1\' HigherBound=\'24.1\'>\n                <om:Property Name=\'OperationType\' Value=" +
            "\'OneWay\' />\n                <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n                <om:Property Name=\'Name\'" +
            " Value=\'Operation_1\' />\n                <om:Property Name=\'Signal\' Value=\'False\' />\n                <om:Element Type=\'Mess" +
            "ageRef\' OID=\'36de9135-cf84-40f3-a4dc-3884037f04b2\' ParentLink=\'OperationDeclaration_RequestMessageRef\' LowerBound=\'22.13\'" +
            " HigherBound=\'22.26\'>\n                    <om:Property Name=\'Ref\' Value=\'BtsTestProj.PurchaseOrder\' />\n                    <om:Pr" +
            "operty Name=\'ReportToAnalyst\' Value=\'True\' />\n                    <om:Property Name=\'Name\' Value=\'Request\' />\n              " +
            "      <om:Property Name=\'Signal\' Value=\'False\' />\n                </om:Element>\n            </om:Element>\n        </om:Element>\n" +
            "        <om:Element Type=\'ServiceDeclaration\' OID=\'afcdf1ac-1edd-4f23-8514-ec3b6b01dc13\' ParentLink=\'Module_ServiceDeclarati" +
            "on\' LowerBound=\'29.1\' HigherBound=\'53.1\'>\n            <om:Property Name=\'InitializedTransactionType\' Value=\'False\' />\n       " +
            "     <om:Property Name=\'IsInvokable\' Value=\'False\' />\n            <om:Property Name=\'TypeModifier\' Value=\'Internal\' />\n        " +
            "    <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n            <om:Property Name=\'Name\' Value=\'BizTalk_Orchestration2\' />\n  " +
            "          <om:Property Name=\'Signal\' Value=\'False\' />\n            <om:Element Type=\'CorrelationDeclaration\' OID=\'74ab8cb3-b" +
            "a6d-458b-bbb1-29fda0fe8caf\' ParentLink=\'ServiceDeclaration_CorrelationDeclaration\' LowerBound=\'38.1\' HigherBound=\'39.1\'>\n     " +
            "           <om:Property Name=\'Type\' Value=\'BtsTestProj.poCorrelationType\' />\n                <om:Property Name=\'ParamDi" +
            "rection\' Value=\'In\' />\n                <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n                <om:Property Name=" +
            "\'Name\' Value=\'poCorrelationSet\' />\n                <om:Property Name=\'Signal\' Value=\'True\' />\n                <om:Element Type=\'" +
            "StatementRef\' OID=\'7dd4d959-6a56-46ff-80fc-061f99e70420\' ParentLink=\'CorrelationDeclaration_StatementRef\' LowerBound=\'46.49" +
            "\' HigherBound=\'46.76\'>\n                    <om:Property Name=\'Initializes\' Value=\'True\' />\n                    <om:Property Name" +
            "=\'Ref\' Value=\'34dfd726-9f08-4d31-99a5-38753af4d11f\' />\n                    <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n   " +
            "                 <om:Property Name=\'Name\' Value=\'StatementRef_1\' />\n                    <om:Property Name=\'Signal\' Value=\'Fal" +
            "se\' />\n                </om:Element>\n                <om:Element Type=\'StatementRef\' OID=\'8925a95d-7a0a-48d2-b9a4-c170c2fe81" +
            "20\' ParentLink=\'CorrelationDeclaration_StatementRef\' LowerBound=\'48.55\' HigherBound=\'48.71\'>\n                    <om:Property Name=" +
            "\'Initializes\' Value=\'False\' />\n                    <om:Property Name=\'Ref\' Value=\'e42ecabf-c582-4ce4-b5de-64881ab80962\' />" +
            "\n                    <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n                    <om:Property Name=\'Name\' Value=\'St" +
            "atementRef_2\' />\n                    <om:Property Name=\'Signal\' Value=\'False\' />\n                </om:Element>\n            </om" +
            ":Element>\n            <om:Element Type=\'MessageDeclaration\' OID=\'e6162a54-d653-48ed-a0bd-24a7a6f0feb0\' ParentLink=\'Se" +
            "rviceDeclaration_MessageDeclaration\' LowerBound=\'39.1\' HigherBound=\'40.1\'>\n                <om:Property Name=\'Type\' Value=\'Bts" +
            "TestProj.PurchaseOrder\' />\n                <om:Property Name=\'ParamDirection\' Value=\'In\' />\n                <om:Property Name" +
            "=\'ReportToAnalyst\' Value=\'True\' />\n                <om:Property Name=\'Name\' Value=\'msgInDoc\' />\n                <om:Property Nam" +
            "e=\'Signal\' Value=\'True\' />\n            </om:Element>\n            <om:Element Type=\'MessageDeclaration\' OID=\'f9665568-a79e" +
            "-4ca2-b2fe-bbef7ca95bec\' ParentLink=\'ServiceDeclaration_MessageDeclaration\' LowerBound=\'40.1\' HigherBound=\'41.1\'>\n            " +
            "    <om:Property Name=\'Type\' Value=\'BtsTestProj.PurchaseOrder\' />\n                <om:Property Name=\'ParamDirection\' Value=" +
            "\'In\' />\n                <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n                <om:Property Name=\'Name\' Value=\'msgRes" +
            "ponse\' />\n                <om:Property Name=\'Signal\' Value=\'True\' />\n            </om:Element>\n            <om:Element Type=\'Se" +
            "rviceBody\' OID=\'226bf0f6-7044-46fd-90ca-34fcf4311346\' ParentLink=\'ServiceDeclaration_ServiceBody\'>\n                <om:Property" +
            " Name=\'Signal\' Value=\'False\' />\n                <om:Element Type=\'Receive\' OID=\'0d5ce2b5-1925-4788-a081-c01ba9f306fa\' ParentLink" +
            "=\'ServiceBody_Statement\' LowerBound=\'43.1\' HigherBound=\'45.1\'>\n                    <om:Property Name=\'Activate\' Value=\'True\' />\n    " +
            "                <om:Property Name=\'PortName\' Value=\'Port_1\' />\n                    <om:Property Name=\'MessageName\' Value=\'msgInD" +
            "oc\' />\n                    <om:Property Name=\'OperationName\' Value=\'Operation_1\' />\n                    <om:Property Name=\'Oper" +
            "ationMessageName\' Value=\'Request\' />\n                    <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n                    <om:" +
            "Property Name=\'Name\' Value=\'Receive_1\' />\n                    <om:Property Name=\'Signal\' Value=\'True\' />\n                </om" +
            ":Element>\n                <om:Element Type=\'Send\' OID=\'34dfd726-9f08-4d31-99a5-38753af4d11f\' ParentLink=\'ServiceBody_Stateme" +
            "nt\' LowerBound=\'45.1\' HigherBound=\'47.1\'>\n                    <om:Property Name=\'PortName\' Value=\'Port_2\' />\n              " +
            "      <om:Property Name=\'MessageName\' Value=\'msgInDoc\' />\n                    <om:Property Name=\'OperationName\' Value=\'Operat" +
            "ion_1\' />\n                    <om:Property Name=\'OperationMessageName\' Value=\'Request\' />\n                    <om:Property Name=" +
            "\'ReportToAnalyst\' Value=\'True\' />\n                    <om:Property Name=\'Name\' Value=\'Send_2\' />\n                    <om:Property" +
            " Name=\'Signal\' Value=\'True\' />\n                </om:Element>\n                <om:Element Type=\'Receive\' OID=\'e42ecabf-c582-4ce4" +
            "-b5de-64881ab80962\' ParentLink=\'ServiceBody_Statement\' LowerBound=\'47.1\' HigherBound=\'49.1\'>\n                    <om:Property Name=" +
            "\'Activate\' Value=\'False\' />\n                    <om:Property Name=\'PortName\' Value=\'Port_3\' />\n                    <om:Property" +
            " Name=\'MessageName\' Value=\'msgResponse\' />\n                    <om:Property Name=\'OperationName\' Value=\'Operation_1\' />\n       " +
            "             <om:Property Name=\'OperationMessageName\' Value=\'Request\' />\n                    <om:Property Name=\'ReportToAnaly" +
            "st\' Value=\'True\' />\n                    <om:Property Name=\'Name\' Value=\'Receive_2\' />\n                    <om:Property Name=" +
            "\'Signal\' Value=\'True\' />\n                </om:Element>\n                <om:Element Type=\'Send\' OID=\'4f52bf89-c842-4bf7-a371-4" +
            "7df2a2dc3d6\' ParentLink=\'ServiceBody_Statement\' LowerBound=\'49.1\' HigherBound=\'51.1\'>\n                    <om:Property Name=\'Por" +
            "tName\' Value=\'Port_1\' />\n                    <om:Property Name=\'MessageName\' Value=\'msgResponse\' />\n                    <om:Prope" +
            "rty Name=\'OperationName\' Value=\'Operation_1\' />\n                    <om:Property Name=\'OperationMessageName\' Value=\'Response" +
            "\' />\n                    <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n                    <om:Property Name=\'Name\' Value=\'" +
            "Send_1\' />\n                    <om:Property Name=\'Signal\' Value=\'True\' />\n                </om:Element>\n            </om:Element>\n" +
            "            <om:Element Type=\'PortDeclaration\' OID=\'de0b0177-1f50-4c4a-9266-9fa16190300a\' ParentLink=\'ServiceDeclaration_P" +
            "ortDeclaration\' LowerBound=\'32.1\' HigherBound=\'34.1\'>\n                <om:Property Name=\'PortModifier\' Value=\'Implements\' /" +
            ">\n                <om:Property Name=\'Orientation\' Value=\'Unbound\' />\n                <om:Property Name=\'PortIndex\' Value=\'-1" +
            "\' />\n                <om:Property Name=\'IsWebPort\' Value=\'False\' />\n                <om:Property Name=\'OrderedDelivery\' Valu" +
            "e=\'False\' />\n                <om:Property Name=\'DeliveryNotification\' Value=\'None\' />\n                <om:Property Name=\'Typ" +
            "e\' Value=\'BtsTestProj.PortType_3\' />\n                <om:Property Name=\'ParamDirection\' Value=\'In\' />\n                <om:Propert" +
            "y Name=\'ReportToAnalyst\' Value=\'True\' />\n                <om:Property Name=\'Name\' Value=\'Port_1\' />\n                <om:Property " +
            "Name=\'Signal\' Value=\'False\' />\n                <om:Element Type=\'LogicalBindingAttribute\' OID=\'b9bc68fc-e66d-4ac0-819a-b2549a63" +
            "b67f\' ParentLink=\'PortDeclaration_CLRAttribute\' LowerBound=\'32.1\' HigherBound=\'33.1\'>\n                    <om:Property Name=\'Si" +
            "gnal\' Value=\'False\' />\n                </om:Element>\n            </om:Element>\n            <om:Element Type=\'PortDeclaration\' OID=" +
            "\'14c807a2-0a10-4bf9-bb94-2969f6d2f7c0\' ParentLink=\'ServiceDeclaration_PortDeclaration\' LowerBound=\'34.1\' HigherBound=\'36.1\'>\n " +
            "               <om:Property Name=\'PortModifier\' Value=\'Uses\' />\n                <om:Property Name=\'Orientation\' Value=\'Righ" +
            "t\' />\n                <om:Property Name=\'PortIndex\' Value=\'8\' />\n                <om:Property Name=\'IsWebPort\' Value=\'False\' />" +
            "\n                <om:Property Name=\'OrderedDelivery\' Value=\'False\' />\n                <om:Property Name=\'DeliveryNotification\' Va" +
            "lue=\'None\' />\n                <om:Property Name=\'Type\' Value=\'BtsTestProj.PortType_5\' />\n                <om:Property Name=\'Par" +
            "amDirection\' Value=\'In\' />\n                <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n                <om:Property Nam" +
            "e=\'Name\' Value=\'Port_2\' />\n                <om:Property Name=\'Signal\' Value=\'False\' />\n                <om:Element Type=\'Logi" +
            "calBindingAttribute\' OID=\'697c36e0-40c4-4458-9df0-806648507ae0\' ParentLink=\'PortDeclaration_CLRAttribute\' LowerBound=\'34.1\' High" +
            "erBound=\'35.1\'>\n                    <om:Property Name=\'Signal\' Value=\'False\' />\n                </om:Element>\n            </om:E" +
            "lement>\n            <om:Element Type=\'PortDeclaration\' OID=\'eaa8a0d9-8565-4069-8dc0-7470dbd66a60\' ParentLink=\'ServiceDeclar" +
            "ation_PortDeclaration\' LowerBound=\'36.1\' HigherBound=\'38.1\'>\n                <om:Property Name=\'PortModifier\' Value=\'Implements" +
            "\' />\n                <om:Property Name=\'Orientation\' Value=\'Right\' />\n                <om:Property Name=\'PortIndex\' Value=\'9\' />\n " +
            "               <om:Property Name=\'IsWebPort\' Value=\'False\' />\n                <om:Property Name=\'OrderedDelivery\' Value=\'False\' />\n" +
            "                <om:Property Name=\'DeliveryNotification\' Value=\'None\' />\n                <om:Property Name=\'Type\' Value=\'BtsTestP" +
            "roj.PortType_6\' />\n                <om:Property Name=\'ParamDirection\' Value=\'In\' />\n                <om:Property Name=\'ReportToA" +
            "nalyst\' Value=\'True\' />\n                <om:Property Name=\'Name\' Value=\'Port_3\' />\n                <om:Property Name=\'Signal\' V" +
            "alue=\'False\' />\n                <om:Element Type=\'LogicalBindingAttribute\' OID=\'feab4ac6-633b-4e62-8d9f-1af4ab334ec1\' ParentL" +
            "ink=\'PortDeclaration_CLRAttribute\' LowerBound=\'36.1\' HigherBound=\'37.1\'>\n                    <om:Property Name=\'Signal\' Value=\'Fa" +
            "lse\' />\n                </om:Element>\n            </om:Element>\n        </om:Element>\n        <om:Element Type=\'Correlat" +
            "ionType\' OID=\'d12df180-8450-495a-ae44-de2a42672c09\' ParentLink=\'Module_CorrelationType\' LowerBound=\'25.1\' HigherBound=\'29.1" +
            "\'>\n            <om:Property Name=\'TypeModifier\' Value=\'Internal\' />\n            <om:Property Name=\'ReportToAnalyst\' Val" +
            "ue=\'True\' />\n            <om:Property Name=\'Name\' Value=\'poCorrelationType\' />\n            <om:Property Name=\'Signal\'" +
            " Value=\'True\' />\n            <om:Element Type=\'PropertyRef\' OID=\'dea4830f-d066-4dbf-9c35-074edaa85ee4\' ParentLink=\'Correl" +
            "ationType_PropertyRef\' LowerBound=\'27.9\' HigherBound=\'27.17\'>\n                <om:Property Name=\'Ref\' Value=\'BtsTestProj.PON" +
            "umber\' />\n                <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n                <om:Property Name=\'Name\' Value=\'Pr" +
            "opertyRef_1\' />\n                <om:Property Name=\'Signal\' Value=\'False\' />\n            </om:Element>\n        </om:Element>\n " +
            "   </om:Element>\n</om:MetaModel>\n";
        // Returns the constant metamodel string unchanged on every call.
        public override string odXml
        {
            get
            {
                return _symODXML;
            }
        }

        // Constructor for an instance that has its own session and tracker. It passes the fixed
        // service name to the base class and then shares all setup with the other constructor
        // through ConstructorHelper.
        public BizTalk_Orchestration2(System.Guid instanceId, Microsoft.BizTalk.XLANGs.BTXEngine.BTXSession session, Microsoft.BizTalk.XLANGs.BTXEngine.BTXEvents tracker) : 
                base(instanceId, session, "BizTalk_Orchestration2", tracker)
        {
            this.ConstructorHelper();
        }
        // Constructor for an instance created under a parent service with a call index. Segment
        // and context setup is identical to the session constructor because both end in
        // ConstructorHelper.
        public BizTalk_Orchestration2(System.Int32 callIndex, System.Guid instanceId, Microsoft.BizTalk.XLANGs.BTXEngine.BTXService parent) : 
                base(callIndex, instanceId, parent, "BizTalk_Orchestration2")
        {
            this.ConstructorHelper();
        }
        // Holds one correlation type, matching the single poCorrelationSet correlation that
        // segment1 case 5 creates.
        private static Microsoft.XLANGs.Core.CorrelationType[] _correlationTypes = {new BtsTestProj.poCorrelationType()};
        // Static and shared by all instances. It is assigned only through the ConvoySetGuids
        // setter.
        private static System.Guid[] _convoySetIds;
        public override Microsoft.XLANGs.Core.CorrelationType[] CorrelationTypes
        {
            get
            {
                return BizTalk_Orchestration2._correlationTypes;
            }
        }

        // Like ActivationSubGuids, both accessors read and write the shared static field and cast
        // the assigned value to Guid[].
        public override System.Guid[] ConvoySetGuids
        {
            get
            {
                return BizTalk_Orchestration2._convoySetIds;
            }
            set
            {
                BizTalk_Orchestration2._convoySetIds = (System.Guid[])value;
            }
        }

        // Returns null; no convoy set information is supplied for this service.
        public static System.Object[] StaticConvoySetInformation
        {
            get
            {
                return null;
            }
        }

        // Tracking locations indexed 0 to 9. Entries 0 and 9 use the all-zero GUID and are fired
        // at the start and end of the body. Entries 1 to 8 form start/end pairs for each shape in
        // turn: for example, 1 (true) is fired with Start|Receive and 2 (false) with End|Receive
        // for Receive_1. A new shape means inserting a pair here and renumbering every index used
        // in segment1 and in __progressLocation1.
        public static Microsoft.XLANGs.RuntimeTypes.Location[] __eventLocations = {new Microsoft.XLANGs.RuntimeTypes.Location(0, "00000000-0000-0000-0000-000000000000", 1, true), new Microsoft.XLANGs.RuntimeTypes.Location(1, "0d5ce2b5-1925-4788-a081-c01ba9f306fa", 1, true), new Microsoft.XLANGs.RuntimeTypes.Location(2, "0d5ce2b5-1925-4788-a081-c01ba9f306fa", 1, false), new Microsoft.XLANGs.RuntimeTypes.Location(3, "34dfd726-9f08-4d31-99a5-38753af4d11f", 1, true), new Microsoft.XLANGs.RuntimeTypes.Location(4, "34dfd726-9f08-4d31-99a5-38753af4d11f", 1, false), new Microsoft.XLANGs.RuntimeTypes.Location(5, "e42ecabf-c582-4ce4-b5de-64881ab80962", 1, true), new Microsoft.XLANGs.RuntimeTypes.Location(6, "e42ecabf-c582-4ce4-b5de-64881ab80962", 1, false), new Microsoft.XLANGs.RuntimeTypes.Location(7, "4f52bf89-c842-4bf7-a371-47df2a2dc3d6", 1, true), new Microsoft.XLANGs.RuntimeTypes.Location(8, "4f52bf89-c842-4bf7-a371-47df2a2dc3d6", 1, false), new Microsoft.XLANGs.RuntimeTypes.Location(9, "00000000-0000-0000-0000-000000000000", 1, false)};
        // Shared, message-free event data for the four events that carry no message: body start,
        // receive start, send start and body end. Receive-end and send-end events are built fresh
        // inside segment1 because each one adds its own message and port name.
        public static Microsoft.XLANGs.RuntimeTypes.EventData[] __eventData = {new Microsoft.XLANGs.RuntimeTypes.EventData(Microsoft.XLANGs.RuntimeTypes.Operation.Start | Microsoft.XLANGs.RuntimeTypes.Operation.Body), new Microsoft.XLANGs.RuntimeTypes.EventData(Microsoft.XLANGs.RuntimeTypes.Operation.Start | Microsoft.XLANGs.RuntimeTypes.Operation.Receive), new Microsoft.XLANGs.RuntimeTypes.EventData(Microsoft.XLANGs.RuntimeTypes.Operation.Start | Microsoft.XLANGs.RuntimeTypes.Operation.Send), new Microsoft.XLANGs.RuntimeTypes.EventData(Microsoft.XLANGs.RuntimeTypes.Operation.End | Microsoft.XLANGs.RuntimeTypes.Operation.Body)};
        // Exposes the static location table above, so all instances report the same locations.
        public override Microsoft.XLANGs.RuntimeTypes.Location[] EventLocations
        {
            get
            {
                return BizTalk_Orchestration2.__eventLocations;
            }
        }

        // One entry per port, in port-index order. Each entry has the port's single operation, the
        // FieldInfo for the port field found by name among non-public instance fields, the
        // polarity (implements, uses, implements) and a port id hashed from the type and port
        // name. Index 0 is also used by StaticSubscriptionsInformation, so Port_1 must stay first.
        public static Microsoft.XLANGs.Core.PortInfo[] _portInfo = {new Microsoft.XLANGs.Core.PortInfo(new Microsoft.XLANGs.Core.OperationInfo[] {BtsTestProj.PortType_3.Operation_1}, typeof(BizTalk_Orchestration2).GetField("Port_1", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), Microsoft.XLANGs.BaseTypes.Polarity.implements, false, Microsoft.XLANGs.Core.HashHelper.HashPort(typeof(BizTalk_Orchestration2), "Port_1"), null), new Microsoft.XLANGs.Core.PortInfo(new Microsoft.XLANGs.Core.OperationInfo[] {BtsTestProj.PortType_5.Operation_1}, typeof(BizTalk_Orchestration2).GetField("Port_2", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), Microsoft.XLANGs.BaseTypes.Polarity.uses, false, Microsoft.XLANGs.Core.HashHelper.HashPort(typeof(BizTalk_Orchestration2), "Port_2"), null), new Microsoft.XLANGs.Core.PortInfo(new Microsoft.XLANGs.Core.OperationInfo[] {BtsTestProj.PortType_6.Operation_1}, typeof(BizTalk_Orchestration2).GetField("Port_3", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), Microsoft.XLANGs.BaseTypes.Polarity.implements, false, Microsoft.XLANGs.Core.HashHelper.HashPort(typeof(BizTalk_Orchestration2), "Port_3"), null)};
        public override Microsoft.XLANGs.Core.PortInfo[] PortInformation
        {
            get
            {
                return BizTalk_Orchestration2._portInfo;
            }
        }

        // Builds a new Hashtable on every call, keyed by each PortInfo's Name. Callers therefore
        // get a fresh table, and two ports with the same name would leave only the later entry.
        public static System.Collections.Hashtable PortsInformation
        {
            get
            {
                System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
                Microsoft.XLANGs.Core.PortInfo portInfo0 = BtsTestProj.BizTalk_Orchestration2._portInfo[0];
                hashtable[portInfo0.Name] = portInfo0;
                Microsoft.XLANGs.Core.PortInfo portInfo1 = BtsTestProj.BizTalk_Orchestration2._portInfo[1];
                hashtable[portInfo1.Name] = portInfo1;
                Microsoft.XLANGs.Core.PortInfo portInfo2 = BtsTestProj.BizTalk_Orchestration2._portInfo[2];
                hashtable[portInfo2.Name] = portInfo2;
                return hashtable;
            }
        }

        // This property and the two that follow return new empty arrays. That matches the empty
        // type lists in ServiceCallTreeAttribute, since the body invokes, calls and execs no other
        // service.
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

        // Returns one subscription description: port entry 0 (Port_1), then 0, null, -1 and true.
        // These are the values given in StaticSubscriptionAttribute for Port_1 and Operation_1.
        public static System.Object[] StaticSubscriptionsInformation
        {
            get
            {
                return new System.Object[] {new System.Object[] {BtsTestProj.BizTalk_Orchestration2._portInfo[0], 0, null, -1, true}};
            }
        }

        // Maps segment0 progress values 0 to 4 onto __eventLocations. Values 0 to 2 map to
        // location 0, the body start. Values 3 and 4, reached after the body has been started, map
        // to location 9, the body end.
        public static int[] __progressLocation0 = {0, 0, 0, 9, 9};
        // Maps each segment1 progress value 0 to 19 onto the location fired by that case or the
        // last one before it. For example, progress 9 gives 5, which case 9 fires. Progress 10
        // also gives 5 because case 10 fires nothing. Progress 16 through 19 give 9, the body-end
        // location fired in case 16.
        public static int[] __progressLocation1 = {0, 0, 1, 1, 2, 3, 3, 3, 4, 5, 5, 6, 7, 7, 7, 8, 9, 9, 9, 9};
        // Outer index is the segment number, so segment0 reads row 0 and segment1 reads row 1.
        public static int[][] __progressLocations = {__progressLocation0, __progressLocation1};
        public override System.Int32[][] ProgressLocations
        {
            get
            {
                return BizTalk_Orchestration2.__progressLocations;
            }
        }

        // Cached object passed only to the Port_3 receive in segment1 case 10.
        private static Microsoft.XLANGs.Core.CachedObject[] _locations = {new Microsoft.XLANGs.Core.CachedObject(new System.Guid("{EE97030D-8637-4F11-979F-97E46161D551}"))};

        // Runs once per type, after the static fields above (including _serviceId) have been
        // initialized, and registers static state under the service id.
        static BizTalk_Orchestration2()
        {
            Microsoft.BizTalk.XLANGs.BTXEngine.BTXService.CacheStaticState(_serviceId);
        }

        // Shared by both constructors. It builds the two segments and the root context, then calls
        // FinalConstruct last, once every field it depends on is set.
        private void ConstructorHelper()
        {
            // Segment 0 runs segment0 and segment 1 runs segment1. Each context's InitialSegment
            // and FinalSegment pick from this array by those indices, so its order must not
            // change.
            this._segments = new Microsoft.XLANGs.Core.Segment[] {new Microsoft.XLANGs.Core.Segment(new Microsoft.XLANGs.Core.Segment.SegmentCode(this.segment0), 0, 0, 0), new Microsoft.XLANGs.Core.Segment(new Microsoft.XLANGs.Core.Segment.SegmentCode(this.segment1), 1, 1, 1)};
            this._Locks = 0;
            // The root context is created here, but the body context is not. The body context is
            // created in segment0 case 1 each time the root reaches that step.
            this._rootContext = new BtsTestProj.BizTalk_Orchestration2.__BizTalk_Orchestration2_root_0(this);
            // Two slots: slot 0 for the root context and slot 1 for the body context. Slot 1 stays
            // null until segment0 case 1 fills it, so nothing may read _stateMgrs[1] before then.
            this._stateMgrs = new Microsoft.XLANGs.Core.IStateManager[2];
            this._stateMgrs[0] = (Microsoft.XLANGs.Core.IStateManager)this._rootContext;
            FinalConstruct();
        }

        // Root context at index 0. It starts and ends with segment 0 and keeps the activation
        // subscription wrapper that the body's first receive needs.
        [System.Serializable]
        public class __BizTalk_Orchestration2_root_0 : Microsoft.XLANGs.Core.ServiceContext
        {
            public override int Index
            {
                get
                {
                    return 0;
                }
            }
            public __BizTalk_Orchestration2_root_0(Microsoft.XLANGs.Core.Service svc) : base(svc, "BizTalk_Orchestration2")
            {
            }
            /// <summary>
            /// Both the initial and final segment are segment 0, so the root's work, from setup
            /// through commit, all happens in segment0.
            /// </summary>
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
            /// <summary>
            /// Returns -1 instead of a segment index; _segments only has indices 0 and 1.
            /// </summary>
            public override int CompensationSegment
            {
                get
                {
                    return -1;
                }
            }
            /// <summary>
            /// On an error, runs Finally on this context and returns false.
            /// </summary>
            public override System.Boolean OnError()
            {
                Finally();
                return false;
            }
            /// <summary>
            /// Set in segment0 case 0 from ActivationSubGuids[0] and Port_1. segment1 case 3 reads
            /// it to find the activating message.
            /// </summary>
            internal Microsoft.XLANGs.Core.SubscriptionWrapper __subWrapper0;
        }

        // Body context at index 1. It is an exception-handling context that owns both message
        // variables, the correlation set and the reply subscription, so all of them live only as
        // long as the body.
        [System.Serializable]
        public class __BizTalk_Orchestration2_1 : Microsoft.XLANGs.Core.ExceptionHandlingContext
        {
            public override int Index
            {
                get
                {
                    return 1;
                }
            }
            /// <summary>
            /// Returns true, asking that this context's commit be combined with its parent's, the
            /// root context.
            /// </summary>
            public override System.Boolean CombineParentCommit
            {
                get
                {
                    return true;
                }
            }
            public __BizTalk_Orchestration2_1(Microsoft.XLANGs.Core.Service svc) : base(svc, "BizTalk_Orchestration2")
            {
            }
            /// <summary>
            /// Starts and ends in segment 1, so all body work runs in segment1 and none of it in
            /// segment0.
            /// </summary>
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
            /// <summary>
            /// Same handling as the root: on an error, run Finally and return false.
            /// </summary>
            public override System.Boolean OnError()
            {
                Finally();
                return false;
            }
            /// <summary>
            /// Incoming purchase order. It is set in case 3, sent in case 7 and released in case 8.
            /// </summary>
            [Microsoft.XLANGs.Core.UserVariableAttribute("msgInDoc")]
            public BtsTestProj.__messagetype_BtsTestProj_PurchaseOrder __msgInDoc;
            /// <summary>
            /// Correlated reply. It is set in case 10, sent as the Port_1 response in case 14 and
            /// released in case 15.
            /// </summary>
            [Microsoft.XLANGs.Core.UserVariableAttribute("msgResponse")]
            public BtsTestProj.__messagetype_BtsTestProj_PurchaseOrder __msgResponse;
            /// <summary>
            /// Created in case 5 and first carried by the Port_2 send in case 7. Its reference is
            /// cleared in case 10 once the correlated reply has arrived.
            /// </summary>
            [Microsoft.XLANGs.Core.UserVariableAttribute("poCorrelationSet")]
            internal Microsoft.XLANGs.Core.Correlation __poCorrelationSet;
            /// <summary>
            /// Subscription for the Port_3 reply. It is created and added to the correlation set in
            /// case 5, used in case 10, then destroyed and cleared.
            /// </summary>
            internal Microsoft.XLANGs.Core.SubscriptionWrapper __subWrapper1;
        }

        // Root state machine. It switches on the segment's stored progress so that a re-entered
        // call resumes at the right case, and each case falls through to the next with goto. Any
        // progress value outside 0 to 4 skips the switch and reports Completed.
        public Microsoft.XLANGs.Core.StopConditions segment0(Microsoft.XLANGs.Core.StopConditions stopOn)
        {
            Microsoft.XLANGs.Core.Segment segment = this._segments[(System.Int32)0];
            // Slot 0 holds the root context set up in ConstructorHelper; the progress helpers and
            // StartContext work against it.
            Microsoft.XLANGs.Core.Context __context = (Microsoft.XLANGs.Core.Context)this._stateMgrs[(System.Int32)0];
            switch (segment.Progress)
            {
                case 0:
                    // Ports are created with indices 0, 1 and 2 to match _portInfo and
                    // ServicePortsAttribute. Port_1 must exist before the next line, because the
                    // activation subscription wrapper is built from it.
                    this.Port_1 = new BtsTestProj.PortType_3((System.Int32)0, this);
                    this.Port_2 = new BtsTestProj.PortType_5((System.Int32)1, this);
                    this.Port_3 = new BtsTestProj.PortType_6((System.Int32)2, this);
                    __context.PrologueCompleted = true;
                    ((BtsTestProj.BizTalk_Orchestration2.__BizTalk_Orchestration2_root_0)this._stateMgrs[0]).__subWrapper0 = new Microsoft.XLANGs.Core.SubscriptionWrapper(this.ActivationSubGuids[(System.Int32)0], this.Port_1, this);
                    // Progress is moved to 1 only after setup. If the runtime pauses here, the
                    // return value is Paused, and the next call goes to whatever case the stored
                    // progress names.
                    if (!this.PostProgressInc(segment, __context, 1))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    // When the caller only asked to initialize, stop here. Progress is already 1,
                    // so the next call skips port creation and goes straight to case 1.
                    if ((stopOn & Microsoft.XLANGs.Core.StopConditions.Initialized) != 0)
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Initialized;
                    }
                    goto case 1;
                case 1:
                    // A new body context goes into slot 1. segment1 and its casts rely on finding
                    // it there.
                    BtsTestProj.BizTalk_Orchestration2.__BizTalk_Orchestration2_1 __ctxt_0 = new BtsTestProj.BizTalk_Orchestration2.__BizTalk_Orchestration2_1(this);
                    this._stateMgrs[(System.Int32)1] = __ctxt_0;
                    if (!this.PostProgressInc(segment, __context, 2))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 2;
                // Starts the body context under the root. Progress moves to 3 and the root then
                // reports Blocked, because it has nothing more to do until segment1 finishes and
                // calls PredecessorDone on segment 0.
                case 2:
                    ((Microsoft.XLANGs.Core.Context)this._stateMgrs[0]).StartContext(segment, (Microsoft.XLANGs.Core.Context)this._stateMgrs[1]);
                    if (!this.PostProgressInc(segment, __context, 3))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    return Microsoft.XLANGs.Core.StopConditions.Blocked;
                // Resumed here once the body has finished. If cleanup and preparing to commit
                // cannot complete yet, Blocked is returned with progress still 3, so this step is
                // retried on the next call.
                case 3:
                    if (!((Microsoft.XLANGs.Core.Context)this._stateMgrs[0]).CleanupAndPrepareToCommit(segment))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Blocked;
                    }
                    if (!this.PostProgressInc(segment, __context, 4))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 4;
                // Runs Finally on the body context, marks the service done against the root
                // context, then commits the root. The segment leaves the switch and reports
                // Completed.
                case 4:
                    ((Microsoft.XLANGs.Core.Context)this._stateMgrs[1]).Finally();
                    this.ServiceDone(segment, (Microsoft.XLANGs.Core.Context)this._stateMgrs[(System.Int32)0]);
                    ((Microsoft.XLANGs.Core.Context)this._stateMgrs[0]).OnCommit();
                    break;
            }
            return Microsoft.XLANGs.Core.StopConditions.Completed;
        }

        // Body state machine for the receive, send, receive, send sequence. Each case checks or
        // advances progress: PostProgressInc comes after a step's work and PreProgressInc before
        // it, each with the next case number. A Paused, Blocked, breakpoint or stop-on return
        // therefore leaves a stored progress from which the next call can continue. In a debugged
        // instance, every tracking step returns InBreakpoint after progress has moved on, so
        // resuming continues with the following case.
        public Microsoft.XLANGs.Core.StopConditions segment1(Microsoft.XLANGs.Core.StopConditions stopOn)
        {
            Microsoft.XLANGs.Core.Segment segment = this._segments[(System.Int32)1];
            Microsoft.XLANGs.Core.Context __context = (Microsoft.XLANGs.Core.Context)this._stateMgrs[(System.Int32)1];
            // The same slot-1 context as __context, typed as the body class so its message,
            // correlation and subscription fields can be reached.
            BtsTestProj.BizTalk_Orchestration2.__BizTalk_Orchestration2_1 __ctxt_1 = (BtsTestProj.BizTalk_Orchestration2.__BizTalk_Orchestration2_1)this._stateMgrs[1];
            switch (segment.Progress)
            {
                case 0:
                    // No setup is needed before the body starts, so the prologue is marked
                    // complete at once.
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
                    // Tracks the body start at location 0 with the shared Start|Body data.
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
                    // Tracks the start of Receive_1 at location 1.
                    this.Tracker.FireEvent(__eventLocations[1], __eventData[1], this._stateMgrs[1].TrackDataStream);
                    if (this.IsDebugged)
                    {
                        return Microsoft.XLANGs.Core.StopConditions.InBreakpoint;
                    }
                    goto case 3;
                case 3:
                    Microsoft.XLANGs.Core.Envelope __msgEnv;

                    // Asks Port_1 for the activating message through the root's activation
                    // subscription. If none is available, Blocked is returned with progress still
                    // 3, so the receive is tried again on the next call without tracking the start
                    // again.
                    if (!this.Port_1.GetMessageId(((BtsTestProj.BizTalk_Orchestration2.__BizTalk_Orchestration2_root_0)this._stateMgrs[0]).__subWrapper0.getSubscription(this), segment, __context, out __msgEnv))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Blocked;
                    }
                    // If msgInDoc already holds a message, its reference is dropped before the
                    // replacement is created, so a repeated receive leaves no extra reference
                    // behind.
                    if (__ctxt_1.__msgInDoc != null)
                    {
                        __ctxt_1.UnrefMessage(__ctxt_1.__msgInDoc);
                    }
                    __ctxt_1.__msgInDoc = new BtsTestProj.__messagetype_BtsTestProj_PurchaseOrder("msgInDoc", __ctxt_1);
                    __ctxt_1.RefMessage(__ctxt_1.__msgInDoc);
                    // Fills the new msgInDoc from the envelope as the request of operation 0 on
                    // Port_1. The reference taken just before keeps the message alive while the
                    // context holds it.
                    this.Port_1.ReceiveMessage(0, __msgEnv, __ctxt_1.__msgInDoc, null, (Microsoft.XLANGs.Core.Context)this._stateMgrs[1], segment);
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
                    // The end-of-receive event is built here rather than taken from __eventData
                    // because it carries msgInDoc and the port name Port_1.
                    Microsoft.XLANGs.RuntimeTypes.EventData __receiveInDocEvent = new Microsoft.XLANGs.RuntimeTypes.EventData(Microsoft.XLANGs.RuntimeTypes.Operation.End | Microsoft.XLANGs.RuntimeTypes.Operation.Receive);
                    __receiveInDocEvent.Messages.Add(__ctxt_1.__msgInDoc);
                    __receiveInDocEvent.PortName = "Port_1";
                    this.Tracker.FireEvent(__eventLocations[2], __receiveInDocEvent, this._stateMgrs[1].TrackDataStream);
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
                    // Tracks the start of Send_2 at location 3. Before the send, it sets up the
                    // reply path: a subscription on Port_3 and a new poCorrelationSet that holds
                    // that subscription. They are prepared now so that the send in case 7 can
                    // carry the correlation set. Per the designer XML, that send initializes the
                    // set and Receive_2 follows it.
                    this.Tracker.FireEvent(__eventLocations[3], __eventData[2], this._stateMgrs[1].TrackDataStream);
                    __ctxt_1.__subWrapper1 = new Microsoft.XLANGs.Core.SubscriptionWrapper((System.Int32)1, System.Guid.Empty, this.Port_3, (System.Int32)0, (Microsoft.XLANGs.Core.Context)this._stateMgrs[0]);
                    __ctxt_1.__poCorrelationSet = new Microsoft.XLANGs.Core.Correlation(this, 0, 1);
                    __ctxt_1.__poCorrelationSet.AddSubscription(((BtsTestProj.BizTalk_Orchestration2.__BizTalk_Orchestration2_1)this._stateMgrs[1]).__subWrapper1.getSubscription(this), __ctxt_1);
                    if (this.IsDebugged)
                    {
                        return Microsoft.XLANGs.Core.StopConditions.InBreakpoint;
                    }
                    goto case 6;
                case 6:
                    // Brings the body context to a pending-commit point before the outgoing send.
                    // If that cannot happen yet, Blocked is returned with progress still 6.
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
                    // Sends msgInDoc one-way on Port_2, passing poCorrelationSet so the send takes
                    // part in that correlation. Port_2 is closed and set to null straight away;
                    // the null check skips the close if the port is already cleared.
                    this.Port_2.SendMessage(0, __ctxt_1.__msgInDoc, new Microsoft.XLANGs.Core.Correlation[] {__ctxt_1.__poCorrelationSet}, null, __ctxt_1, segment, Microsoft.XLANGs.Core.ActivityFlags.None);
                    if (this.Port_2 != null)
                    {
                        this.Port_2.Close(__ctxt_1, segment);
                        this.Port_2 = null;
                    }
                    // If the caller asked to stop on outgoing requests, return here. Progress is
                    // already 8, so the next call continues with the send-end tracking.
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
                    // Tracks the end of Send_2 with msgInDoc and Port_2 attached, then drops
                    // msgInDoc, since no later step reads it.
                    Microsoft.XLANGs.RuntimeTypes.EventData __sendInDocEvent = new Microsoft.XLANGs.RuntimeTypes.EventData(Microsoft.XLANGs.RuntimeTypes.Operation.End | Microsoft.XLANGs.RuntimeTypes.Operation.Send);
                    __sendInDocEvent.Messages.Add(__ctxt_1.__msgInDoc);
                    __sendInDocEvent.PortName = "Port_2";
                    this.Tracker.FireEvent(__eventLocations[4], __sendInDocEvent, this._stateMgrs[1].TrackDataStream);
                    if (__ctxt_1 != null && __ctxt_1.__msgInDoc != null)
                    {
                        __ctxt_1.UnrefMessage(__ctxt_1.__msgInDoc);
                        __ctxt_1.__msgInDoc = null;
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
                    // Tracks the start of Receive_2 at location 5, reusing the shared
                    // Start|Receive data.
                    this.Tracker.FireEvent(__eventLocations[5], __eventData[1], this._stateMgrs[1].TrackDataStream);
                    if (this.IsDebugged)
                    {
                        return Microsoft.XLANGs.Core.StopConditions.InBreakpoint;
                    }
                    goto case 10;
                case 10:
                    // Waits on Port_3 for a message matching the correlation subscription set up
                    // in case 5. With no matching message yet, Blocked is returned with progress
                    // still 10, so the wait is repeated on the next call.
                    if (!this.Port_3.GetMessageId(__ctxt_1.__subWrapper1.getSubscription(this), segment, __context, out __msgEnv, _locations[0]))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Blocked;
                    }
                    // Once the reply is taken, the reply subscription is destroyed and cleared.
                    // The null check makes a second pass over this code skip the destroy.
                    if (__ctxt_1 != null && __ctxt_1.__subWrapper1 != null)
                    {
                        __ctxt_1.__subWrapper1.Destroy(this, __ctxt_1);
                        __ctxt_1.__subWrapper1 = null;
                    }
                    // Same replace pattern as msgInDoc in case 3: drop any earlier msgResponse
                    // reference, create the message, take a reference, then fill it from the
                    // envelope.
                    if (__ctxt_1.__msgResponse != null)
                    {
                        __ctxt_1.UnrefMessage(__ctxt_1.__msgResponse);
                    }
                    __ctxt_1.__msgResponse = new BtsTestProj.__messagetype_BtsTestProj_PurchaseOrder("msgResponse", __ctxt_1);
                    __ctxt_1.RefMessage(__ctxt_1.__msgResponse);
                    this.Port_3.ReceiveMessage(0, __msgEnv, __ctxt_1.__msgResponse, null, (Microsoft.XLANGs.Core.Context)this._stateMgrs[1], segment);
                    // The correlation set is no longer needed after the matching reply, so its
                    // reference is cleared and Port_3 is closed and set to null.
                    if (__ctxt_1 != null && __ctxt_1.__poCorrelationSet != null)
                    {
                        __ctxt_1.__poCorrelationSet = null;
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
                    // Tracks the end of Receive_2 at location 6, carrying msgResponse and the port
                    // name Port_3.
                    Microsoft.XLANGs.RuntimeTypes.EventData __receiveResponseEvent = new Microsoft.XLANGs.RuntimeTypes.EventData(Microsoft.XLANGs.RuntimeTypes.Operation.End | Microsoft.XLANGs.RuntimeTypes.Operation.Receive);
                    __receiveResponseEvent.Messages.Add(__ctxt_1.__msgResponse);
                    __receiveResponseEvent.PortName = "Port_3";
                    this.Tracker.FireEvent(__eventLocations[6], __receiveResponseEvent, this._stateMgrs[1].TrackDataStream);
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
                    // Tracks the start of Send_1 at location 7.
                    this.Tracker.FireEvent(__eventLocations[7], __eventData[2], this._stateMgrs[1].TrackDataStream);
                    if (this.IsDebugged)
                    {
                        return Microsoft.XLANGs.Core.StopConditions.InBreakpoint;
                    }
                    goto case 13;
                case 13:
                    // A second pending-commit point, this time before the response goes out on
                    // Port_1. If it cannot be reached yet, Blocked is returned with progress still
                    // 13.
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
                    // Sends msgResponse as the response half of operation 0 on Port_1, answering
                    // the request received in case 3. No correlation set is passed, and the
                    // NextActivityPersists flag is set. Port_1 is then closed and set to null,
                    // because the body makes no further use of it.
                    this.Port_1.SendMessage(0, __ctxt_1.__msgResponse, null, null, __ctxt_1, segment, Microsoft.XLANGs.Core.ActivityFlags.NextActivityPersists);
                    if (this.Port_1 != null)
                    {
                        this.Port_1.Close(__ctxt_1, segment);
                        this.Port_1 = null;
                    }
                    // If the caller asked to stop on outgoing responses, return here. Progress is
                    // already 15, so the next call resumes with the send-end tracking.
                    if ((stopOn & Microsoft.XLANGs.Core.StopConditions.OutgoingResp) != 0)
                    {
                        return Microsoft.XLANGs.Core.StopConditions.OutgoingResp;
                    }
                    goto case 15;
                case 15:
                    if (!this.PreProgressInc(segment, __context, 16))
                    {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    // Tracks the end of Send_1 with msgResponse and Port_1, then releases
                    // msgResponse. After this, neither message variable holds a reference.
                    Microsoft.XLANGs.RuntimeTypes.EventData __sendResponseEvent = new Microsoft.XLANGs.RuntimeTypes.EventData(Microsoft.XLANGs.RuntimeTypes.Operation.End | Microsoft.XLANGs.RuntimeTypes.Operation.Send);
                    __sendResponseEvent.Messages.Add(__ctxt_1.__msgResponse);
                    __sendResponseEvent.PortName = "Port_1";
                    this.Tracker.FireEvent(__eventLocations[8], __sendResponseEvent, this._stateMgrs[1].TrackDataStream);
                    if (__ctxt_1 != null && __ctxt_1.__msgResponse != null)
                    {
                        __ctxt_1.UnrefMessage(__ctxt_1.__msgResponse);
                        __ctxt_1.__msgResponse = null;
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
                    // Tracks the end of the body at location 9 with the shared End|Body data.
                    this.Tracker.FireEvent(__eventLocations[9], __eventData[3], this._stateMgrs[1].TrackDataStream);
                    if (this.IsDebugged)
                    {
                        return Microsoft.XLANGs.Core.StopConditions.InBreakpoint;
                    }
                    goto case 17;
                case 17:
                    // Cleans up and prepares the body context to commit. On Blocked, progress
                    // stays 17, so this step is retried.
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
                    // Commits the body context and falls into case 19.
                    __ctxt_1.OnCommit();
                    goto case 19;
                case 19:
                    // Marks segment 1 done and signals segment 0. The root was left Blocked after
                    // starting this context, and it resumes at progress 3 to clean up, commit and
                    // finish the service.
                    segment.SegmentDone();
                    this._segments[(System.Int32)0].PredecessorDone((Microsoft.XLANGs.Core.Service)this);
                    break;
            }
            // Reached after case 19 breaks out, or directly when the stored progress is beyond 19.
            return Microsoft.XLANGs.Core.StopConditions.Completed;
        }
    }
}
