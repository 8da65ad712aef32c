/*
 * Adapts the COM parameter enumerator to .NET enumeration. COMParameterCollection hands each new
 * COMEnumerator a COM enumerator. Each MoveNext fetches one COM parameter and wraps it in a
 * COMParameter, together with the category the collection resolves from that parameter's category
 * and subcategory IDs. The wrapped parameter is then exposed through Current. COMAddress wraps a
 * COM address and reports it only as a hex string.
 */
using System;
using System.Collections.Generic;
using Omron.Common.DataModel;
using Interop.Omron_CA_SharedInterfaces;

namespace Omron.Controls.PE4NET.CA4COM
{
    public class COMEnumerator : IEnumerator<ICAParameter>
    {
        /// <summary>
        /// Obtained once in the constructor from the collection's ICAEnumerator; Reset rewinds this
        /// same object.
        /// </summary>
        private ICA_ParameterEnumerator m_enum;
        private COMParameterCollection m_parCol;
        private ICA_Parameter m_par;
        /// <summary>
        /// Count written by the COM Next call; 0 means the sequence is exhausted.
        /// </summary>
        private uint m_fetched;
        /// <summary>
        /// Null before the first MoveNext and once the end has been reached.
        /// </summary>
        private COMParameter m_current;

        public COMEnumerator(COMParameterCollection parCol)
        {
            m_parCol = parCol;
            m_enum = parCol.ICAEnumerator;
        }

        #region IEnumerator<ICAParameter> Members

        public ICAParameter Current
        {
            get
            {
                return m_current;
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion

        #region IEnumerator Members

        object System.Collections.IEnumerator.Current
        {
            get { return m_current; }
        }

        public bool MoveNext()
        {
            // Asks for one element per call; m_fetched receives how many were actually returned.
            m_enum.Next(1, out m_par, ref m_fetched);
            if (m_fetched > 0)
            {
                // FindCategory prefers a matching subcategory and links it to its parent category,
                // falling back to the category alone.
                m_current = new COMParameter(m_par, m_parCol.FindCategory(m_par.GetCategoryID(), m_par.GetSubCategoryID()));
            }
            else
            {
                m_current = null;
            }
            return (m_fetched != 0);
        }

        public void Reset()
        {
            m_enum.Reset();
        }

        #endregion
    }

    public class COMAddress : ICAAddress
    {
        private ICA_Address m_addr;

        public COMAddress(ICA_Address addr)
        {
            m_addr = addr;
        }

        #region ICAAddress Members

        /// <summary>
        /// Read from the COM address on every access; nothing is cached.
        /// </summary>
        public string HexAddress
        {
            get
            {
                return m_addr.GetAsHexString(0);
            }
        }

        public string DeviceAddress
        {
            get
            {
                // The COM store addresses a parameter by its hex address only.
                return string.Empty;
            }
        }

        public bool IsDigital
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public string MaskAddress
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        #endregion
    }
}
