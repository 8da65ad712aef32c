using System;
using System.Collections.Generic;
using Omron.Common.DataModel;
using System.Xml.Serialization;

namespace Omron.Controls.Flowchart
{
    /// <summary>
    /// Keeps a module's compilation units together with the device program access code and whether
    /// access is enabled.
    /// </summary>
    internal class FlowchartModule : ICAModule
    {
        #region ICAModule Members

        public System.Collections.Generic.ICollection<ICACompilationUnit> Units
        {
            get { return this.units; }
        }

        #endregion

        private string accessCode = string.Empty;
        private bool isEnabled = true;
        private List<ICACompilationUnit> units = new List<ICACompilationUnit>();

        #region ISimpleModule Members      

        public string DriveProgramAccessCode
        {
            get
            {
                return this.accessCode;
            }
            set
            {
                //DeviceAccess can't be set from the project. It is ONLY set from the device. 
				if (string.IsNullOrEmpty(value))
                {
                    // An empty or null code is ignored, so the stored code can never be cleared
                    // through this setter.
                    return;
                }
                
				//Device has a new Access Code value!
                if (!(this.accessCode.Equals(value)))
                {
                    this.accessCode = value;
                    //reset Access Flag. New accessCode must use GB command.
                    this.isEnabled = false;
                }
            }
        }


        public bool DriveProgramAccessEnabled
        {
            get
            {
                return this.isEnabled;
            }
            set
            {
                //DeviceAccess can't be set from the project. It is ONLY set from the device. 
				// if accessCode is not set we have nothing to do.
				if (string.IsNullOrEmpty(this.accessCode))
				{
					return;
				}

                if (this.isEnabled != value)
                {
                    this.isEnabled = value;
                }
            }
        }

        public int ProgramNumber { get; set; }   
            
        #endregion
    }
}
