using System;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using System.Xml;

using Omron.Common.DataModel;
using System.Text;

namespace Omron.Drives.Persistence
{
    /// <summary>
    /// Handles reading the program
    /// </summary>
    public class ProgramReader : BaseReader, ICAReader
    {
        // Methods
        /// <summary>
        /// Initializes a new instance of the <see cref="ProgramReader"/> class.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public ProgramReader(XmlReader reader)
            : base(reader)
        {
        }

        /// <summary>
        /// Gets or sets the password verifier.
        /// </summary>
        /// <value>The password verifier.</value>
        public ICAPasswordVerifier PasswordVerifier
        {
            get
            {
                return passwordVerifier;
            }

            set
            {
                passwordVerifier = value;
            }
        }

        /// <summary>
        /// Gets the ReadWritePassword
        /// </summary>
        public string ReadWritePassword
        {
            get
            {
                return readWritePassword;
            }
        }

        /// <summary>
        /// Gets the ReadOnlyPassword
        /// </summary>
        public string ReadOnlyPassword
        {
            get
            {
                return readOnlyPassword;
            }
        }

        /// <summary>
        /// Reads the program.
        /// </summary>
        /// <param name="dev">The dev.</param>
        public void ReadProgram(ICADevice dev)
        {
            BeginTask("Reading program", 5);
            device = dev;
            while (Read())
            {
                ReadProgram();
            }

            EndTask();
        }

        /// <summary>
        /// Reads the program section the device file reader stands on, if it stands on one.
        /// </summary>
        /// <param name="dev">The device.</param>
        public void ReadDevice(ICADevice dev)
        {
            device = dev;
            ReadProgram();
        }

        /// <summary>
        /// Reads the program.
        /// </summary>
        private void ReadProgram()
        {
            // Load Preamble
            ReadElement("header", "version", ref version);
            ReadElement("product", ref product);
            ReadElement("productVersion", ref productVersion);
            ReadElement("model", ref model);
            ReadElement("firmware", ref firmware);
            ReadElement("fingerprint", ref fingerPrint);
            ReadElement("ropwd", ref readOnlyPassword);
            ReadElement("rwpwd", ref readWritePassword);
            ReadElement("created", ref created);
            ReadElement("modified", ref modified);
            if (IsStartElement("data"))
            {
                Worked(1);
                ReadData();
                Worked(3);
                Validate();
                Worked(1);
            }
        }

        /// <summary>
        /// Reads the data.
        /// </summary>
        private void ReadData()
        {
            /*
             * Read data expects a binhex block whose decoded length is given by the "size" attribute.
             * The decoded bytes are handed to the function manager as its code.
             */
            int decodedSize = Int32.Parse(GetAttribute("size"));

            // Read into the start of the binhex block
            Read();
            
            var functionManager = device.FunctionManager as IFunctionManager;

            // Read blocks of 32 bytes until we reads "size" bytes
            this.code = new byte[decodedSize];
            int index = 0;
            int count = 0;
            int length = 32;
            while (index < decodedSize && (count = ReadContentAsBinHex(code, index, length)) > 0)
            {
                index += count;
                length = Math.Min(32, decodedSize - index);
            }

            // Set function manager to code
            functionManager.Code = this.code;
        }

        /// <summary>
        /// Validates the file
        /// </summary>
        private void Validate()
        {
            // Check the Firmware is the same
            if (device.Connection.Firmware.Version.ToString() != this.firmware)
            {
                EndTask();
                throw new ArgumentException("Firware mismatch. Program is witten for Firmware " + this.firmware + ", but drive has firmware " + device.Connection.Firmware.Version);
            }

            // Check the Model is the same
            if (device.Connection.Firmware.Model.Caption != this.model)
            {
                EndTask();
                throw new ArgumentException("Model mismatch. Program is written for Model " + this.model + " but drive is model " + device.Connection.Firmware.Model.Caption + ".");
            }

            // Check Fingerprint
            /*
             * this gets a fingerprint by writing the header data into a stream and passing
             * the stream content into the fingerprint hash algorithm*/
            var ms = new MemoryStream();
            var sw = new StreamWriter(ms);
            sw.Write(this.created);
            sw.Write(this.modified);
            sw.Write(this.readOnlyPassword);
            sw.Write(this.readWritePassword);
            sw.Write(this.code);

            // write fingerprint in lowercase
            byte[] result = pwdHelper.HashAlgorithm.ComputeHash(ms.ToArray());
            StringBuilder sb = new StringBuilder();
            foreach (byte b in result)
            {
                sb.Append(b.ToString("x2").ToLower());
            }

            string fp = sb.ToString();
            if (this.fingerPrint != fp)
            {
                throw new SecurityException("Fingerprint mismatch. File has been modified.");
            }

            if (this.readOnlyPassword != string.Empty)
            {
                if (this.passwordVerifier == null)
                {
                    EndTask();
                    throw new SecurityException("File is password protected. Please add a PasswordRequired event handler.");
                }

                if (!this.passwordVerifier.Verify(this.readOnlyPassword))
                {
                    EndTask();
                    throw new SecurityException("Wrong read-only password.");
                }
            }
        }

        // Private Attributes
        /// <summary>
        /// The device
        /// </summary>
        private ICADevice device;

        /// <summary>
        /// The password verifier
        /// </summary>
        private ICAPasswordVerifier passwordVerifier;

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
        /// Provides the hash algorithm for the fingerprint. 
        /// </summary>
        private PasswordHelper pwdHelper = new PasswordHelper();
    }
}
