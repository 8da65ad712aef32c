using System;

namespace Omron.Controls.AutoTune.Controls
{
    /// <summary>
    /// Tells which mechanical system the user selected (the name of its button).
    /// </summary>
    public class MechanicalSystemChangedEventArgs : EventArgs
    {
        readonly String mechanicalSystem;

        public MechanicalSystemChangedEventArgs(String system)
        {
            mechanicalSystem = system;
        }

        public String MechanicalSystem
        {
            get { return mechanicalSystem; }
        }
    }
}
