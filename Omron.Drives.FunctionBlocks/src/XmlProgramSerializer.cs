/*
 * Converts a drive program between the manager's in-memory state and an XML document, and reads
 * summary facts from such XML without loading it into the manager. Serialize writes a Program root
 * holding a Header and a Module. The Header carries the version, creation time, DES-encrypted
 * password and ID, product, model, firmware and program number. The Module carries the compiled
 * flag, Base64 bytecode, parameters and raw editor XML. Deserialize parses the text, checks it
 * against an XSD next to the application, and validates the header and encrypted ID. It then loads
 * bytecode, parameters and editor data into the manager and raises the manager's deserialize
 * event. IsSerializedProgramEmpty and DeserializeModuleInfoFromXml inspect editor markup with
 * namespace-free XPath after removing the namespace URI text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Reflection;
using System.Globalization;
using Omron.Common.DataModel;
using Omron.Common.CXDrive.Resources;
using Omron.Drives.Devices;
using Omron.Drives.Catalog.BusinessObjects;
using Omron.Common.CXDrive.Resources.Extensions;
using System.Xml.XPath;

namespace Omron.Drives.FunctionBlocks
{
    /// <summary>
    /// Apart from the DES key material, all state read or written lives in the CAFunctionManager
    /// given to the constructor, so each instance works on that one manager.
    /// </summary>
    public class XmlProgramSerializer
    {
        const string XmlVersion_1_0 = "1.0";             //First Version
        const string XmlVersion_2_0 = "2.0";             //Compiled version of the program IT4
        const string XmlVersion_2_1 = "2.1";             //Compiled version of the program IT5
        const string XmlVersion_3_0 = "3.0";             //Added Password protection and ID fields
        const string XmlVersion_4_0 = "4.0";             //Added ProgramNumber field
        const string XmlVersion_5_0 = "5.0";			  //FB 2.0
        const string XmlVersion_5_1 = "5.1";             // Ver2.4.1 Add a checksum
        /// <summary>
        /// SaveXml writes this into Header Version, while SaveSecurityData embeds XmlVersion_5_0
        /// directly into the ID. LoadSecurityData compares the ID's first field with the header
        /// Version, so both must name the same version for a saved file to reload.
        /// </summary>
        const string CurrentXmlVersion = XmlVersion_5_0; //Used in files saved by Drive Programming tool

        /// <summary>
        /// Source and target of all program data: device firmware details, password manager,
        /// bytecode, parameters and editor markup.
        /// </summary>
        private CAFunctionManager manager;

        /// <summary>
        /// Encript and Decrypt both use this key and iv64. Changing either makes the Password and
        /// ID attributes of existing files undecryptable.
        /// </summary>
        private byte[] key64 = new byte[] { 0x01, 0x23, 0x45, 0x67, 0x89, 0xAB, 0xCD, 0xEF };
        private byte[] iv64 = new byte[] { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };

        public XmlProgramSerializer(CAFunctionManager functionManager)
        {
            manager = functionManager;
        }

        /// <summary>
        /// Using only the Serialized program data just determine if program is empty (no function blocks)
        /// </summary>
        public static bool IsSerializedProgramEmpty(string xmlProgramData)
        {
            // Null or empty input counts as an empty program without any parsing.
            if (String.IsNullOrEmpty(xmlProgramData))
            {
                return true;
            }

            string prefixNamespace = "http://www.omron.com/CXDrive/DriveProgramFormat.xsd";
            if (xmlProgramData.Contains(prefixNamespace))
            {
                // Once the URI text is removed, elements are no longer in that namespace, so the
                // unprefixed XPath queries below can match them.
                xmlProgramData = xmlProgramData.Remove(xmlProgramData.IndexOf(prefixNamespace, StringComparison.OrdinalIgnoreCase), prefixNamespace.Length);
            }

            // Trims the input and drops CR and LF before parsing. Newlines inside text values are
            // removed as well, not only those between elements.
            StringReader stringReader = new StringReader(xmlProgramData.Trim().Replace("\r", String.Empty).Replace("\n", String.Empty));
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreComments = true;
            settings.IgnoreWhitespace = true;
            settings.DtdProcessing = DtdProcessing.Prohibit;//Added the following three lines for secure coding
            settings.MaxCharactersFromEntities = 1024;
            settings.XmlResolver = null;
            // Unlike Deserialize, parse errors here are not wrapped and reach the caller as thrown
            // by the reader.
            XmlReader reader = XmlReader.Create(stringReader, settings);

            XPathDocument doc;
            XPathNavigator xPathNavigator;
            XPathNodeIterator iterator;
            bool textEditorIsEmpty = true;
            //Validate for TextEditor
            doc = new XPathDocument(reader);
            //create a navigator on the XPathDocument
            xPathNavigator = doc.CreateNavigator();
            // Counts IsEmpty nodes under any TextEditor. The loop stops at the second node, so
            // nodesReaded ends at 0, 1 or 2. A value that is not a boolean leaves the editor
            // treated as empty.
            iterator = xPathNavigator.Select("//TextEditor/IsEmpty");
            int nodesReaded = 0;
            while (iterator.MoveNext())
            {
                nodesReaded++;
                if (nodesReaded > 1)
                {
                    break;
                }
                bool isEmpty;
                if (Boolean.TryParse(iterator.Current.Value, out isEmpty) && !isEmpty)
                {
                    textEditorIsEmpty = false;
                    break;
                }
            }//while read

            // Same scan for flowchart diagrams, counted separately in nodesFGReaded.
            iterator = xPathNavigator.Select("//FlowchartEditor/FlowchartXmlDiagram/IsEmpty");
            bool flowchartEditorIsEmpty = true;
            int nodesFGReaded = 0;
            while (iterator.MoveNext())
            {
                nodesFGReaded++;
                if (nodesFGReaded  > 1)
                {
                    break;
                }
                bool isEmpty;
                if (Boolean.TryParse(iterator.Current.Value, out isEmpty) && !isEmpty)
                {
                    flowchartEditorIsEmpty = false;
                    break;
                }
            }//while read

            // Empty only when no IsEmpty value parsed as false and at most one IsEmpty node exists
            // across both editor kinds. For example, one TextEditor with IsEmpty "true" and no
            // flowchart gives 0+1 < 2, so the result is true. Two TextEditors both "true" give 2,
            // so the result is false.
            return (flowchartEditorIsEmpty && textEditorIsEmpty && (nodesFGReaded+nodesReaded < 2));
        }

        /// <summary>
        /// Read the module information from a xml.
        /// </summary>
        /// <param name="xmlModuleData">Xml representation of the module.</param>
        /// <returns>ICAModule object having the module data.</returns>
        public ICAModule DeserializeModuleInfoFromXml(string xmlModuleData)
        {
            if (String.IsNullOrEmpty(xmlModuleData))
            {
                // Null or empty input yields no module rather than an exception.
                return null;
            }

            string prefixNamespace = "http://www.omron.com/CXDrive/DriveProgramFormat.xsd";
            if (xmlModuleData.Contains(prefixNamespace))
            {
                xmlModuleData = xmlModuleData.Remove(xmlModuleData.IndexOf(prefixNamespace, StringComparison.OrdinalIgnoreCase), prefixNamespace.Length);
            }
            StringReader stringReader = new StringReader(xmlModuleData);

            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreComments = true;
            settings.IgnoreWhitespace = true;
            // Fragment conformance lets the input be a lone Editor element rather than a full
            // document.
            settings.ConformanceLevel = ConformanceLevel.Fragment;//Changed from Auto to Fragment for secure coding
            settings.ValidationFlags = System.Xml.Schema.XmlSchemaValidationFlags.None;
            settings.DtdProcessing = DtdProcessing.Prohibit;//Added the following three lines for secure coding
            settings.MaxCharactersFromEntities = 1024;
            settings.XmlResolver = null;
            XmlReader reader = XmlReader.Create(stringReader, settings);
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(reader);
            }
            catch (Exception)
            {
                throw;
            }
            // LoadModuleInfo returns null when any program unit is repeated or has unit number 0.
            return LoadModuleInfo(doc);
        }



        /// <summary>
        /// The writer must be closed before the stream is rewound and read, or buffered output
        /// would be missing. The StreamReader then decodes the UTF-8 the writer produced.
        /// </summary>
        public string Serialize()
        {
            MemoryStream xmlStream = new MemoryStream();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = Encoding.UTF8;
            settings.Indent = true;
            settings.IndentChars = " ";
            settings.NewLineOnAttributes = false;
            settings.OmitXmlDeclaration = false;
            settings.NewLineChars = Environment.NewLine;
            XmlWriter writer = XmlWriter.Create(xmlStream, settings);
            SaveXml(writer);
            writer.Flush();
            writer.Close();

            xmlStream.Position = 0;
            StreamReader reader = new StreamReader(xmlStream);
            string xml = reader.ReadToEnd();
            reader.Close();
            reader.Dispose();
            xmlStream.Dispose();

            return xml;
        }

        /// <summary>
        /// xmlProgramData must not be null, because Trim is called on it directly. The returned
        /// value is the result of the manager's deserialize event; format and validation problems
        /// surface as exceptions instead.
        /// </summary>
        public bool Deserialize(string xmlProgramData)
        {
            StringReader stringReader = new StringReader(xmlProgramData.Trim().Replace("\r", String.Empty).Replace("\n", String.Empty));
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreComments = true;
            settings.IgnoreWhitespace = true;
            settings.DtdProcessing = DtdProcessing.Prohibit;//Added the following three lines for secure coding
            settings.MaxCharactersFromEntities = 1024;
            settings.XmlResolver = null;
            XmlReader reader = XmlReader.Create(stringReader, settings);
            return LoadXml(reader);
        }

        #region Serialize
        static void VerifyXMLSchema(XmlDocument xmlDoc)
        {
            // The schema path is the application base directory plus DriveProgramFormat.xsd. A
            // backslash is added only when the base does not already end in one.
            XmlValidator validator = new XmlValidator(string.Format(
                CultureInfo.InvariantCulture,
              "{0}{1}{2}",
              AppDomain.CurrentDomain.SetupInformation.ApplicationBase,
              AppDomain.CurrentDomain.SetupInformation.ApplicationBase.EndsWith("\\", StringComparison.Ordinal) ? string.Empty : "\\",
              "DriveProgramFormat.xsd"));

            // On failure, every validator message is joined after a general format-error line into
            // one CAException, so the caller sees all schema errors at once.
            if (!validator.Validate(xmlDoc.DocumentElement))
            {
                // xml document is invalid
                System.Text.StringBuilder errorBuilder = new StringBuilder(validator.Errors.Count);
                errorBuilder.AppendLine(StringResources.FunctionBlocks_XMLFileXMLFormatError);
                for (int i = 0; i < validator.Errors.Count; i++)
                {
                    errorBuilder.AppendLine(validator.Errors[i]);
                }

                throw new CAException(errorBuilder.ToString());
            }
        }

        static void SaveParameters(XmlWriter writer, ICollection<ICAParameter> parameters)
        {
            // Opening element.
            writer.WriteStartElement("Parameters");

            foreach (ICAParameter parameter in parameters)
            {
                writer.WriteStartElement("Parameter");

                // <Parameter Index = ""/>
                writer.WriteStartAttribute("Index");
                writer.WriteValue(parameter.Index);
                writer.WriteEndAttribute();

                // Value
                writer.WriteValue(parameter.CurrentValue);

                // Close element.
                writer.WriteEndElement();
            }

            // Close element.
            writer.WriteEndElement();
        }

        /// <summary>
        /// Order matters here. Password and ID must be written while the Header start tag is still
        /// open, before the Product child. Module then holds Compiled, optional RawData, optional
        /// Parameters and the raw Editor markup.
        /// </summary>
        void SaveXml(XmlWriter writer)
        {
            // Write the XML document
            writer.WriteStartDocument();

            // Write the document element
            writer.WriteStartElement("Program", "http://www.omron.com/CXDrive/DriveProgramFormat.xsd");

            // <Header>
            writer.WriteStartElement("Header");
            // <Header Version="" Created="">
            writer.WriteStartAttribute("Version");
            writer.WriteValue(CurrentXmlVersion);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("Created");
            // Captured once and passed to SaveSecurityData, so the Created attribute and the ID
            // come from the same instant.
            DateTime creationDate = DateTime.Now;
            writer.WriteValue(creationDate);
            writer.WriteEndAttribute();
            // <Header Password="">
            SaveSecurityData(writer, creationDate);

            // <Header><Product></Product>
            string product = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).FileDescription;
            writer.WriteStartElement("Product");
            writer.WriteString(product);
            writer.WriteEndElement();

            // <Header><ProductVersion></ProductVersion>
            string version = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).ProductVersion;
            writer.WriteStartElement("ProductVersion");
            writer.WriteString(version);
            writer.WriteEndElement();

            // <Header><Model></Model>
            writer.WriteStartElement("Model");
            writer.WriteString(manager.Device.Connection.Firmware.Model.Family.Series);
            writer.WriteEndElement();

            // <Header><Firmware></Firmware>
            writer.WriteStartElement("Firmware");
            writer.WriteString(manager.Device.Connection.Firmware.Caption);
            writer.WriteEndElement();

            // <Header><ProgramNumber></ProgramNumber>
            writer.WriteStartElement("ProgramNumber");
            writer.WriteString(manager.ProgramNumber.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();

            // Closing </Header>
            writer.WriteEndElement();

            // <Module>
            writer.WriteStartElement("Module");
            // <Module Compiled="">
            writer.WriteStartAttribute("Compiled");
            bool isCompiled = manager.IsCompiled;
            writer.WriteValue(isCompiled);
            writer.WriteEndAttribute();
            // <Module><RawData>
            if (isCompiled && manager.Code != null)
            {
                writer.WriteStartElement("RawData");
                byte[] codeBuffer = manager.Code;
                writer.WriteBase64(codeBuffer, 0, codeBuffer.Length);
                codeBuffer = null;
                writer.WriteEndElement();
            }

            ICollection<ICAParameter> parameters = manager.Parameters;
            // A null or empty parameter collection writes no Parameters element. LoadXml then
            // treats a compiled program as taking its parameters from the bytecode.
            if (parameters != null && parameters.Count > 0)
            {
                // <Module><Parameters>
                SaveParameters(writer, parameters);
            }

            // Raised before EditorSerializedData is read, so the editor data written below
            // reflects whatever the handler leaves in the manager.
            manager.OnDriveProgramSerialize(DriveProgramSerializeOperation.Serialize, DriveProgramSerializeOrigin.Manager);

            // <Module><Editor>
            writer.WriteWhitespace(Environment.NewLine);
            // Inserted unescaped, so EditorSerializedData must be well-formed XML. On reload, an
            // unprefixed Editor element falls into the default namespace declared on Program,
            // which is what the cxdr:Editor lookup in LoadEditorSerializedData relies on.
            writer.WriteRaw(manager.EditorSerializedData);
            writer.WriteWhitespace(Environment.NewLine);

            // Closing </Module>
            writer.WriteEndElement();
            // Closing </Program>
            writer.WriteEndElement();
            // Closing </xml>.
            writer.WriteEndDocument();
        }

        void SaveSecurityData(XmlWriter writer, DateTime dateCreation)
        {
            //Encript password with DES
            writer.WriteStartAttribute("Password");
            // Without a password in the document the attribute is still written, but empty.
            // LoadSecurityData treats an empty value as no password.
            if (manager.PasswordManager.HasPasswordInDocument)
            {
                Encript(writer, manager.PasswordManager.PasswordAsString);
            }
            else
            {
                writer.WriteString(string.Empty);
            }
            writer.WriteEndAttribute();

            //Create a file ID that can be verified before loading the information
            writer.WriteStartAttribute("ID");
            // For example, series "A", caption "B" and no password give "#5.0#A#B#<date>##". On
            // load, the empty password field disappears when split, leaving four parts.
            string originalIdData = string.Format(CultureInfo.InvariantCulture,
                "#{0}#{1}#{2}#{3}#{4}#",
                XmlVersion_5_0,
                manager.Device.Connection.Firmware.Model.Family.Series,
                manager.Device.Connection.Firmware.Caption,
                dateCreation,
                manager.PasswordManager.PasswordAsString
                );
            Encript(writer, originalIdData);
            writer.WriteEndAttribute();

        }

        /// <summary>
        /// Encrypts the text with DES under key64 and iv64 and writes the ciphertext as Base64 into
        /// the currently open attribute. Both the StreamWriter flush and FlushFinalBlock are
        /// needed, so the padded last block reaches the memory stream before it is read.
        /// </summary>
        void Encript(XmlWriter writer, string plainText)
        {
            DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
            MemoryStream stream = new MemoryStream();
            //The password is the object to protect... is what the are trying to shield
            CryptoStream cryptoStream = new CryptoStream(stream, cryptoProvider.CreateEncryptor(key64, iv64), CryptoStreamMode.Write);
            StreamWriter swPwd = new StreamWriter(cryptoStream);
            swPwd.Write(plainText);
            swPwd.Flush();
            cryptoStream.FlushFinalBlock();
            stream.Flush();
            // GetBuffer can be longer than the data written, so only stream.Length bytes are
            // emitted.
            writer.WriteBase64(stream.GetBuffer(), 0, (int)stream.Length);
            stream.Close();
            cryptoStream.Clear();
            cryptoStream.Close();
            swPwd.Close();
            swPwd.Dispose();
            cryptoStream.Dispose();
            stream.Dispose();
        }
        #endregion

        #region DeSerialize

        /// <summary>
        /// Load errors are wrapped in CAException. Schema and header checks all run before Code,
        /// parameters or editor data in the manager are modified.
        /// </summary>
        bool LoadXml(XmlReader reader)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(reader);
            }
            catch (Exception ex)
            {
                throw new CAException("Error loading the drive program data", ex);
            }

            // Runs before any node is read, so a malformed document fails with the full list of
            // schema errors.
            VerifyXMLSchema(doc);


            XmlNamespaceManager xnm = new XmlNamespaceManager(doc.NameTable);
            xnm.AddNamespace("cxdr", "http://www.omron.com/CXDrive/DriveProgramFormat.xsd");

            //<Program>
            XmlNode xmlProgram = doc.SelectSingleNode(String.Format(CultureInfo.InvariantCulture, "/{0}:{1}", "cxdr", "Program"), xnm);

            //<Program><Header>
            ValidateHeader(xnm, xmlProgram);

            //<Program><Module>
            XmlNode xmlModule = xmlProgram.SelectSingleNode(String.Format(CultureInfo.InvariantCulture, "{0}:{1}", "cxdr", "Module"), xnm);
            //<Module Compiled={true/false}/>
            XmlAttribute xmlAttr = xmlModule.Attributes["Compiled"];
            // A missing Compiled attribute means not compiled; a value that is not a boolean is
            // rejected.
            bool isCompiled = false;
            if ((xmlAttr != null) && (!bool.TryParse(xmlAttr.Value, out isCompiled)))
            {
                throw new CAException(string.Format(CultureInfo.InvariantCulture, StringResources.FunctionBlocks_XMLFileXMLInvalidOption, new object[] { xmlAttr.Name, xmlAttr.Value }));
            }
            xmlAttr = null;

            if (isCompiled)
            {
                // LoadBytecode always returns true, so isCompiled stays true here even when
                // RawData is absent.
                isCompiled = LoadBytecode(xnm, xmlModule);
            }
            else
            {
                // A program that is not compiled carries no bytecode, so any code left from before
                // is dropped.
                manager.Code = null;
            }
            // Snapshot of the loaded code; for compiled programs it is put back after parameters
            // are handled.
            byte[] savedCode = manager.Code;
            //<Program><Module><Parameters>
            XmlNode xmlParameters = xmlModule.SelectSingleNode(String.Format(CultureInfo.InvariantCulture, "{0}:{1}", "cxdr", "Parameters"), xnm);
            if (xmlParameters != null)
            {
                LoadParameters(xmlParameters);
                if (!isCompiled)
                {
                    // For an uncompiled program, the file's parameters are copied into bytecode,
                    // and that new code becomes the saved result.
                    manager.CopyParametersToBytecode();
                    savedCode = manager.Code;
                }
            }
            else if (isCompiled)
            {
                // A compiled program without a Parameters element takes its parameter values from
                // the bytecode instead.
                manager.CopyBytecodeToParameters();
            }
            if (isCompiled)
            {
                // Restores the snapshot, discarding any change to Code made while parameters were
                // applied or copied, so the RawData bytes stay as loaded.
                manager.Code = savedCode;
            }
            xmlParameters = null;


            //<Program><Module><Editor>
            LoadEditorSerializedData(xnm, xmlModule);

            bool loadnSucceed = manager.OnDriveProgramSerialize(DriveProgramSerializeOperation.Deserialize, DriveProgramSerializeOrigin.Manager);//Need to load it here, because new parent/subroutine have to be added on Deserialize, previous to Compile!

            xmlModule = null;
            xmlProgram = null;
            return loadnSucceed;
        }

        private void LoadEditorSerializedData(XmlNamespaceManager nsmgr, XmlNode xmlModule)
        {
            // Cleared first so that a missing Editor leaves empty data rather than text from a
            // previous program.
            manager.EditorSerializedData = String.Empty;
            XmlNode xmlEditor = xmlModule.SelectSingleNode(String.Format(CultureInfo.InvariantCulture, "{0}:{1}", "cxdr", "Editor"), nsmgr);
            if (xmlEditor == null)
            {
                manager.EditorSerializedData = String.Empty;
            }
            else
            {
                // OuterXml keeps the Editor element itself, which is what SaveXml later writes
                // back with WriteRaw.
                manager.EditorSerializedData = xmlEditor.OuterXml;
            }
            xmlEditor = null;
        }

        /// <summary>
        /// A missing RawData element leaves manager.Code unchanged. Invalid Base64 throws
        /// FormatException unwrapped. The checksum is checked only when a compilation manager
        /// exists.
        /// </summary>
        bool LoadBytecode(XmlNamespaceManager nsmgr, XmlNode xmlModule)
        {
            //<Module><RawData>, it might not exist
            XmlNode xmlRawData = xmlModule.SelectSingleNode(String.Format(CultureInfo.InvariantCulture, "{0}:{1}", "cxdr", "RawData"), nsmgr);
            if (xmlRawData != null)
            {
                byte[] code = Convert.FromBase64String(xmlRawData.InnerText);
                manager.Code = code;
                // Ver 2.4.1 Add a code check
                // if code is null, then don't check
                if (manager.CompilationManager != null && !manager.CompilationManager.ValidateChecksum(code))
                {
                    throw new CAException(StringResources.FunctionBlocks_XMLFileInvalidCodeChecksum);
                }
                code = null;
            }
            xmlRawData = null;
            return true;
        }

        /// <summary>
        /// Only listed versions are accepted: 1.0 and 2.0 load without the password and ID check,
        /// and all later ones require it. Model and firmware are then checked against what the
        /// manager can import, and the program number is read last.
        /// </summary>
        void ValidateHeader(XmlNamespaceManager nsmgr, XmlNode xmlProgram)
        {
            bool usesSecurity;
            string fileVersion = null;

            XmlNode xmlHeader = xmlProgram.SelectSingleNode(String.Format(CultureInfo.InvariantCulture, "{0}:{1}", "cxdr", "Header"), nsmgr);

            XmlAttribute xmlVersion = xmlHeader.Attributes["Version"];
            if (xmlVersion == null)
            {
                throw new CAException(StringResources.FunctionBlocks_XMLFileInvalidVersion);
            }

            switch (xmlVersion.Value)
            {
                case XmlVersion_1_0:
                case XmlVersion_2_0:
                    usesSecurity = false;
                    // We won't upgrade since FBs IT4 weren't compatible with FBs ver 2.0
                    break;
                case XmlVersion_2_1:
                    usesSecurity = true;
                    fileVersion = XmlVersion_2_1;
                    break;
                case XmlVersion_3_0:
                    usesSecurity = true;
                    fileVersion = XmlVersion_3_0;
                    break;
                case XmlVersion_4_0:
                    usesSecurity = true;
                    fileVersion = XmlVersion_4_0;
                    break;
                case XmlVersion_5_0:
                    usesSecurity = true;
                    fileVersion = XmlVersion_5_0;
                    break;
                case XmlVersion_5_1:
                    usesSecurity = true;
                    fileVersion = XmlVersion_5_1;
                    break;
                default:
                    throw new CAException(StringResources.FunctionBlocks_XMLFileInvalidVersion);
            };
            xmlVersion = null;

            //<Program><Header><Model>
            XmlNode xmlModel = xmlHeader.SelectSingleNode(String.Format(CultureInfo.InvariantCulture, "{0}:{1}", "cxdr", "Model"), nsmgr);
            // Missing Model or Firmware elements become empty strings, and these same values feed
            // the ID comparison.
            string scannedModel = (xmlModel == null) ? String.Empty : xmlModel.InnerText;
            xmlModel = null;
            XmlNode xmlFirmware = xmlHeader.SelectSingleNode(String.Format(CultureInfo.InvariantCulture, "{0}:{1}", "cxdr", "Firmware"), nsmgr);
            string scannedFirmware = (xmlFirmware == null) ? String.Empty : xmlFirmware.InnerText;
            xmlFirmware = null;


            string product = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).ProductVersion;
            string version = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).FileDescription;
            // SystemTest equal to 1 skips the model and firmware compatibility check, but not the
            // ID check.
            RegistrySettingsSerializer rss = new RegistrySettingsSerializer(product, version);
            if (((int)rss.GetSettingsProperty("SystemTest", 0) != 1) && (!manager.CanImportProgram(scannedModel, scannedFirmware)))
            {
                throw new CAException(StringResources.FunctionBlocks_XMLFileInvalidModel);
            }

            if (usesSecurity)
            {
                LoadSecurityData(xmlHeader, fileVersion, scannedModel, scannedFirmware);
            }

            // Runs for every accepted version. An absent ProgramNumber keeps the manager's current
            // number.
            LoadProgramNumber(xmlHeader, nsmgr);
            xmlHeader = null;
        }

        private void LoadProgramNumber(XmlNode xmlHeader, XmlNamespaceManager nsmgr)
        {
            int programNumber;
            XmlNode xmlProgramNumber = xmlHeader.SelectSingleNode(String.Format(CultureInfo.InvariantCulture, "{0}:{1}", "cxdr", "ProgramNumber"), nsmgr);
            if (xmlProgramNumber != null)
            {
                // A value that is not an integer throws instead of falling back to a default.
                if (!int.TryParse(xmlProgramNumber.InnerText, out programNumber))
                {
                    throw new CAException(String.Format(CultureInfo.InvariantCulture, StringResources.FunctionBlocks_XMLFileXMLInvalidOption, new object[] { xmlProgramNumber.Name, xmlProgramNumber.Value }));
                }
                manager.ProgramNumber = programNumber;
            }


        }

        /// <summary>
        /// Restores the password, then checks the decrypted ID against the header's version, model
        /// and firmware and the restored password. Because model and firmware come from the header,
        /// the check ties the plain header fields to the encrypted ID.
        /// </summary>
        void LoadSecurityData(XmlNode xmlHeader, string fileVersion, string deviceModel, string deviceFirmware)
        {
            //Get date data in original format
            DateTime estimatedCreated;
            XmlAttribute attCreated = xmlHeader.Attributes["Created"];
            if (attCreated == null)
            {
                throw new CAException(string.Format(CultureInfo.InvariantCulture, StringResources.FunctionBlocks_XMLFileMissingInfo, "Created"));
            }
            // Created must be present and must parse with the invariant culture, even though the
            // ID's date field is not compared.
            if (!DateTime.TryParse(attCreated.Value, CultureInfo.InvariantCulture, DateTimeStyles.None, out estimatedCreated))
            {
                throw new CAException(string.Format(CultureInfo.InvariantCulture, StringResources.FunctionBlocks_XMLFileXMLInvalidOption, new object[] { "Created", attCreated.Value }));
            }
            attCreated = null;

            //Set password
            XmlAttribute att = xmlHeader.Attributes["Password"];
            // Reset runs before the attribute check, so a file without a password clears any
            // password from a previous program.
            manager.PasswordManager.Reset();
            if (att != null && !string.IsNullOrEmpty(att.Value))
            {
                // Must happen before the ID check, because the rebuilt ID includes
                // PasswordAsString.
                manager.PasswordManager.Change(Decrypt(att.Value), false);
                att = null;
            }

            //Verify that the created file correspond to the other create data
            XmlAttribute attID = xmlHeader.Attributes["ID"];
            if (attID == null)
            {
                throw new CAException(string.Format(CultureInfo.InvariantCulture, StringResources.FunctionBlocks_XMLFileMissingInfo, "ID"));
            }
            // Bad Base64 or bad padding propagates as its own exception, not as the invalid-ID
            // error.
            string decodedID = Decrypt(attID.Value);
            string estimatedId = string.Format(CultureInfo.InvariantCulture,
                "#{0}#{1}#{2}#{3}#{4}#",
                fileVersion,
                deviceModel,
                deviceFirmware,
                estimatedCreated,
                manager.PasswordManager.PasswordAsString
                );
            attID = null;
            char[] sep = new char[] { '#' };
            // Empty fields are dropped on both sides, so an empty password yields no trailing
            // entry. For example, "#5.0#A#B#d#pw#" splits into five parts. Index 3, the date, is
            // skipped, and the others are compared case-insensitively.
            string[] decoded = decodedID.Split(sep, StringSplitOptions.RemoveEmptyEntries);
            string[] estimated = estimatedId.Split(sep, StringSplitOptions.RemoveEmptyEntries);
            // The loop is bounded by the decoded ID's length, so any extra parts in the rebuilt ID
            // are not compared.
            for (int i = 0; i < decoded.Length; i++)
            {
                if (i != 3) //Date doesn't care for comparison antymore
                    if (!decoded[i].Equals(estimated[i], StringComparison.OrdinalIgnoreCase))
                    {
                        throw new CAException(StringResources.FunctionBlocks_XMLFileInvalidID);
                    }
            }
        }

        /// <summary>
        /// Inverse of Encript: decodes the Base64, decrypts with the same key64 and iv64, and reads
        /// the result back as text.
        /// </summary>
        string Decrypt(string encriptedText)
        {
            DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
            MemoryStream stream = new MemoryStream(Convert.FromBase64String(encriptedText));
            CryptoStream cryptoStream = new CryptoStream(stream, cryptoProvider.CreateDecryptor(key64, iv64), CryptoStreamMode.Read);
            StreamReader sr = new StreamReader(cryptoStream);
            string decryptText = sr.ReadToEnd();
            sr.Dispose();
            cryptoStream.Dispose();
            stream.Dispose();
            return decryptText;
        }

        /// <summary>
        /// Reads every Parameter element into an index-to-value map and applies matching values to
        /// the manager's parameters. The file is rejected if any index had no matching parameter.
        /// Parameters absent from the file keep their current values.
        /// </summary>
        void LoadParameters(XmlNode xmlParameterList)
        {
            //Create xml values dictionary
            Dictionary<string, double> fileValues = new Dictionary<string, double>();
            foreach (XmlNode child in xmlParameterList.ChildNodes)
            {
                if (child.NodeType == XmlNodeType.Element)
                {
                    string parameterIndex = null;
                    XmlAttribute xmlAttr = child.Attributes["Index"];
                    if (xmlAttr != null)
                    {
                        parameterIndex = xmlAttr.Value;
                    }
                    xmlAttr = null;
                    if (string.IsNullOrEmpty(parameterIndex))
                    {
                        // A missing or empty Index aborts the load before any value is applied.
                        throw new CAException(string.Format(CultureInfo.InvariantCulture, StringResources.FunctionBlocks_XMLFileInvalidParameter, parameterIndex));
                    }
                    //XmlConvert is to receive the double in a culture independent way
                    double value = XmlConvert.ToDouble(child.InnerText);

                    // Add throws ArgumentException on a repeated Index, so duplicate parameters
                    // reject the file.
                    fileValues.Add(parameterIndex, value);
                }
            }

            //Initialize parameter values
            ICollection<ICAParameter> parameters = manager.Parameters;
            //Don't want to send events to the drive for no reason
            IParameterManager ipm = manager.Device.ParameterManager as IParameterManager;
            //Don't download to Dirve when load uploaded programming.
            ipm.DisableTemporallyAutodownload = true;
            foreach (ICAParameter param in parameters)
            {
                if (fileValues.ContainsKey(param.Index))
                {
                    double val = fileValues[param.Index];
                    param.CurrentValue = val;
                    // Removing applied entries leaves only unmatched indices in the map.
                    fileValues.Remove(param.Index);
                }
            }
            // Auto-download is re-enabled only after all values are set.
            ipm.DisableTemporallyAutodownload = false;
            if (fileValues.Count > 0)
            {
                string[] key = new string[fileValues.Count];
                fileValues.Keys.CopyTo(key, 0);
                // Only the first unmatched index is named in the error.
                throw new CAException(string.Format(CultureInfo.InvariantCulture, StringResources.FunctionBlocks_XMLFileInvalidParameter, key[0]));
            }
        }

        #endregion

        #region Extract description data

        /// <summary>
        /// Builds a module description from editor XML. Each FlowchartEditor or TextEditor child of
        /// the root Editor element becomes one ProgramUnit, and drive access is disabled if any
        /// text unit is encrypted.
        /// </summary>
        private ICAModule LoadModuleInfo(XmlDocument xmlDoc)
        {
            //Create And return Module object.
            ICAModule module = new Module();
            module.DriveProgramAccessEnabled = true;

            //<Program><Module><Editor>
            XmlNode xmlProgramUnits = xmlDoc.SelectSingleNode(String.Format(CultureInfo.InvariantCulture, "/{0}", "Editor"));

            // Passed to LoadProgramUnitInfo by ref or as a shared list, so generated names and
            // duplicate detection run across all units in document order.
            int taskNum = 0;
            int subroutineNum = 0;
            List<int> savedUnitNumbers = new List<int>();
            bool failedSavingOne = false;
            bool isEncrypted = false;
            if (xmlProgramUnits != null)
            {
                XmlNodeList xmlProgramUnitList = xmlProgramUnits.ChildNodes;
                foreach (XmlNode xmlProgramUnit in xmlProgramUnitList)
                {
                    ProgramUnit unit = null;
                    if (xmlProgramUnit.Name == "FlowchartEditor" || xmlProgramUnit.Name == "TextEditor")
                    {
                        unit = LoadProgramUnitInfo(xmlProgramUnit, ref taskNum, ref subroutineNum, savedUnitNumbers, ref isEncrypted);
                        if (unit == null)
                        {
                            failedSavingOne = true;
                        }
                        // A null unit is still added, but the module is then discarded because
                        // failedSavingOne is set.
                        module.Units.Add(unit);
                    }
                }
            }
            xmlProgramUnits = null;
            xmlDoc = null;

            if (isEncrypted)
            {
                module.DriveProgramAccessEnabled = false;
            }

            if (failedSavingOne)
            {
                return null;
            }

            return module;
        }

        /// <summary>
        /// Reads one unit's number, parent, name and encryption flag, and returns null for a
        /// repeated or zero unit number.
        /// </summary>
        private ProgramUnit LoadProgramUnitInfo(XmlNode xmlProgramUnit, ref int taskNum, ref int subroutineNum, List<int> savedUnitNumbers, ref bool isEncrypted)
        {
            ProgramUnit unit = new ProgramUnit();
            int unitNm = 0;
            XmlAttribute xmlAttr = xmlProgramUnit.Attributes["UnitNumber"];
            if (xmlAttr != null && !Int32.TryParse(xmlAttr.Value, out unitNm))
            {
                throw new CAException(String.Format(CultureInfo.InvariantCulture, StringResources.FunctionBlocks_XMLFileXMLInvalidOption, new object[] { xmlAttr.Name, xmlAttr.Value }));
            }
            unit.UnitNumber = unitNm;
            // The manager is told the number before the duplicate and zero checks, so rejected
            // numbers reach it too.
            manager.UpdateUnitNumber(unitNm);
            if (savedUnitNumbers.Contains(unitNm) || unitNm == 0)
            {
                return null;
            }
            savedUnitNumbers.Add(unitNm);
            int parentUnitNm = 0;
            xmlAttr = xmlProgramUnit.Attributes["ParentUnitNumber"];
            if (xmlAttr != null && !Int32.TryParse(xmlAttr.Value, out parentUnitNm))
            {
                throw new CAException(String.Format(CultureInfo.InvariantCulture, StringResources.FunctionBlocks_XMLFileXMLInvalidOption, new object[] { xmlAttr.Name, xmlAttr.Value }));
            }
            // A missing or 0 ParentUnitNumber means a task; any other value means a subroutine.
            unit.IsSubroutine = !(parentUnitNm == 0);  //Aka is task
            unit.ParentUnitNumber = parentUnitNm;
            XmlAttribute xmlAttrName = xmlProgramUnit.Attributes["Name"];
            if (xmlAttrName != null)
            {
                unit.Name = xmlAttrName.Value;
                // A Name attribute that is present but empty is an error. A missing one gets a
                // generated name instead.
                if (String.IsNullOrEmpty(unit.Name))
                {
                    throw new CAException(String.Format(CultureInfo.InvariantCulture, StringResources.FunctionBlocks_XMLFileXMLInvalidOption, new object[] { xmlAttrName.Name, xmlAttrName.Value }));
                }
            }
            else
            {
                //This does not require translation since only can have English names
                CultureInfo prevCulture = StringResources.Culture;
                // The resource culture is switched to invariant and restored once the names are
                // built.
                StringResources.Culture = CultureInfo.InvariantCulture;
                // For example, unnamed units in the order task, subroutine, subroutine, task,
                // subroutine become Task01, Subroutine01, Subroutine02, Task02, Subroutine01,
                // since each task resets the subroutine counter.
                if (unit.IsSubroutine)   //IsSubroutine
                {
                    subroutineNum++;
                    unit.Name = string.Format(CultureInfo.InvariantCulture, "Subroutine{0:00}", subroutineNum);
                }
                else
                {
                    taskNum++;
                    subroutineNum = 0;
                    unit.Name = string.Format(CultureInfo.InvariantCulture, "Task{0:00}", taskNum);
                }
                StringResources.Culture = prevCulture;
            }
            //Retrieve encription of any text program;
            if (xmlProgramUnit.Name == "TextEditor")
            {
                XmlAttribute xmlAttrEncript = xmlProgramUnit.Attributes["Encrypted"];
                bool unitEncrypted = false;
                if (xmlAttrEncript != null && !bool.TryParse(xmlAttrEncript.Value, out unitEncrypted))
                {
                    throw new CAException(String.Format(CultureInfo.InvariantCulture, StringResources.FunctionBlocks_XMLFileXMLInvalidOption, new object[] { xmlAttrEncript.Name, xmlAttrEncript.Value }));
                }
                // Only TextEditor units can set the flag, and once set it stays set for the rest
                // of the module.
                isEncrypted = isEncrypted || unitEncrypted;
            }
            return unit;
        }



        #endregion
   
    }
}
