using System;
using System.IO;
using System.Security;
using System.Xml;
using System.Text;
using System.Security.Cryptography;
using Omron.Common.DataModel;

namespace Omron.Drives.Persistence
{
    /// <summary>
    /// Handles wrting the program
    /// </summary>
    public class ProgramWriter : BaseWriter, ICAWriter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProgramWriter"/> class.
        /// </summary>
        /// <param name="stream">The stream.</param>
        public ProgramWriter(XmlWriter stream)
            : base(stream)
        {
            if (stream == null)
            {
                throw new CAException("Argument cannot be null", new ArgumentNullException("stream"));
            }
        }

        /// <summary>
        /// Gets or sets the read only password.
        /// </summary>
        /// <value>The read only password.</value>
        public string ReadOnlyPassword
        {
            get
            {
                return readOnlyPassword;
            }

            set
            {
                readOnlyPassword = value;
            }
        }

        /// <summary>
        /// Gets or sets the read write password.
        /// </summary>
        /// <value>The read write password.</value>
        public string ReadWritePassword
        {
            get
            {
                return readWritePassword;
            }

            set
            {
                readWritePassword = value;
            }
        }

        /// <summary>
        /// Writes the program.
        /// </summary>
        /// <param name="device">The device.</param>
        public void WriteProgram(ICADevice device)
        {
            WriteStartDocument();
            WriteDevice(device);
            WriteEndDocument();
        }

        /// <summary>
        /// Writes the device.
        /// </summary>
        /// <param name="device">The device.</param>
        public void WriteDevice(ICADevice device)
        {
            var functionManager = device.FunctionManager as IFunctionManager;
            if (functionManager == null || functionManager.Code == null)
            {
                return;
            }

            this.created = DateTime.Now;
            this.modified = DateTime.Now;
            this.model = device.Connection.Firmware.Model.Caption;
            this.firmware = device.Connection.Firmware.Version.ToString();
            this.code = functionManager.Code;

            CreateFingerprint();

            this.WriteStartElement("program");

            this.WriteHeader(device);
            this.WriteSecurity();
            this.WriteData();

            this.WriteEndElement();
            this.Flush();
        }

        /// <summary>
        /// Creates the fingerprint.
        /// </summary>
        private void CreateFingerprint()
        {
            /*
             * this gets a fingerprint by writing the header data into a stream and passing
             * the stream into the fingerprint hash algorithm*/
            var ms = new MemoryStream();
            var sw = new StreamWriter(ms);
            sw.Write(this.created);
            sw.Write(this.modified);
            sw.Write(pwdHelper.HashPassword(this.readOnlyPassword));
            sw.Write(pwdHelper.HashPassword(this.readWritePassword));
            sw.Write(this.code);
            
            // write fingerprint in lowercase
            byte[] result = pwdHelper.HashAlgorithm.ComputeHash(ms);
            StringBuilder sb = new StringBuilder();
            foreach (byte b in result)
            {
                sb.Append(b.ToString("x2").ToLower());
            }

            this.fingerPrint = sb.ToString();
        }

        /// <summary>
        /// Writes the security.
        /// </summary>
        private void WriteSecurity()
        {
            this.WriteStartElement("security");
            this.WriteStartElement("created");
            WriteValue(this.created);
            WriteEndElement();
            this.WriteStartElement("modified");
            WriteValue(this.modified);
            WriteEndElement();
            this.WriteStartElement("ropwd");
            WriteValue(pwdHelper.HashPassword(this.readOnlyPassword));
            WriteEndElement();
            this.WriteStartElement("rwpwd");
            WriteValue(pwdHelper.HashPassword(this.readWritePassword));
            WriteEndElement();
            WriteEndElement();
        }

        /// <summary>
        /// Writes the header.
        /// </summary>
        /// <param name="device">The device.</param>
        private void WriteHeader(ICADevice device)
        {
            this.WriteStartElement("header");
            this.WriteAttributeString("version", this.version);
            this.WriteStartElement("product");
            WriteValue(this.product);
            WriteEndElement();
            this.WriteStartElement("productVersion");
            WriteValue(this.productVersion);
            WriteEndElement();
            this.WriteStartElement("model");
            WriteValue(this.model);
            WriteEndElement();
            this.WriteStartElement("firmware");
            WriteValue(this.firmware);
            WriteEndElement();
            this.WriteStartElement("fingerprint");
            WriteValue(this.fingerPrint);
            WriteEndElement();
            WriteEndElement();
        }

        /// <summary>
        /// Writes the data.
        /// </summary>
        private void WriteData()
        {
            this.WriteStartElement("data");
            this.WriteAttributeString("size", this.code.Length.ToString());
            
            // Write out 32 byte blocks of data as binhex
            int index = 0;
            int length = 32;
            WriteString(Environment.NewLine);
            while (index < this.code.Length)
            {
                length = Math.Min(32, this.code.Length - index);
                WriteBinHex(this.code, index, length);
                WriteString(Environment.NewLine);
                index += length;
            }

            WriteEndElement();
        }

        // Private Attributes
        /// <summary>
        /// The created
        /// </summary>
        private DateTime created;

        /// <summary>
        /// The modified
        /// </summary>
        private DateTime modified;

        /// <summary>
        /// The code
        /// </summary>
        private byte[] code;

        /// <summary>
        /// The Version string
        /// </summary>
        private string version = "1.0";

        /// <summary>
        /// The Product string
        /// </summary>
        private string product = "CX-Drive";

        /// <summary>
        /// The ProductVersion string
        /// </summary>
        private string productVersion = "1.80";

        /// <summary>
        /// The FingerPrint string
        /// </summary>
        private string fingerPrint = "calc";

        /// <summary>
        /// The model stirng
        /// </summary>
        private string model = String.Empty;

        /// <summary>
        /// The firmware string
        /// </summary>
        private string firmware = String.Empty;

        /// <summary>
        /// The readonly password
        /// </summary>
        private string readOnlyPassword = String.Empty;

        /// <summary>
        /// The readwrite password
        /// </summary>
        private string readWritePassword = String.Empty;

        /// <summary>
        /// Used to hash the passwords
        /// </summary>
        private PasswordHelper pwdHelper = new PasswordHelper();
    }
}
