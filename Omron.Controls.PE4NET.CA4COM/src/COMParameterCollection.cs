/*
 * Exposes a COM parameter collection as a read-only ICollection<ICAParameter>. The constructor
 * reads all categories and subcategories from the COM side into two dictionaries keyed by ID,
 * labelling each as "code: display name". COMEnumerator later calls FindCategory with each
 * parameter's IDs to attach a category. Enumeration goes through COMEnumerator, which obtains its
 * COM enumerator from ICAEnumerator. COMOption is the value and caption pair that COMParameter
 * builds from COM symbol options.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Omron.Common.DataModel;
using Interop.Omron_CA_SharedInterfaces;

namespace Omron.Controls.PE4NET.CA4COM
{
    public class COMParameterCollection : ICollection<ICAParameter>
    {
        private ICA_ParameterCollection m_paramCol;
        private Dictionary<uint, COMCategory> m_cats = new Dictionary<uint, COMCategory>();
        private Dictionary<uint, COMCategory> m_subCats = new Dictionary<uint, COMCategory>();

        public COMParameterCollection(ICA_ParameterCollection paramCol)
        {
            m_paramCol = paramCol;
            // The COM call returns a variant array, cast to object[] before iterating; code "A1"
            // with display name "Setup" gives the label "A1: Setup".
            foreach (ICA_Category c in (object[])m_paramCol.GetCategories())
            {
                string s = c.GetCode() + ": " + c.GetDisplayName();
                // A repeated category ID overwrites the earlier entry.
                m_cats[c.GetID()] = new COMCategory(s);
            }
            foreach (ICA_Category c in (object[])m_paramCol.GetSubCategories())
            {
                string s = c.GetCode() + ": " + c.GetDisplayName();
                m_subCats[c.GetID()] = new COMCategory(s);
            }
        }

        /// <summary>
        /// A known subcategory wins and gets the category as its Parent, which is null when the
        /// category ID is unknown. Without a subcategory match the category is returned, or null if
        /// neither ID is known. Because subcategory objects are shared, each one keeps whichever
        /// Parent was set last.
        /// </summary>
        protected internal COMCategory FindCategory(uint catId, uint subCatId)
        {
            COMCategory c1 = (m_cats.ContainsKey(catId) ? m_cats[catId] : null);
            COMCategory c2 = (m_subCats.ContainsKey(subCatId) ? m_subCats[subCatId] : null);
            if (c2 != null)
            {
                c2.Parent = c1;
                return c2;
            }
            else
                return c1;
        }

        #region ICollection<ICAParameter> Members

        public void Add(Omron.Common.DataModel.ICAParameter item)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Clear()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool Contains(Omron.Common.DataModel.ICAParameter item)
        {
            // Membership is decided by Index alone, so a different wrapper around a parameter with
            // the same index counts as contained.
            ICA_Parameter p = m_paramCol.GetParameterByIndex(item.Index);
            return p != null;
        }

        public void CopyTo(Omron.Common.DataModel.ICAParameter[] array, int arrayIndex)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int Count
        {
            // The unsigned COM count is cast to int.
            get { return (int)m_paramCol.GetCount(); }
        }

        public bool IsReadOnly { get { return true; } }

        /// <summary>
        /// Nothing is ever removed, matching IsReadOnly.
        /// </summary>
        public bool Remove(Omron.Common.DataModel.ICAParameter item)
        {
            return false;
        }

        #endregion

        #region IEnumerable<ICAParameter> Members

        public IEnumerator<ICAParameter> GetEnumerator()
        {
            // Each call creates a new enumerator, which obtains a fresh COM enumerator through
            // ICAEnumerator.
            return new COMEnumerator(this);
        }

        protected internal ICA_ParameterEnumerator ICAEnumerator
        {
            get
            {
                return m_paramCol.GetParameterEnumerator();
            }
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }

    /// <summary>
    /// Value is fixed at construction, while Caption can be changed afterwards.
    /// </summary>
    public class COMOption : ICAOption
    {
        private string m_caption;
        private int m_value;

        public COMOption(int value, string caption)
        {
            m_value = value;
            m_caption = caption;
        }

        #region ICAOption Members

        public string Caption
        {
            get { return m_caption; }
            set { m_caption = value; }
        }

        public int Value
        {
            get { return m_value; }
        }

        #endregion
    }
}
