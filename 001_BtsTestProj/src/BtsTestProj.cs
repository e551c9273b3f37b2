/*
 * Declares the message, property, correlation and port types that an XLANG orchestration in this
 * assembly uses to exchange purchase orders and acknowledgements through the BizTalk engine. Seven
 * port type classes each describe a single operation named "Operation_1". Each exposes that
 * operation through a static OperationInfo, publishes it in an OperationsInformation table, and
 * can clone itself through a copy constructor. Six of the port types are one-way and carry either
 * a purchase order or an acknowledgement, while PortType_3 is request-response with a purchase
 * order in both directions. Two correlation types both key on the PONumber property, and the two
 * message classes only pass a name and context to BTXMessage.
 */
namespace BtsTestProj {
    using System;
    using System.Collections;
    using System.Web.Services;
    using System.ComponentModel;
    using Microsoft.BizTalk.XLANGs.BTXEngine;
    using Microsoft.BizTalk.Component;
    using Microsoft.BizTalk.Component.Interop;
    using Microsoft.BizTalk.Message.Interop;
    using Microsoft.XLANGs.Core;
    using Microsoft.XLANGs.BaseTypes;
    
    
    /// <summary>
    /// One-way port type that carries a single purchase order message; the attribute's type list
    /// has one entry because there is no response message.
    /// </summary>
    [PortTypeOperationAttribute("Operation_1",new System.Type[] {typeof(__messagetype_BtsTestProj_PurchaseOrder)},new System.String[] {})]
    [PortTypeAttribute(Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal, "")]
    [Serializable()]
    internal sealed class PortType_1 : BTXPortBase {
        
        // Constructor used when a port of this type is bound; portInfo and the service proxy are
        // handed unchanged to BTXPortBase.
        public PortType_1(int portInfo, IServiceProxy s) : 
                base(portInfo, s) {
        }
        
        // Copy constructor that Clone relies on; what gets copied is decided by BTXPortBase.
        public PortType_1(PortType_1 p) : 
                base(p) {
        }
        
        // Builds a new Hashtable on every read, keyed by operation name, so a caller that adds or
        // removes keys changes only its own table; the OperationInfo value stored in it is the
        // shared static field.
        public static System.Collections.Hashtable OperationsInformation {
            get {
                System.Collections.Hashtable ht = new System.Collections.Hashtable();
                ht["Operation_1"] = PortType_1.Operation_1;
                return ht;
            }
        }
        
        // Matches the eInternal access given in the PortTypeAttribute above.
        public static readonly Microsoft.XLANGs.BaseTypes.EXLangSAccess __access = Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal;
        
        // Describes the operation as its name, the OneWay flow, the owning port type, the purchase
        // order as the request message and null as the response, since a one-way operation has
        // none; the two empty arrays list no further types or names. The field is static but not
        // readonly, so a reassignment would be seen by every later read of OperationsInformation.
        public static Microsoft.XLANGs.Core.OperationInfo Operation_1 = new OperationInfo("Operation_1", System.Web.Services.Description.OperationFlow.OneWay, typeof(global::BtsTestProj.PortType_1), typeof(__messagetype_BtsTestProj_PurchaseOrder), null, new System.Type[] {}, new System.String[] {});
        
        // Returns a fresh PortType_1 built by the copy constructor, typed as PortBase as the
        // override requires.
        public override PortBase Clone() {
            PortType_1 p = new PortType_1(this);
            return p;
        }
    }
    
    /// <summary>
    /// Same one-way shape as PortType_1, but its single message is the acknowledgement type rather
    /// than a purchase order.
    /// </summary>
    [PortTypeOperationAttribute("Operation_1",new System.Type[] {typeof(__messagetype_TestFrameworkDemo_PO_Ack)},new System.String[] {})]
    [PortTypeAttribute(Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal, "")]
    [Serializable()]
    internal sealed class PortType_2 : BTXPortBase {
        
        public PortType_2(int portInfo, IServiceProxy s) : 
                base(portInfo, s) {
        }
        
        public PortType_2(PortType_2 p) : 
                base(p) {
        }
        
