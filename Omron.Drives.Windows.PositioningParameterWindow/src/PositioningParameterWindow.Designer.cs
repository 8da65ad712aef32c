namespace Omron.Drives.Windows.PositioningParameterWindow
{
    partial class PositioningParameterWindow
    {
        private Omron.Controls.PropertyControl m_propertyControl;
    }
}
