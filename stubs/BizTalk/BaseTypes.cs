// Stand-in for BizTalk Server's orchestration base types (Microsoft.XLANGs.BaseTypes): the attributes the
// compiled orchestrations carry, their enums, and the base of message context properties.
using System;
using System.Xml;

namespace Microsoft.XLANGs.BaseTypes
{
    public enum EXLangSAccess { eInternal }

    [Flags]
    public enum EXLangSParameter { eImplements = 1, eUses = 2, eLogicalBinding = 4 }

    public enum EXLangSServiceInfo { eNone }

    public enum EXLangSCallCompensationInfo { eNone }

    public enum Polarity { implements, uses }

    /// <summary>
    /// A message context property, known by its qualified name.
    /// </summary>
    [Serializable]
    public abstract class PropertyBase
    {
        public abstract XmlQualifiedName Name { get; }
    }

    public class PortTypeOperationAttribute : Attribute
    {
        public PortTypeOperationAttribute(string name, Type[] messageTypes, string[] faultNames) { }
    }

    public class PortTypeAttribute : Attribute
    {
        public PortTypeAttribute(EXLangSAccess access, string name) { }
    }

    public class CorrelationTypeAttribute : Attribute
    {
        public CorrelationTypeAttribute(EXLangSAccess access, string[] propertyNames) { }
    }

    public class BPELExportableAttribute : Attribute
    {
        public BPELExportableAttribute(bool exportable) { }
    }

    public class ServicePortsAttribute : Attribute
    {
        public ServicePortsAttribute(EXLangSParameter[] flags, Type[] portTypes, string[] names, Type[] bindings) { }
    }

    public class ServiceAttribute : Attribute
    {
        public ServiceAttribute(EXLangSAccess access, EXLangSServiceInfo info) { }
    }

    public class ServiceCallTreeAttribute : Attribute
    {
        public ServiceCallTreeAttribute(Type[] invoked, Type[] called, Type[] execed) { }
    }

    public class CallCompensationAttribute : Attribute
    {
        public CallCompensationAttribute(EXLangSCallCompensationInfo info, string[] called, string[] compensated) { }
    }

    public class PortAttribute : Attribute
    {
        public PortAttribute(EXLangSParameter flags) { }
    }

    public class LogicalBindingAttribute : Attribute
    {
    }

    /// <summary>
    /// Names the port whose messages activate the orchestration.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class StaticSubscriptionAttribute : Attribute
    {
        public readonly string PortName;

        public StaticSubscriptionAttribute(int index, string portName, string operationName, int a, int b, bool activate)
        {
            PortName = portName;
        }
    }
}

namespace Microsoft.XLANGs.RuntimeTypes
{
    using System.Collections;

    [Flags]
    public enum Operation { Start = 1, End = 2, Body = 4, Receive = 8, Send = 16 }

    /// <summary>
    /// A shape's start or end, as tracking events name it.
    /// </summary>
    public class Location
    {
        public Location(int index, string shapeId, int scope, bool isStart) { }
    }

    public class EventData
    {
        public readonly Operation Operation;
        public readonly IList Messages = new ArrayList();
        public string PortName;

        public EventData(Operation operation)
        {
            Operation = operation;
        }
    }
}