        public static System.Collections.Hashtable OperationsInformation {
            get {
                System.Collections.Hashtable ht = new System.Collections.Hashtable();
                ht["Operation_1"] = PortType_2.Operation_1;
                return ht;
            }
        }
        
        public static readonly Microsoft.XLANGs.BaseTypes.EXLangSAccess __access = Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal;
        
        // The acknowledgement type fills the request slot and the response slot is null, matching
        // the OneWay flow.
        public static Microsoft.XLANGs.Core.OperationInfo Operation_1 = new OperationInfo("Operation_1", System.Web.Services.Description.OperationFlow.OneWay, typeof(global::BtsTestProj.PortType_2), typeof(__messagetype_TestFrameworkDemo_PO_Ack), null, new System.Type[] {}, new System.String[] {});
        
        public override PortBase Clone() {
            PortType_2 p = new PortType_2(this);
            return p;
        }
    }
    
    /// <summary>
    /// Declares the same operation and message as PortType_1 but is a distinct .NET type from it.
    /// </summary>
    [PortTypeOperationAttribute("Operation_1",new System.Type[] {typeof(__messagetype_BtsTestProj_PurchaseOrder)},new System.String[] {})]
    [PortTypeAttribute(Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal, "")]
    [Serializable()]
    internal sealed class PortType_4 : BTXPortBase {
        
        public PortType_4(int portInfo, IServiceProxy s) : 
                base(portInfo, s) {
        }
        
        public PortType_4(PortType_4 p) : 
                base(p) {
        }
        
        public static System.Collections.Hashtable OperationsInformation {
            get {
                System.Collections.Hashtable ht = new System.Collections.Hashtable();
                ht["Operation_1"] = PortType_4.Operation_1;
                return ht;
            }
        }
        
        public static readonly Microsoft.XLANGs.BaseTypes.EXLangSAccess __access = Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal;
        
        public static Microsoft.XLANGs.Core.OperationInfo Operation_1 = new OperationInfo("Operation_1", System.Web.Services.Description.OperationFlow.OneWay, typeof(global::BtsTestProj.PortType_4), typeof(__messagetype_BtsTestProj_PurchaseOrder), null, new System.Type[] {}, new System.String[] {});
        
        public override PortBase Clone() {
            PortType_4 p = new PortType_4(this);
            return p;
        }
    }
    
    /// <summary>
    /// Another one-way acknowledgement port type with the same operation and message as PortType_2,
    /// declared as its own type.
    /// </summary>
    [PortTypeOperationAttribute("Operation_1",new System.Type[] {typeof(__messagetype_TestFrameworkDemo_PO_Ack)},new System.String[] {})]
    [PortTypeAttribute(Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal, "")]
    [Serializable()]
    internal sealed class PortType_7 : BTXPortBase {
        
        public PortType_7(int portInfo, IServiceProxy s) : 
                base(portInfo, s) {
        }
        
        public PortType_7(PortType_7 p) : 
                base(p) {
        }
        
        public static System.Collections.Hashtable OperationsInformation {
            get {
                System.Collections.Hashtable ht = new System.Collections.Hashtable();
                ht["Operation_1"] = PortType_7.Operation_1;
                return ht;
            }
        }
        
        public static readonly Microsoft.XLANGs.BaseTypes.EXLangSAccess __access = Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal;
        
        public static Microsoft.XLANGs.Core.OperationInfo Operation_1 = new OperationInfo("Operation_1", System.Web.Services.Description.OperationFlow.OneWay, typeof(global::BtsTestProj.PortType_7), typeof(__messagetype_TestFrameworkDemo_PO_Ack), null, new System.Type[] {}, new System.String[] {});
        
        public override PortBase Clone() {
            PortType_7 p = new PortType_7(this);
            return p;
        }
    }
    
    /// <summary>
    /// Correlation type whose only correlated property is BtsTestProj.PONumber; the name in the
    /// attribute and the instance in _properties refer to the same property and must stay in step.
    /// </summary>
    [CorrelationTypeAttribute(Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal, new System.String[] {
                "BtsTestProj.PONumber"})]
    internal sealed class ctMyCorType : CorrelationType {
        
