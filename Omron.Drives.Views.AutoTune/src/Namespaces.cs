// A namespace of the auto-tune controls (Omron.Controls.AutoTune) that this view imports but reads nothing from.

namespace Omron.Controls.AutoTune.Common
{
    /// <summary>
    /// Marks the namespace of the common auto-tune types.
    /// </summary>
    internal static class AutoTuneCommon
    {
    }
}
