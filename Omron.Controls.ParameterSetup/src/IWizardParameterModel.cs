using System;

namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// Contains various parameter value and signal io relate information during parameter setup users inputs.
    /// </summary>
    public interface IWizardParameterModel
    {
        /// <summary>
        /// Event triggered when the current parameter value has changed.
        /// </summary>
        event EventHandler<WizardParameterCurrentValueChangedEventArgs> WizardParameterCurrentValueChanged;

        /// <summary>
        /// Gets the information of the signal context.
        /// </summary>
        SignalContext SignalContext { get; }

        /// <summary>
        /// Gets the index of the digital i/o signal to use.
        /// </summary>
        int IOSignalIndex { get; }

        /// <summary>
        /// Gets a value indicating whether the current specified wizard setup value is valid base on range (not with index validation).
        /// </summary>
        /// <value>
        /// true if this instance value is valid; otherwise, false.
        /// </value>
        bool IsWizardValueValid { get; }

        /// <summary>
        /// Gets the current document parameter value.
        /// </summary>
        /// <value>
        /// The current document value.
        /// </value>
        double CurrentDocumentValue { get; }

        /// <summary>
        /// Gets or sets the current value.
        /// </summary>
        /// <value>
        /// The current value.
        /// </value>
        double CurrentValue { get; set; }

        /// <summary>
        /// Gets the online drive value.
        /// </summary>
        /// <value>
        /// The online drive value.
        /// </value>
        double DriveValue { get; }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        double DefaultValue { get; }

        /// <summary>
        /// Gets the index of the parameter.
        /// </summary>
        string Index { get; }

        /// <summary>
        /// Gets a value indicating whether this object is modified.
        /// </summary>
        /// <value>
        /// true if this object is modified, false if not.
        /// </value>
        bool IsModified { get; }

        /// <summary>
        /// Applies the parameter value to underlying parameter presented to user as well as applying any digital I/O signal changes.
        /// </summary>
        /// <returns>True if it succeeds, false if it fails.</returns>
        bool ApplyWizardValueToDocumentValue();

        /// <summary>
        /// Load the parameter value from underlying document to user input.
        /// </summary>
        void LoadDocumentParameterValue();
    }

    /// <summary>
    /// Identifies the type of parameter value.
    /// </summary>
    public enum ParameterValueType
    {
        /// <summary>
        /// Indicates the value that is presented to the user that is being set by the Wizard.
        /// </summary>
        Wizard = 0,

        /// <summary>
        /// Indicates the parameter value currently presented in the document.  The document parameter is not necessarily on the drive.
        /// </summary>
        CurrentDocument = 1,

        /// <summary>
        /// Indicates the parameter value currently on the drive.
        /// </summary>
        OnlineDrive = 2,

        /// <summary>
        /// Indicates the parameter default value.
        /// </summary>
        Default = 3,
    }

    /// <summary>
    /// Signal logic.
    /// </summary>
    public enum SignalLogic
    {
        /// <summary>
        /// The signals are configured externally.
        /// </summary>
        NA = 0,

        /// <summary>
        /// Normally closed.
        /// </summary>
        NC = 1,

        /// <summary>
        /// Normally open.
        /// </summary>
        NO = 2,
    }
}
