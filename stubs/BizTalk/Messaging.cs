// Stand-in for BizTalk Server's messaging: the message interface and the XML receive pipeline, which parses a
// document and promotes the properties that its schema's b:property annotations name.
using System.Collections;
using System.IO;
using System.Reflection;
using System.Xml;
using Microsoft.BizTalk.Component.Interop;
using Microsoft.BizTalk.Message.Interop;

namespace Microsoft.BizTalk.Message.Interop
{
    public interface IBaseMessage
    {
        XmlDocument Body { get; }
        IDictionary Promoted { get; }
    }
}

namespace Microsoft.BizTalk.Component.Interop
{
    public interface IDisassemblerComponent
    {
        /// <summary>
        /// Disassemble here takes a raw stream and returns one message, while the BizTalk interface
        /// takes a pipeline context and a message and hands out results through GetNext.
        /// </summary>
        IBaseMessage Disassemble(Stream data);
    }
}

namespace Microsoft.BizTalk.Component
{
    /// <summary>
    /// The XML disassembler: finds the schema of the document among the .xsd resources of the deployed
    /// assembly and promotes the properties its b:property elements name.
    /// </summary>
    public class XmlDasmComp : IDisassemblerComponent
    {
        private const string BizTalkNamespace = "http://schemas.microsoft.com/BizTalk/2003";
        private readonly ArrayList _schemas = new ArrayList();

        public XmlDasmComp(Assembly schemaAssembly)
        {
            foreach (string resource in schemaAssembly.GetManifestResourceNames())
            {
                if (resource.EndsWith(".xsd"))
                {
                    XmlDocument schema = new XmlDocument();
                    schema.Load(schemaAssembly.GetManifestResourceStream(resource));
                    _schemas.Add(schema);
                }
            }
        }

        public IBaseMessage Disassemble(Stream data)
        {
            Message message = new Message();
            message.Body.Load(data);
            XmlElement root = message.Body.DocumentElement;
            foreach (XmlDocument schema in _schemas)
            {
                XmlNamespaceManager ns = new XmlNamespaceManager(schema.NameTable);
                ns.AddNamespace("xs", "http://www.w3.org/2001/XMLSchema");
                ns.AddNamespace("b", BizTalkNamespace);
                XmlElement element = (XmlElement)schema.SelectSingleNode("/xs:schema/xs:element[@name='" + root.LocalName + "']", ns);
                // A document that matches no schema passes through with nothing promoted, whereas
                // the real XML disassembler fails on it unless unrecognized messages are allowed.
                if (element == null || schema.DocumentElement.GetAttribute("targetNamespace") != root.NamespaceURI)
                {
                    continue;
                }
                foreach (XmlElement property in element.SelectNodes(".//b:property", ns))
                {
                    string[] name = property.GetAttribute("name").Split(':');
                    XmlNode value = message.Body.SelectSingleNode(property.GetAttribute("xpath"));
                    if (value != null)
                    {
                        message.Promoted[new XmlQualifiedName(name[1], property.GetNamespaceOfPrefix(name[0])).ToString()] = value.InnerText;
                    }
                }
            }
            return message;
        }

        private class Message : IBaseMessage
        {
            private readonly XmlDocument _body = new XmlDocument();
            private readonly Hashtable _promoted = new Hashtable();

            public XmlDocument Body
            {
                get { return _body; }
            }

            public IDictionary Promoted
            {
                get { return _promoted; }
            }
        }
    }
}
