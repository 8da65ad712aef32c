/*
 * Saves and loads per-view settings in the current user's registry under Software, then Company,
 * Product and Version subkeys. The constructor stores the three path parts and calls Open, which
 * walks that path, creating any missing key, and keeps the version key open. Serialize asks a view
 * to fill a dictionary and writes each entry as a value under a subkey named by the view's Id.
 * Deserialize reads that subkey back into a dictionary for the view. Close releases the version
 * key.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.Win32;

namespace Omron.Drives
{
    public class RegistrySettingsSerializer : Omron.Drives.Views.ISettingsSerializer
    {
        private const string OmronCompany = "Omron";
        #region ISettingsSerializer Members

        /// <summary>
        /// The company path segment defaults to "Omron".
        /// </summary>
        public RegistrySettingsSerializer(string version, string product) : this(version, product, OmronCompany)
        {
            
        }

        public RegistrySettingsSerializer(string version, string product, string company)
        {
            this.Version = version;
            this.Product = product;
            this.Company = company;
            // Open runs here so the version key is set before Serialize, Deserialize or
            // GetSettingsProperty use it.
            this.Open();
        }

        private string version;
        public string Version {
            get { return version; } 
            set { version = value; }
        }

        private string company;
        public string Company {
            get { return company; }
            set { company = value; }
        }

        private string product;        
        public string Product
        {
            get { return product; }
            set { this.product = value; }
        }
       
        RegistryKey cxdriveVersionKey;

        /// <summary>
        /// Each level is first opened read-only; only when it is missing is its parent reopened
        /// writable and the child created. A read-only key cannot create subkeys. The version key
        /// itself is opened writable because Serialize creates view subkeys under it.
        /// </summary>
        public void Open() {
            RegistryKey software = Registry.CurrentUser.OpenSubKey("Software");
            RegistryKey companyRoot = software.OpenSubKey(this.Company);
            if(companyRoot == null)
            {
                software.Close();
                software = Registry.CurrentUser.OpenSubKey("Software",true);
                companyRoot = software.CreateSubKey(this.Company);
            }
            RegistryKey cxdriveRoot = companyRoot.OpenSubKey(this.Product);
            if (cxdriveRoot == null)
            {
                companyRoot.Close();
                companyRoot = software.OpenSubKey(this.Company, true);
                cxdriveRoot = companyRoot.CreateSubKey(this.Product);
            }
            cxdriveVersionKey = cxdriveRoot.OpenSubKey(this.Version,true);
            if (cxdriveVersionKey == null)
            {
                cxdriveRoot.Close();
                cxdriveRoot = companyRoot.OpenSubKey(this.Product, true);
                cxdriveVersionKey = cxdriveRoot.CreateSubKey(this.Version);
            }
            // Only the version key stays open; the intermediate keys are released here.
            companyRoot.Close();
            software.Close();
        }
        public void Close()
        {
            if (cxdriveVersionKey != null)
                cxdriveVersionKey.Close();
        }
        public void Serialize(Omron.Drives.Views.ISettingsSerializable view) { 
            Trace.WriteLine("Serialize View " + view.Id);
            Dictionary<string, Object> properties = new Dictionary<string, Object>();
            view.OnSettingsSave(properties);
            string viewIdentifier = view.Id;
            // CreateSubKey also opens an existing key, so values with the same name are
            // overwritten, while names the view no longer returns stay in the registry.
            RegistryKey viewKey = cxdriveVersionKey.CreateSubKey(viewIdentifier);
            foreach (string name in properties.Keys)
            {
                viewKey.SetValue(name, properties[name]);
            }
            viewKey.Close();
            cxdriveVersionKey.Flush();
            Trace.WriteLine("Serialize View " + view.Id + " finished.");
        }

        public void Deserialize(Omron.Drives.Views.ISettingsSerializable view) { 
            Trace.WriteLine("Deserialize View " + view.Id);
            string viewIdentifier = view.Id;
            RegistryKey viewKey = cxdriveVersionKey.OpenSubKey(viewIdentifier);
            // When the view has no saved key, OnSettingsLoad is not called and the view keeps its
            // current settings.
            if (viewKey != null)
            {
                Dictionary<string, Object> properties = new Dictionary<string, Object>();
                foreach (string name in viewKey.GetValueNames())
                {
                    properties[name] = viewKey.GetValue(name);
                }
                viewKey.Close();
                cxdriveVersionKey.Flush();
                view.OnSettingsLoad(properties);
                Trace.WriteLine("Deserialize View " + view.Id + " finished.");
            }
            else
                Trace.WriteLine("Deserialize View " + view.Id + ", data not found.");
        }

        public object GetSettingsProperty (string propertyName, object defaultValue)
        {
            // Reads from a fixed "Settings" subkey and returns defaultValue when either that
            // subkey or the named value is absent.
            RegistryKey settings = cxdriveVersionKey.OpenSubKey("Settings");
            if (settings == null)    return defaultValue;
            return settings.GetValue(propertyName, defaultValue);
        }

        #endregion
    }
}
