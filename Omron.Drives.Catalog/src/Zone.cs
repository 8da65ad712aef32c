/*
 * Holds a zone's id and display caption. The caption either comes from a catalog row, with its
 * name id resolved through the catalog manager, or is passed in directly. Both values are fixed
 * after construction and exposed read-only, and ToString returns the caption.
 */
using Omron.Common.DataModel;
using Omron.Drives.Db;
using System;
using System.Data.Common;

namespace Omron.Drives.Catalog
{
    public class Zone : ICAZone
    {
        private int id;
        private string caption;
        private CatalogManager catalogManager;
     
        public Zone(DbDataReader reader, CatalogManager cat)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader", "Parameter 'reader' cannot be null");
            }
            if (cat == null)
            {
                throw new ArgumentNullException("cat", "Parameter 'cat' cannot be null");
            }

            catalogManager = cat;
            id = Convert.ToInt32(reader["ZoneID"]);
            int nameId = Convert.ToInt32(reader["NameID"]);
            // The name is resolved once here, unlike the lazy caption lookup in DeviceConnection.
            caption = catalogManager.GetName(nameId);
        }

        /// <summary>
        /// Skips the argument checks and leaves catalogManager null; caption is stored as given,
        /// even if null.
        /// </summary>
        public Zone(int id, string caption)
        {
            this.id = id;
            this.caption = caption;
        }
      
        public string Caption
        {
            get
            {
                return caption;
            }
        }
        public int Id
        {
            get
            {
                return id;
            }
        }

        public override string ToString()
        {
            return Caption;
        }
    }
}
