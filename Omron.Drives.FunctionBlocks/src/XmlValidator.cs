using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using Omron.Common.CXDrive.Resources;

namespace Omron.Drives.FunctionBlocks
{
    /// <summary>
    /// Class to verify that a xml is valid against a schema (XSD)
    /// </summary>
    class XmlValidator
    {
        /// <summary>
        /// XML schema validation.
        /// </summary>
        private string xsdFile;

        /// <summary>
        /// Validation Result.
        /// </summary>
        private Boolean result;

        /// <summary>
        /// Holds the messages of the most recent Validate call only, because each call clears it
        /// first.
        /// </summary>
        private List<string> errors;

        /// <summary>
        /// Create a new instance of the <see cref="T:XMLValidator"/>
        /// </summary>
        /// <param name="schema">The XML schema (xsd file) to use.</param>
        public XmlValidator(string schema)
        {
            result = true;
            errors = new List<string>();

            xsdFile = schema;
        }

        /// <summary>
        /// Returns the live list, so later Validate calls clear and refill what a caller already
        /// holds.
        /// </summary>
        public List<string> Errors { get { return errors; } }

        /// <summary>
        /// Validate the XML provided to class.
        /// </summary>
        /// <returns>Wether the XML passed validation.</returns>
        public Boolean Validate(XmlElement xml)
        {
            // Cleared here too because the null check returns before the string overload runs.
            errors.Clear();
            if (xml == null)
            {
                errors.Add(StringResources.FunctionBlocks_XMLFileEmptyFile);
                return false;
            }
            // The string overload resets result, so an earlier failure does not carry over.
            return Validate(xml.OuterXml);
        }

        /// <summary>
        /// Validate the XML provided to class.
        /// </summary>
        /// <returns>Wether the XML passed validation.</returns>
        public Boolean Validate(String xml)
        {
            // Setup default
            result = true;
            errors.Clear();
 
            // Check that XML is not empty
            if (string.IsNullOrEmpty(xml))
            {
                errors.Add(StringResources.FunctionBlocks_XMLFileEmptyFile);
                return false;
            }

            StringReader strReader = null;
            try
            {
                XmlSchemaSet schemaSet = new XmlSchemaSet();
                // Schema validation using the referenced URI property in the XSD instance itself
                schemaSet.Add(null, xsdFile);
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.ValidationType = ValidationType.Schema;
                settings.ConformanceLevel = ConformanceLevel.Document;
                // Warnings are reported but ValidationCallback drops them, so only errors fail
                // validation.
                settings.ValidationFlags = XmlSchemaValidationFlags.ReportValidationWarnings;
                settings.Schemas = schemaSet;
                // Schema errors arrive here and are gathered without stopping the read, so one
                // pass collects several errors.
                settings.ValidationEventHandler += new ValidationEventHandler(ValidationCallback);

                strReader = new StringReader(xml);
                // Create the XML fragment to be parsed.
                XmlReader reader = XmlReader.Create(strReader, settings);
                // Parse the file.
                while (reader.Read()) ;
                // If Read throws on malformed XML, this Close is skipped; only the StringReader is
                // closed in finally.
                reader.Close();
            }
            catch (Exception ex)
            {
                // Load and parse failures, including an unreadable xsdFile, end up in the same
                // list as schema errors.
                errors.Add(ex.Message);
                result = false;
            }
            finally
            {
                if (strReader != null)
                    strReader.Close();
            }

            return result;
        }

        // XML validation error handle.
        private void ValidationCallback(object sender, ValidationEventArgs args)
        {
            // Warnings are ignored, so they never appear in Errors nor change result.
            if (args.Severity == XmlSeverityType.Warning)
                return;

            errors.Add(args.Message);
            result = false;
        }
    }
}
