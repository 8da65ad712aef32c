using System;
using System.Data.Common;
using Omron.Common.DataModel;

namespace Omron.Drives.Catalog
{
    /// <summary>
    /// Represents a DeviceLanguage in the catalog
    /// </summary>
    public class DeviceLanguage : ICALanguage
    {
        /// <summary>
        /// The default language used by this catalog
        /// </summary>
        public static readonly DeviceLanguage Default = new DeviceLanguage(0, 2057, "English", "GB");

        private int id;
        private int code;
        private string caption;
        private string language;
        /// <summary>
        /// initializes a new instance of the <see cref="DeviceLanguage" />class
        /// </summary>
        /// <param name="reader"><see cref="DbDataReader"/> that represents the DeviceLanguage to create</param>
        /// <exception cref="ArgumentNullException">When Parameter 'reader' is null</exception> 
        public DeviceLanguage(DbDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader", "Parameter 'reader' cannot be null");
            }
            this.id = Convert.ToInt32(reader["LanguageId"]);
            this.code = Convert.ToInt32(reader["LCID"]);
            // The caption is taken from LanguageFieldID, and a DBNull value there or in
            // LanguageToken makes the cast throw.
            this.caption = (string)reader["LanguageFieldID"];
            this.language = (string)reader["LanguageToken"];
        }

        /// <summary>
        /// This constructor is used for the Default instance, which needs no database row.
        /// </summary>
        protected DeviceLanguage(int id, int code, string caption, string lang)
        {
            this.id = id;
            this.code = code;
            this.caption = caption;
            this.language = lang;
        }       

        /// <summary>
        /// Gets the Id of this language
        /// </summary>
        public int Id
        {
            get
            {
                return id;
            }
        }

        /// <summary>
        /// Gets the Win32 language code
        /// </summary>
        public int Code
        {
            get
            {
                return code;
            }
        }

        /// <summary>
        /// Gets the language caption
        /// </summary>
        public string Caption
        {
            get
            {
                return caption;
            }
        }

        /// <summary>
        /// Gets the language token
        /// </summary>
        public string Lang
        {
            get
            {
                return language;
            }
        }

        /// <summary>
        /// Returns a <see cref="string"/> that represents the current <see cref="DeviceLanguage"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents this instance.</returns>
        public override string ToString()
        {
            return Caption;
        }
    }
}
