using Omron.Common.DataModel;

namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// Interface for parameter setup encoder management
    /// </summary>
    public interface IParameterSetupEncoderManager : ICAEncoderManager, ICAStatusManager
    {
        /// <summary>
        /// True if a real absolute encoder is attached to the axis.
        /// </summary>
        bool IsPhysicalAbsoluteEncoder { get; }

        /// <summary>
        /// Show the dialog to confirm whether to set the encoder to absolute or not
        /// </summary>
        bool ShowAbsoluteEncoderDialog();
    }
}
