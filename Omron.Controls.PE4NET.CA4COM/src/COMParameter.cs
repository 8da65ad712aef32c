/*
 * Wraps a COM parameter as an ICAParameter for the data model. Most properties forward to the COM
 * object on every read. Numeric values (current, default, stored, minimum, maximum) pass through
 * Convert, which rounds them to the parameter's own precision. Only the option list is read up
 * front: the constructor drains the COM option enumerator into COMOption items. The category is
 * supplied by the caller, and the one-argument constructor leaves it null.
 */
using System;
using System.Collections.Generic;
using Omron.Common.DataModel;
using Interop.Omron_CA_SharedInterfaces;

namespace Omron.Controls.PE4NET.CA4COM
{
    public class COMParameter : ICAParameter
    {
        private ICA_Parameter m_par;
        private ICACategory m_cat;

        public COMParameter(ICA_Parameter par) : this(par, null) { }

        public ICAGraph Graph
        {
            get
            {
                return null;
            }
        }

        private bool IsEqual(object obj1, object obj2)
        {
            double d1 = Math.Round((double)obj1, m_par.GetPrecision());
            double d2 = Math.Round((double)obj2, m_par.GetPrecision());
            double dRes = Math.Round(Math.Abs(d1 - d2), m_par.GetPrecision());

            double dLimit = Math.Pow(10, -(m_par.GetPrecision() + 1));
            bool fEqual = (dRes <= dLimit);
            return fEqual;
        }

        /// <summary>
        /// Both bounds are inclusive, and all three values are rounded to Precision first; with
        /// precision 1, a current value of 9.96 rounds to 10.0 and passes a maximum of 10.0.
        /// </summary>
        private bool InRange(object valObj, object minObj, object maxObj)
        {
            double val = System.Math.Round((double)valObj, m_par.GetPrecision());
            double min = System.Math.Round((double)minObj, m_par.GetPrecision());
            double max = System.Math.Round((double)maxObj, m_par.GetPrecision());
            return val >= min && val <= max;
        }

        /// <summary>
        /// The COM value must be a boxed double or the cast throws InvalidCastException; the result
        /// is rounded to Precision decimals, so 3.14159 at precision 2 gives 3.14.
        /// </summary>
        private double Convert(object valObj)
        {
            return System.Math.Round((double)valObj, m_par.GetPrecision());
        }

        /// <summary>
        /// Filled once by the constructor and handed out directly by Options, so later changes on
        /// the COM side are not seen here.
        /// </summary>
        private ICollection<ICAOption> m_options = new List<ICAOption>();

        public COMParameter(ICA_Parameter par, ICACategory cat)
        {
            m_par = par;
            m_cat = cat;

            ICA_SymbolOption so = null;
            uint iFetched = 0;

            ICA_SymbolOptionEnumerator se = m_par.GetOptionsEnumerator();
            // Fetches one option at a time and stops when the fetched count drops to 0.
            se.Next(1, out so, ref iFetched);
            while (iFetched > 0)
            {
                // The COM option value is cast to int; the text is kept as the COM object returns
                // it.
                m_options.Add(new COMOption((int)so.GetValue(), so.GetText()));
                se.Next(1, out so, ref iFetched);
            }
        }

        #region ICAParameter Members

        public bool IsUserOnly
        {
            get
            {
                // Attribute flags are strings, and only exactly "1" counts as set, so any other
                // text reads as false.
                return m_par.GetAttribute("UserOnly") == "1";
            }
        }

        public bool NeedsRestart
        {
            get
            {
                return m_par.GetAttribute("RestartPower") == "1";
            }
        }

        public ICAAddress Address
        {
            get
            {
                // A new COMAddress wrapper is built on every read.
                return new COMAddress(m_par.GetCommsAddress());
            }
        }

        public ICACategory Category
        {
            get
            {
                return m_cat;
            }
        }

        public double CurrentValue
        {
            get
            {
                return Convert(m_par.GetCurrentValue());
            }
            set
            {
                // The setter passes the value unrounded, while reading it back rounds it to
                // Precision.
                m_par.SetCurrentValue(value);
            }
        }

        public double DefaultValue
        {
            get
            {
                return Convert(m_par.GetDefaultValue());
            }
        }

        public ICADevice Device
        {
            get
            {
                return null;
            }
        }

        public double DriveValue
        {
            get
            {
                // A null stored value is reported as NaN, which callers must test with
                // double.IsNaN because NaN never compares equal.
                object valObj = m_par.GetStoredValue();
                if (valObj != null)
                {
                    return Convert(valObj);
                }
                else
                {
                    return double.NaN;
                }
            }
            set
            {
                // The update is stamped with the local time of this call.
                m_par.UpdateStoredValue(value, DateTime.Now, 0);
            }
        }

        public string Index
        {
            get
            {
                return m_par.GetIndex();
            }
        }

        public bool IsDownloadable
        {
            get
            {
                return m_par.IsReadRestricted() != 0;
            }
        }

        public bool IsEditable
        {
            get
            {
                // Editable requires the parameter to be both not read-only and enabled.
                return m_par.IsReadOnly() == 0 && m_par.IsEnabled() != 0;
            }
        }

        public bool IsUploadable
        {
            get
            {
                return m_par.IsWriteRestricted() != 0;
            }
        }

        public bool IsValid
        {
            get
            {
                // A user-only parameter counts as valid even when its current value lies outside
                // Minimum..Maximum.
                return InRange(m_par.GetCurrentValue(), m_par.GetMin(), m_par.GetMax()) || IsUserOnly;
            }
        }

        public bool IsHidden
        {
            get
            {
                return m_par.IsHidden() != 0;
            }
        }

        public bool IsVisible
        {
            get
            {
                // Only Integer-type parameters can be visible, and the hidden flag overrides the
                // visible flag.
                return Type == ParameterType.Integer && m_par.IsHidden() == 0 && m_par.IsVisible() != 0;
            }
        }

        public string LongDescription
        {
            get
            {
                return m_par.GetHelpCookie();
            }
        }

        public double Maximum
        {
            get
            {
                return Convert(m_par.GetMax());
            }
        }

        public double Minimum
        {
            get
            {
                return Convert(m_par.GetMin());
            }
        }

        public string MoreInfo
        {
            get
            {
                return m_par.GetMoreInfo();
            }
        }

        public ICollection<ICAOption> Options
        {
            get
            {
                return m_options;
            }
        }

        public int Precision
        {
            get
            {
                return m_par.GetPrecision();
            }
        }

        public ICollection<string> Roles
        {
            get
            {
                return m_par.GetRoles();
            }
        }

        public string ShortDescription
        {
            get
            {
                return m_par.GetDisplayDescription();
            }
        }

        public ParameterType Type
        {
            get
            {
                ParameterType pt = ParameterType.Integer;
                // Kind codes 0, 1 and 2 map to Integer, Output and Input; any other code keeps the
                // Integer default set above.
                switch (m_par.GetKind())
                {
                    case 0:
                        pt = ParameterType.Integer;
                        break;
                    case 1:
                        pt = ParameterType.Output;
                        break;
                    case 2:
                        pt = ParameterType.Input;
                        break;
                }
                return pt;
            }
        }

        public string Unit
        {
            get
            {
                return m_par.GetDisplayUnits();
            }
        }

        #endregion
    }
}
