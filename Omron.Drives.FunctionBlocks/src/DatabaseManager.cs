/*
 * Builds the list of function blocks a device supports from a database, and reads block option
 * lists. GetSupportedFunctions opens the provider on demand with the stored path and asks the
 * device connection for its chain of variations. It then applies each variation's block group to
 * one list: the first group's rows are taken as they come, and later groups add, replace or remove
 * entries. Queries pass the caption of CurrentLanguage. The provider is closed again once the list
 * is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using Omron.Common.DataModel;

using Omron.Drives.Db;
using Omron.Drives.Catalog;

using Omron.Drives.Db.Mdb;

namespace Omron.Drives.FunctionBlocks
{
    public class DatabaseManager
    {

        /// <summary>
        /// Its Caption is passed to every block-group query, so changing CurrentLanguage changes
        /// the language of the descriptors built next.
        /// </summary>
        ICALanguage currentLang = DeviceLanguage.Default;
        string dbPath;
        /// <summary>
        /// Created once in the constructor from the factory and used by both the block-group
        /// queries and GetFBOptions.
        /// </summary>
        IDataProvider provider;
        bool opened;

        public DatabaseManager(string dbPath)
            : base()
        {
            CurrentProvider = ProviderFactory.Instance.Create(DataProviderType.Mdb);
            // The path is used only when a query finds the provider closed.
            this.dbPath = dbPath;
        }

        public ICALanguage CurrentLanguage
        {
            get
            {
                return currentLang;
            }
            set
            {
                currentLang = value;
            }
        }

        public IDataProvider CurrentProvider
        {
            get
            {
                return provider;
            }
            private set
            {
                provider = value;
            }
        }

        public bool Opened
        {
            get
            {
                return opened;
            }
        }

        public ICollection<ICABlockDescriptor> GetSupportedFunctions(ICADevice dev)
        {

            // Opens lazily, so building the manager does not touch the database; the provider is
            // closed at the end of this method, so each call reopens it.
            if (!CurrentProvider.IsOpen)
            {
                CurrentProvider.Open(dbPath);
            }

            DbDataReader dbReader = null;
            List<ICABlockDescriptor> lstBlock = new List<ICABlockDescriptor>();

            Stack<Variation> lstVariations = new Stack<Variation>();
            VariationManager variation = new VariationManager(provider, dev.Connection);

            try
            {
                // Fills the stack with the device's variation chain; the first entry the stack
                // enumerates, which is the last one pushed, is handled as the base variation.
                variation.GetVariationInheritance(ref lstVariations);
                IEnumerator<Variation> themAll = lstVariations.GetEnumerator();
                // Positions the enumerator on the first entry; it is advanced at the end of each
                // pass, so the loop counter and the enumerator stay in step.
                themAll.MoveNext();

                for (int i = 0; i < lstVariations.Count; i++)
                {
                    Variation v = themAll.Current;

                    // A group id of -1 contributes no rows, but the enumerator below is still
                    // advanced for it.
                    if (v.FunctionBlockGroupId != -1)
                    {
                        if (i == 0) //Base Variation
                        {
                            dbReader = provider.GetFunctionBlocksGroup(v.FunctionBlockGroupId, currentLang.Caption);
                            if (dbReader != null)
                            {
                                // Every row of the base group is added in reader order, with no
                                // context check.
                                while (dbReader.Read())
                                {
                                    BlockDescriptor desc = new BlockDescriptor(this, dev.Connection.Firmware.Model.Family.Caption, v.FunctionBlockGroupId, dbReader);
                                    lstBlock.Add(desc);
                                }
                                dbReader.Close();
                            }
                        }
                        else  //On others Variations
                        {
                            dbReader = provider.GetFunctionBlocksGroup(v.FunctionBlockGroupId, currentLang.Caption);
                            if (dbReader != null)
                            {
                                while (dbReader.Read())
                                {
                                    BlockDescriptor desc = new BlockDescriptor(this, dev.Connection.Firmware.Model.Family.Caption, v.FunctionBlockGroupId, dbReader);

                                    // ADD first drops any entry with the same id, so a later
                                    // variation replaces a block instead of listing it twice.
                                    if (desc.VariationContext == "ADD")
                                    {
                                        ICABlockDescriptor tempDesc = lstBlock.FirstOrDefault<ICABlockDescriptor>(d => (d as BlockDescriptor).id == desc.id);
                                        if (tempDesc != null)
                                        {
                                            lstBlock.Remove(tempDesc);
                                        }

                                        // Inserts before the first block of the same category
                                        // whose DefaultOrder is at least the new one, keeping each
                                        // category in order: with orders 10, 20, 30 a new 25 goes
                                        // before 30, and with no such block it is appended.
                                        ICABlockDescriptor temp = lstBlock.FirstOrDefault<ICABlockDescriptor>(d => (d.Category == desc.Category && ((d as BlockDescriptor).DefaultOrder >= desc.DefaultOrder)));
                                        if (temp == null)
                                        {
                                            lstBlock.Add(desc);
                                        }
                                        else
                                        {
                                            lstBlock.Insert(lstBlock.IndexOf(temp), desc);
                                        }
                                    }
                                    else if (desc.VariationContext == "DELETE")
                                    {
                                        // DELETE removes the entry with the same id if present;
                                        // rows with any other context are read and ignored.
                                        ICABlockDescriptor temp = lstBlock.FirstOrDefault<ICABlockDescriptor>(d => (d as BlockDescriptor).id == desc.id);
                                        if (temp != null)
                                        {
                                            lstBlock.Remove(temp);
                                        }
                                    }

                                }
                                dbReader.Close();
                            }
                        }
                    }

                    themAll.MoveNext();
                }

            }
            catch (Exception ex)
            {
                // Closes a reader left open by the failing query, then rethrows with only the
                // original message.
                if (dbReader != null && !dbReader.IsClosed)
                {
                    dbReader.Close();
                }
                throw new CAException(ex.Message);
            }

            if (CurrentProvider.IsOpen)
            {
                CurrentProvider.Close();
            }

            return lstBlock;
        }

        public void Close()
        {
            // Does nothing unless the flag is set, and clears it after closing, so a second call
            // is a no-op.
            if (opened)
            {
                provider.Close();
                opened = false;
            }
        }

        protected internal ICollection<ICAOption> GetFBOptions(int optionId)
        {
            if (currentLang == null)
            {
                throw new CAException("Property CurrentLanguage cannot be null. Please select a language.");
            }

            List<ICAOption> retVal = new List<ICAOption>();

            // The provider must implement IExtDataProvider, or this cast throws
            // InvalidCastException.
            IExtDataProvider p = (IExtDataProvider)provider;
            IEnumerable<ICAOptionExtRecord> reader = p.GetExtOptions(optionId);

            // A null result yields an empty list; each record becomes an Option whose number is
            // converted to Int32.
            if (reader != null)
            {
                foreach (ICAOptionExtRecord rec in reader)
                {
                    retVal.Add(new Option(Convert.ToInt32(rec.OptionNumber), rec.Text));
                }
            }

            return retVal;
        }
    }
}
