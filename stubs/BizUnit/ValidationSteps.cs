// Stand-in for the BizUnit core validation and context loader sub-steps.
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Schema;

namespace Microsoft.Services.BizTalkApplicationFramework.BizUnit
{
    /// <summary>
    /// Validates XML against XmlSchemaPath and checks each XPathList/XPathValidation query's value.
    /// </summary>
    public class XmlValidationStep : IValidationStep
    {
        public void ExecuteValidation(Stream data, XmlNode validatorConfig, Context context)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            string schemaPath = context.ReadConfigAsString(validatorConfig, "XmlSchemaPath", null);
            if (schemaPath != null)
            {
                settings.ValidationType = ValidationType.Schema;
                settings.Schemas.Add(context.ReadConfigAsString(validatorConfig, "XmlSchemaNameSpace"), schemaPath.Replace('\\', '/'));
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(XmlReader.Create(data, settings));
            foreach (XmlNode check in validatorConfig.SelectNodes("XPathList/XPathValidation"))
            {
                string query = check.Attributes["query"].Value;
                XmlNode found = doc.SelectSingleNode(query);
                string expected = context.ReadValue(check);
                if (found == null || found.InnerText != expected)
                {
                    throw new ApplicationException(string.Format("XPath {0}: expected '{1}', found '{2}'", query, expected, found == null ? "no node" : found.InnerText));
                }
            }
        }
    }

    /// <summary>
    /// Compares the data byte for byte with the file at ComparisonDataPath.
    /// </summary>
    public class BinaryValidationStep : IValidationStep
    {
        public void ExecuteValidation(Stream data, XmlNode validatorConfig, Context context)
        {
            byte[] expected = File.ReadAllBytes(context.ReadConfigAsString(validatorConfig, "ComparisonDataPath"));
            byte[] actual = new BinaryReader(data).ReadBytes((int)data.Length);
            if (Convert.ToBase64String(expected) != Convert.ToBase64String(actual))
            {
                throw new ApplicationException(string.Format("Binary data differs: expected {0} bytes, found {1}", expected.Length, actual.Length));
            }
        }
    }

    /// <summary>
    /// Checks that the text matches every ValidationRegEx.
    /// </summary>
    public class RegExValidationStep : IValidationStep
    {
        public void ExecuteValidation(Stream data, XmlNode validatorConfig, Context context)
        {
            string text = new StreamReader(data).ReadToEnd();
            foreach (XmlNode regex in validatorConfig.SelectNodes("ValidationRegEx"))
            {
                string pattern = context.ReadValue(regex);
                if (!Regex.IsMatch(text, pattern))
                {
                    throw new ApplicationException(string.Format("Regular expression '{0}' does not match: {1}", pattern, text));
                }
            }
        }
    }

    /// <summary>
    /// Loads the value of each XPath query into the context under its contextKey.
    /// </summary>
    public class XmlContextLoader : IContextLoaderStep
    {
        public void ExecuteContextLoader(Stream data, XmlNode contextConfig, Context context)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(data);
            foreach (XmlNode xpath in contextConfig.SelectNodes("XPath"))
            {
                XmlNode found = doc.SelectSingleNode(xpath.InnerText);
                if (found == null)
                {
                    throw new ApplicationException("No node for context XPath " + xpath.InnerText);
                }
                context.Add(xpath.Attributes["contextKey"].Value, found.InnerText);
            }
        }
    }

    /// <summary>
    /// Cuts Length characters out of the text after SearchString into the context under ContextKey.
    /// </summary>
    public class TextContextLoader : IContextLoaderStep
    {
        public void ExecuteContextLoader(Stream data, XmlNode contextConfig, Context context)
        {
            string text = new StreamReader(data, Encoding.UTF8).ReadToEnd();
            string search = context.ReadConfigAsString(contextConfig, "SearchString");
            int start = text.IndexOf(search);
            int length = context.ReadConfigAsInt32(contextConfig, "Length", 0);
            if (start < 0 || start + search.Length + length > text.Length)
            {
                throw new ApplicationException(string.Format("'{0}' followed by {1} characters is not in the text", search, length));
            }
            context.Add(context.ReadConfigAsString(contextConfig, "ContextKey"), text.Substring(start + search.Length, length));
        }
    }
}
