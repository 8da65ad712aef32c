using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Omron.Common.DataModel;

namespace Omron.Drives.Catalog
{
    /// <summary>
    /// Represents a DeviceType
    /// </summary>
    public class DeviceType : ICADeviceType
    {
        private int nameId;
        private string caption;
        private int id;
        private CatalogManager catalogManager;

        /// <summary>
        /// initializes a new instance of the <see cref="DeviceType" />class
        /// </summary>
        /// <param name="reader"><see cref="DbDataReader"/> that represents the device type to create</param>
        /// <param name="manager"><see cref="CatalogManager"/> to which this instance is associated</param>
        /// <exception cref="ArgumentNullException">When Parameter 'reader' is null</exception>
        public DeviceType(DbDataReader reader, CatalogManager manager)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader", "Parameter 'reader' cannot be null");
            }
            if (manager == null)
            {
                throw new ArgumentNullException("manager", "Parameter 'manager' cannot be null");
            }
            this.catalogManager = manager;
            // Only ids are read here; the caption is looked up by nameId on first use.
            this.id = Convert.ToInt32(reader["DeviceTypeID"]);
            this.nameId = Convert.ToInt32(reader["NameID"]);
        }

        /// <summary>
        /// Gets <see ref="ICACatalogManager"/> to which this instance is associated
        /// </summary>
        /// <value>an instance of <see ref="ICACatalogManager"/></value>
        public CatalogManager CatalogManager
        {
            get
            {
                return catalogManager;
            }
        }

        /// <summary>
        /// Gets the caption of this <see cref="ICADeviceType"/>
        /// </summary>
        /// <value>The caption</value>
        public string Caption
        {
            get
            {
                return LoadCaption();
            }
        }

        /// <summary>
        /// Gets a collection of families belonging to this <see cref="ICADeviceType"/>
        /// </summary>
        /// <value>Collection of <see cref="ICADeviceFamily"/></value>
        public ICollection<ICADeviceFamily> Families
        {
            get
            {
                return LoadFamilies();
            }
        }

        /// <summary>
        /// Gets the internal id of this <see cref="ICADeviceType"/>
        /// </summary>
        /// <value>the id</value>
        public int Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// Returns a <see cref="string"/> that represents the current <see cref="DeviceType"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents this instance.</returns>
        public override string ToString()
        {
            return Caption;
        }

        /// <summary>
        /// Evaluates two <see cref="DeviceType"/>
        /// </summary>
        /// <param name="obj">the object to compare to</param>
        /// <returns>true if the object is the same as this instance</returns>
        public override bool Equals(object obj)
        {
            // Two device types are equal when their ids match, whatever their captions.
            DeviceType dt = obj as DeviceType;
            if (dt != null)
            {
                return id == dt.id;
            }

            return base.Equals(obj);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            // The hash comes from the default ToString, the type name, so every DeviceType hashes
            // the same. That is consistent with the id-based Equals, but gives no spread in hash
            // tables.
            return base.ToString().GetHashCode();
        }

        /// <summary>
        /// Loads all <see cref="ICADeviceFamily"/> of this instance
        /// </summary>
        /// <returns>A filled collection of <see cref="ICADeviceFamily"/></returns>
        /// <exception cref="CAException">When the <see cref="DbDataReader"/> cannot be processed</exception>
        private ICollection<ICADeviceFamily> LoadFamilies()
        {
            ICollection<ICADeviceFamily> families = new List<ICADeviceFamily>();
            DbDataReader reader = CatalogManager.CurrentProvider.GetFamilies(this.id);
            if (reader == null)
            {
                throw new CAException("Cannot create a DbDataReader");
            }

            while (reader.Read())
            {
                int apply = Convert.ToInt32(reader["ApplicationMask"]);
                int zone = Convert.ToInt32(reader["ZoneMask"]);
                if (CatalogManager.ValidateMasks(zone, apply))
                {
                    ProtocolType id = (ProtocolType)Convert.ToInt32(reader["CodeID"]);
                    if (CatalogManager.ValidateUnitFilter(id))
                    {
                        // DeviceFamily equality compares ConfigName, so rows from different groups
                        // that share a config name collapse to the first one read.
                        DeviceFamily group = new DeviceFamily(reader, this);
                        //// Sometime the selected catalog is :
                        //// Motion Studio : (MechatroLinkII DeviceGroup=61,62) --> Both DG are used to do the magic, so there are same caption(inside DG table).
                        //// both DG points to FamilyCode=1SVB-... 
                        if (!families.Contains(group))
                        {
                            families.Add(group);
                        }
                    }
                }
            }
            reader.Close();

            return families;
        }

        /// <summary>
        /// Loads the caption of this <see cref="ICADeviceType"/> instance
        /// </summary>
        /// <returns>The caption </returns>
        private string LoadCaption()
        {
            // The caption is fetched on first access only; Families, by contrast, queries the
            // provider on every access.
            if (caption == null)
            {
                caption = CatalogManager.GetName(this.nameId);
            }
            return caption;
        }
    }
}
