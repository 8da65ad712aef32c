namespace Omron.Drives.Views.DataTrace
{
    /// <summary>
    /// Pages of the host's options dialog that the view asks for ("Options.Show").
    /// </summary>
    public enum SettingsType
    {
        Operator = 0
    }
}
