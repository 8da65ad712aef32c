using System;
using Omron.Common.DataModel;
using System.Data.Common;

namespace Omron.Drives.Catalog
{
    /// <summary>
    /// Represents an application on which the catalog is declared (cxDrive, motionStudio)
    /// </summary>
    public class DriveApplication : ICAApplication
    {
        private int id;
        private string caption;
        
        /// <summary>
        /// The instance for the cxdrive application
        /// </summary>
        public static readonly DriveApplication CXDrive = new DriveApplication(2, "CXDrive");

        /// <summary>
        /// The instance for the motion studio application
        /// </summary>
        public static readonly DriveApplication MotionStudio = new DriveApplication(4, "MotionStudio");

        /// <summary>
        /// Initializes a new instance of the <see cref="DriveApplication" />class
        /// </summary>
        /// <param name="id">Identifier of this application</param>
        /// <param name="caption">Caption of this application</param>
        public DriveApplication(int id, string caption)
        {
            this.id = id;
            this.caption = caption;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="DriveApplication" />class.
        /// </summary>
        /// <param name="reader">reader is set on a specific record, containing datas for the instance</param>
        /// <exception cref="ArgumentNullException">If the command cannot be processed</exception>
        public DriveApplication(DbDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader", "Parameter'reader' cannot be null");
            }

            // The caption comes from the Code column; a DBNull value there makes the string cast
            // throw.
            id = Convert.ToInt32(reader["ID"]);
            caption = (string)reader["Code"];
        }

        /// <summary>
        /// Gets the aplication id
        /// </summary>
        public int Id
        {
            get { return id; }
        }

        /// <summary>
        /// Gets the application caption
        /// </summary>
        public string Caption
        {
            get { return caption; }
        }

        /// <summary>
        /// Returns a <see cref="string"/> that represents the current <see cref="DriveApplication"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents this instance.</returns>
        public override string ToString()
        {
            return Caption;
        }

    }
}