        public static readonly Microsoft.XLANGs.BaseTypes.EXLangSAccess __access = Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal;
        
        // One PONumber instance shared by every ctMyCorType object and by the static
        // PropertiesList.
        private static Microsoft.XLANGs.BaseTypes.PropertyBase[] _properties = new Microsoft.XLANGs.BaseTypes.PropertyBase[] {
                new BtsTestProj.PONumber()};
        
        // Returns the shared static array itself, not a copy, so a caller that writes into it
        // changes what Properties and PropertiesList return for all instances.
        public override Microsoft.XLANGs.BaseTypes.PropertyBase[] Properties {
            get {
                return ctMyCorType._properties;
            }
        }
        
        // Static access to the same array as Properties, usable without an instance.
        public static Microsoft.XLANGs.BaseTypes.PropertyBase[] PropertiesList {
            get {
                return ctMyCorType._properties;
            }
        }
    }
    
    /// <summary>
    /// Request-response port type: the attribute lists the purchase order twice, once for the
    /// request and once for the response.
    /// </summary>
    [PortTypeOperationAttribute("Operation_1",new System.Type[] {typeof(__messagetype_BtsTestProj_PurchaseOrder),typeof(__messagetype_BtsTestProj_PurchaseOrder)},new System.String[] {})]
    [PortTypeAttribute(Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal, "")]
    [Serializable()]
    internal sealed class PortType_3 : BTXPortBase {
        
        public PortType_3(int portInfo, IServiceProxy s) : 
                base(portInfo, s) {
        }
        
        public PortType_3(PortType_3 p) : 
                base(p) {
        }
        
        public static System.Collections.Hashtable OperationsInformation {
            get {
                System.Collections.Hashtable ht = new System.Collections.Hashtable();
                ht["Operation_1"] = PortType_3.Operation_1;
                return ht;
            }
        }
        
        public static readonly Microsoft.XLANGs.BaseTypes.EXLangSAccess __access = Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal;
        
        // RequestResponse flow with the purchase order type as both request and response message,
        // so unlike the other port types the response argument is not null.
        public static Microsoft.XLANGs.Core.OperationInfo Operation_1 = new OperationInfo("Operation_1", System.Web.Services.Description.OperationFlow.RequestResponse, typeof(global::BtsTestProj.PortType_3), typeof(__messagetype_BtsTestProj_PurchaseOrder), typeof(__messagetype_BtsTestProj_PurchaseOrder), new System.Type[] {}, new System.String[] {});
        
        public override PortBase Clone() {
            PortType_3 p = new PortType_3(this);
            return p;
        }
    }
    
    /// <summary>
    /// One-way purchase order port type with the same operation shape as PortType_1 and PortType_4.
    /// </summary>
    [PortTypeOperationAttribute("Operation_1",new System.Type[] {typeof(__messagetype_BtsTestProj_PurchaseOrder)},new System.String[] {})]
    [PortTypeAttribute(Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal, "")]
    [Serializable()]
    internal sealed class PortType_5 : BTXPortBase {
        
        public PortType_5(int portInfo, IServiceProxy s) : 
                base(portInfo, s) {
        }
        
        public PortType_5(PortType_5 p) : 
                base(p) {
        }
        
        public static System.Collections.Hashtable OperationsInformation {
            get {
                System.Collections.Hashtable ht = new System.Collections.Hashtable();
                ht["Operation_1"] = PortType_5.Operation_1;
                return ht;
            }
        }
        
        public static readonly Microsoft.XLANGs.BaseTypes.EXLangSAccess __access = Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal;
        
        public static Microsoft.XLANGs.Core.OperationInfo Operation_1 = new OperationInfo("Operation_1", System.Web.Services.Description.OperationFlow.OneWay, typeof(global::BtsTestProj.PortType_5), typeof(__messagetype_BtsTestProj_PurchaseOrder), null, new System.Type[] {}, new System.String[] {});
        
        public override PortBase Clone() {
            PortType_5 p = new PortType_5(this);
            return p;
        }
    }
    
