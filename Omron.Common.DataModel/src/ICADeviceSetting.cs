namespace Omron.Common.DataModel
{
    /// <summary>
    /// A named setting of a family, with a code, a caption and a description.
    /// </summary>
    public interface ICADeviceSetting
    {
        /// <summary>
        /// Gets the code.
        /// </summary>
        /// <value>The code.</value>
        string Code { get; }

        /// <summary>
        /// Gets the caption.
        /// </summary>
        /// <value>The caption.</value>
        string Caption { get; }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        string Description { get; }
    }
}
