namespace Omron.Drives.Views.DriveProgrammingEditor
{
    /// <summary>
    /// What the "DriveProgramming.lHint" setting says the program was loaded from. A program loaded
    /// from the drive's bytecode skips the security check.
    /// </summary>
    public enum Lhint
    {
        Bytecode
    }
}