    /// <summary>
    /// Also one-way with a single purchase order message, the same shape as PortType_5.
    /// </summary>
    [PortTypeOperationAttribute("Operation_1",new System.Type[] {typeof(__messagetype_BtsTestProj_PurchaseOrder)},new System.String[] {})]
    [PortTypeAttribute(Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal, "")]
    [Serializable()]
    internal sealed class PortType_6 : BTXPortBase {
        
        public PortType_6(int portInfo, IServiceProxy s) : 
                base(portInfo, s) {
        }
        
        public PortType_6(PortType_6 p) : 
                base(p) {
        }
        
        public static System.Collections.Hashtable OperationsInformation {
            get {
                System.Collections.Hashtable ht = new System.Collections.Hashtable();
                ht["Operation_1"] = PortType_6.Operation_1;
                return ht;
            }
        }
        
        public static readonly Microsoft.XLANGs.BaseTypes.EXLangSAccess __access = Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal;
        
        public static Microsoft.XLANGs.Core.OperationInfo Operation_1 = new OperationInfo("Operation_1", System.Web.Services.Description.OperationFlow.OneWay, typeof(global::BtsTestProj.PortType_6), typeof(__messagetype_BtsTestProj_PurchaseOrder), null, new System.Type[] {}, new System.String[] {});
        
        public override PortBase Clone() {
            PortType_6 p = new PortType_6(this);
            return p;
        }
    }
    
    /// <summary>
    /// Keys on the same PONumber property as ctMyCorType, with its own static property array.
    /// </summary>
    [CorrelationTypeAttribute(Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal, new System.String[] {
                "BtsTestProj.PONumber"})]
    internal sealed class poCorrelationType : CorrelationType {
        
        public static readonly Microsoft.XLANGs.BaseTypes.EXLangSAccess __access = Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal;
        
        // A separate array from ctMyCorType's, so writes into one correlation type's list do not
        // show up in the other's.
        private static Microsoft.XLANGs.BaseTypes.PropertyBase[] _properties = new Microsoft.XLANGs.BaseTypes.PropertyBase[] {
                new BtsTestProj.PONumber()};
        
        public override Microsoft.XLANGs.BaseTypes.PropertyBase[] Properties {
            get {
                return poCorrelationType._properties;
            }
        }
        
        public static Microsoft.XLANGs.BaseTypes.PropertyBase[] PropertiesList {
            get {
                return poCorrelationType._properties;
            }
        }
    }
    
    /// <summary>
    /// Property type that holds no value itself, only the qualified name that identifies it.
    /// </summary>
    [System.SerializableAttribute()]
    public sealed class PONumber : Microsoft.XLANGs.BaseTypes.PropertyBase {
        
        [System.NonSerializedAttribute()]
        private static System.Xml.XmlQualifiedName _QName = new System.Xml.XmlQualifiedName(@"PONumber", @"https://BtsTestProj.PropertySchema");
        
        /// <summary>
        /// Returns the one static name, so every PONumber instance reports the same identity.
        /// </summary>
        public override System.Xml.XmlQualifiedName Name {
            get {
                return _QName;
            }
        }
    }
    
    /// <summary>
    /// Purchase order message type; it adds nothing to BTXMessage and is the declared message of
    /// the purchase order port operations.
    /// </summary>
    [System.SerializableAttribute()]
    public sealed class __messagetype_BtsTestProj_PurchaseOrder : Microsoft.BizTalk.XLANGs.BTXEngine.BTXMessage {
        
        public __messagetype_BtsTestProj_PurchaseOrder(string msgName, Microsoft.XLANGs.Core.Context ctx) : 
                base(msgName, ctx) {
        }
    }
    
    /// <summary>
    /// Acknowledgement message type used by PortType_2 and PortType_7.
    /// </summary>
    [System.SerializableAttribute()]
    public sealed class __messagetype_TestFrameworkDemo_PO_Ack : Microsoft.BizTalk.XLANGs.BTXEngine.BTXMessage {
        
        /// <summary>
        /// Like the purchase order type, it only forwards the message name and context to
        /// BTXMessage.
        /// </summary>
        public __messagetype_TestFrameworkDemo_PO_Ack(string msgName, Microsoft.XLANGs.Core.Context ctx) : 
                base(msgName, ctx) {
        }
    }
}
