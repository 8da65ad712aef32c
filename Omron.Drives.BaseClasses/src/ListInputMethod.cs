/*
 * Three list input modes with explicit values 0, 1 and 2.
 */
namespace Omron.Drives.BaseClasses
{
    public enum ListInputMethod
    {
        ListMethod = 0,
        QueueMethod = 1,
        None = 2,
    }
}
