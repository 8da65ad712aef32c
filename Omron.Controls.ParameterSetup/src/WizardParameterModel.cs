using System;
using Omron.Common.DataModel;

namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// Encapsulates the access to a CAParameter in the Wizard document.
    /// Holds an additional wizard value that can be applied to the original document parameter.
    /// </summary>
    public class WizardParameterModel : IWizardParameterModel, ICAParameter
    {
        #region Events

        /// <summary>
        /// Occurs when value of wizard parameter has changed.
        /// </summary>
        public event EventHandler<WizardParameterCurrentValueChangedEventArgs> WizardParameterCurrentValueChanged;

        #endregion Events

        private ICAParameter documentCAParameter;

        // defines the value that has not yet been applied to the CAParameter in the wizard document
        private double wizardValue;

        // constructor, divided to initialize always all properties
        public WizardParameterModel(ICAParameter caParameter)
        {
            // When there is no signal context, SignalContext is null and IOSignalIndex is 0.
            this.Initialize(caParameter, null, 0);
        }

        // constructor, divided to initialize always all properties
        // ioSignalIndex specifies the index of the IO from SignalContext to which the wizard parameter belongs
        public WizardParameterModel(ICAParameter caParameter, SignalContext signalContext, int ioSignalIndex)
        {
            // SignalContext may be null. IOSignalIndex is stored without any check against it.
            this.Initialize(caParameter, signalContext, ioSignalIndex);
        }

        #region IWizardParameterModel Interface

        /// <summary>
        /// Defines the SignalContext to which the parameter belongs if it's an existing IO parameter
        /// </summary>
        public SignalContext SignalContext { get; private set; }

        /// <summary>
        /// Specifies the index of the IO from SignalContext to which the wizard parameter belongs
        /// </summary>
        public int IOSignalIndex { get; private set; }

        /// <summary>
        /// Gets flag that indicates if the wizard value is inside of parameter range
        /// </summary>
        public bool IsWizardValueValid
        {
            get
            {
                // The range check is inclusive at both ends. A NaN wizard value fails both
                // comparisons and so counts as invalid.
                return this.wizardValue >= this.documentCAParameter.Minimum &&
                    this.wizardValue <= this.documentCAParameter.Maximum;
            }
        }

        /// <summary>
        /// Gets value currently set in editor document
        /// </summary>
        public double CurrentDocumentValue
        {
            // This reads the document parameter directly, so it can differ from CurrentValue until
            // the wizard value is applied.
            get { return this.documentCAParameter.CurrentValue; }
        }

        #endregion IWizardParameterModel Interface

        #region ICAParameter Interface

        /// <summary>
        /// Gets the full object path and member of the parameter
        /// </summary>
        public ICAAddress Address
        {
            get { return this.documentCAParameter.Address; }
        }

        /// <summary>
        /// Gets the category to which the parameter belongs
        /// </summary>
        public ICACategory Category
        {
            get { return this.documentCAParameter.Category; }
        }

        /// <summary>
        /// Gets or sets the current value of the parameter.
        /// </summary>
        public double CurrentValue
        {
            get
            {
                // This returns the unapplied wizard value, not the document value. Use
                // CurrentDocumentValue to read the document.
                return this.wizardValue;
            }

            set
            {
                // Assigning the same value raises no event. NaN never compares equal, so assigning
                // NaN raises the event every time.
                if (this.wizardValue != value)
                {
                    // The old value must be captured before it is overwritten, because the event
                    // arguments carry both the new and the old value.
                    var oldValue = this.wizardValue;
                    this.wizardValue = value;

                    // When there are no subscribers, the change is stored silently.
                    if (this.WizardParameterCurrentValueChanged != null)
                    {
                        this.WizardParameterCurrentValueChanged(
                            this,
                            new WizardParameterCurrentValueChangedEventArgs(value, oldValue));
                    }
                }
            }
        }

        /// <summary>
        /// Gets the default value of the parameter
        /// </summary>
        public double DefaultValue
        {
            get { return this.documentCAParameter.DefaultValue; }
        }

        /// <summary>
        /// Gets the device that is known to give access to the parameter
        /// </summary>
        public ICADevice Device
        {
            get { return this.documentCAParameter.Device; }
        }

        /// <summary>
        /// Gets or sets the value of the drive parameter
        /// </summary>
        public double DriveValue
        {
            get
            {
                return this.documentCAParameter.DriveValue;
            }

            set
            {
                // Unlike CurrentValue, this writes straight to the document parameter and skips
                // the wizard value and its range check.
                this.documentCAParameter.DriveValue = value;
            }
        }

        /// <summary>
        /// Gets the graph resource for the parameter
        /// </summary>
        public ICAGraph Graph
        {
            get { return this.documentCAParameter.Graph; }
        }

        /// <summary>
        /// Gets the index of the parameter
        /// </summary>
        public string Index
        {
            get { return this.documentCAParameter.Index; }
        }

        /// <summary>
        /// Gets true if the parameter can be written to drive memory
        /// </summary>
        public bool IsDownloadable
        {
            get { return this.documentCAParameter.IsDownloadable; }
        }

        /// <summary>
        /// Gets true if CurrentValue can be changed
        /// </summary>
        public bool IsEditable
        {
            get { return this.documentCAParameter.IsEditable; }
        }

        /// <summary>
        /// Gets true if the parameter can be read from drive memory
        /// </summary>
        public bool IsUploadable
        {
            get { return this.documentCAParameter.IsUploadable; }
        }

        /// <summary>
        /// Gets true if the parameter belongs to the USER level category
        /// </summary>
        public bool IsUserOnly
        {
            get { return this.documentCAParameter.IsUserOnly; }
        }

        /// <summary>
        /// Gets true if the current value is inside Minimum and Maximum range
        /// </summary>
        // NOTE: the documentCAParameter's IsValid shall not be used, because returned value
        //  will be false if wizard properly modified the combined value (e.g. IO signal range)
        //  but didn't modify the combined value in the documentCAParameter
        public bool IsValid
        {
            get
            {
                // This is the same inclusive range test as IsWizardValueValid, and NaN is reported
                // as invalid here too.
                return this.wizardValue >= this.documentCAParameter.Minimum &&
                    this.wizardValue <= this.documentCAParameter.Maximum;
            }
        }

        /// <summary>
        /// Gets true if the parameter is currently not visible in GUI and selecting or
        /// hovering over it won't display a tooltip related to the parameter.  In this
        /// case, IsVisible will also return false.
        /// </summary>
        public bool IsHidden
        {
            get { return this.documentCAParameter.IsHidden; }
        }

        /// <summary>
        /// Gets true if the parameter is currently visible in GUI.
        /// </summary>
        public bool IsVisible
        {
            get { return this.documentCAParameter.IsVisible; }
        }

        /// <summary>
        /// Gets the long description of the parameter
        /// </summary>
        public string LongDescription
        {
            get { return this.documentCAParameter.LongDescription; }
        }

        /// <summary>
        /// Gets the maximum value of the parameter
        /// </summary>
        public double Maximum
        {
            get { return this.documentCAParameter.Maximum; }
        }

        /// <summary>
        /// Gets the minimum value of the parameter
        /// </summary>
        public double Minimum
        {
            get { return this.documentCAParameter.Minimum; }
        }

        /// <summary>
        /// Gets the long description or link to the parameter
        /// </summary>
        public string MoreInfo
        {
            get { return this.documentCAParameter.MoreInfo; }
        }

        /// <summary>
        /// Gets true if needs a Restart
        /// </summary>
        public bool NeedsRestart
        {
            get { return this.documentCAParameter.NeedsRestart; }
        }

        /// <summary>
        /// Gets the Options for the parameter (only valid for an Option type parameter).
        /// The CAOption DisplayText is what will be shown to the user rather than the Value that is used in the CAParameter.CurrentValue.
        /// </summary>
        public System.Collections.Generic.ICollection<Omron.Common.DataModel.ICAOption> Options
        {
            get { return this.documentCAParameter.Options; }
        }

        /// <summary>
        /// Gets the precision of the parameter
        /// </summary>
        public int Precision
        {
            get { return this.documentCAParameter.Precision; }
        }

        /// <summary>
        /// Gets the roles that the parameter might provide (Velocity, Following Error, etc)
        /// </summary>
        public System.Collections.Generic.ICollection<string> Roles
        {
            get { return this.documentCAParameter.Roles; }
        }

        /// <summary>
        /// Gets the short description of the parameter
        /// </summary>
        public string ShortDescription
        {
            get { return this.documentCAParameter.ShortDescription; }
        }

        /// <summary>
        /// Gets the type of parameter
        /// </summary>
        public ParameterType Type
        {
            get { return this.documentCAParameter.Type; }
        }

        /// <summary>
        /// Gets the unit that is used in/for this parameter
        /// </summary>
        public string Unit
        {
            get { return this.documentCAParameter.Unit; }
        }

        #endregion ICAParameter Interface

        #region Public Functions

        /// <summary>
        /// Gets flag that indicates if value of this wizard parameter was modified
        /// and is different from document parameter value.
        /// </summary>
        public bool IsModified
        {
            get
            {
                // This is an exact double comparison, so any difference counts as a modification,
                // however small. It also reports true when both values are NaN.
                return this.wizardValue != this.documentCAParameter.CurrentValue;
            }
        }

        /// <summary>
        /// This function applies the wizard value to the CAParameter that is part of the wizard document
        /// </summary>
        /// <returns>true if the documentCAParameter is applied with the WizardValue</returns>
        public bool ApplyWizardValueToDocumentValue()
        {
            // A value outside Minimum..Maximum is not written. The document keeps its old value,
            // the wizard keeps the rejected one, and the caller gets false.
            if (this.IsWizardValueValid)
            {
                // Only the document's CurrentValue changes here. DriveValue and the wizard value
                // are left as they are.
                this.documentCAParameter.CurrentValue = wizardValue;
                return true;
            }

            return false;
        }

        /// <summary>
        /// This function loads the value of a document CAParameter into a wizard value
        /// </summary>
        public void LoadDocumentParameterValue()
        {
            // This goes through the setter, so reloading raises WizardParameterCurrentValueChanged
            // only when the document value differs from the wizard value.
            this.CurrentValue = documentCAParameter.CurrentValue;
        }

        /// <summary>
        /// This function applies the current value of a virtual subIO parameter bits
        /// to the virtual sequence parameter value
        /// </summary>
        /// <param name="virtualSubIOParameter">Modified virtual subIO wizard parameter</param>
        /// <param name="newValue">New value of a virtual subIO wizard parameter</param>
        public void ApplyVitualSubIOCurrentValue(VirtualSubIOWizardParameterModel virtualSubIOParameter, double newValue)
        {
            // newValue may not be valid, or it may be NaN
            if (!double.IsNaN(newValue))
            {
                // apply the new value to the virtual sequence value
                var currentVitualSequenceValue = (uint)this.CurrentValue;
                // The wizard value is treated as one 32-bit sequence word, and each control mode
                // owns one byte of it. Casting to uint drops any fraction, so 3.7 becomes 3. The
                // top byte is never touched here.
                var newVitualSubIOValue = (uint)newValue;

                // Any other control mode has no case here, so no byte is replaced. The word is
                // still written back in its truncated uint form.
                switch (virtualSubIOParameter.SignalContext.ControlMode)
                {
                    case ControlMode.Position:
                        // Position uses the low byte. Only those 8 bits are cleared before the new
                        // value is ORed in, so the Speed and Torque bytes keep their contents.
                        currentVitualSequenceValue &= 0xFFFFFF00;
                        currentVitualSequenceValue |= newVitualSubIOValue;
                        break;

                    case ControlMode.Speed:
                        // Speed uses the second byte. For example, a word of 0x00332211 with a new
                        // Speed value of 0x44 becomes 0x00334411.
                        currentVitualSequenceValue &= 0xFFFF00FF;
                        currentVitualSequenceValue |= newVitualSubIOValue << 8;
                        break;

                    case ControlMode.Torque:
                        // Torque uses the third byte. The value is shifted 16 bits so that it
                        // lands in bits 16 to 23.
                        currentVitualSequenceValue &= 0xFF00FFFF;
                        currentVitualSequenceValue |= newVitualSubIOValue << 16;
                        break;
                }

                // This goes through the setter, so listeners are told about the combined value
                // only when the merged word differs from the old one.
                this.CurrentValue = currentVitualSequenceValue;
            }
        }

        #endregion Public Functions

        #region Internal Functions

        /// <summary>
        /// This function uses the passed ICAParameter to fill all the needed properties of the Wizard structure.
        /// </summary>
        /// <param name="caParameter">CAParameter to be used, should never be null</param>
        /// <param name="signalContext">Edited file separated SignalContext when needed, null otherwise</param>
        /// <param name="ioSignalIndex">Index of the IO from SignalContext to which the parameter belongs</param>
        private void Initialize(ICAParameter caParameter, SignalContext signalContext, int ioSignalIndex)
        {
            // check parameters
            if (caParameter == null)
            {
                // The null check runs before any field is assigned, so a failed construction
                // leaves nothing half set.
                throw new ArgumentNullException("caParameter");
            }

            // This field must be set before CurrentValue, because everything else delegates to
            // this parameter.
            this.documentCAParameter = caParameter;
            // No handler can be attached yet during construction, so this initial assignment
            // raises no event. The wizard value starts equal to the document value, and IsModified
            // starts as false.
            this.CurrentValue = caParameter.CurrentValue;
            this.SignalContext = signalContext;
            this.IOSignalIndex = ioSignalIndex;
        }

        #endregion Internal Functions
    }
}
