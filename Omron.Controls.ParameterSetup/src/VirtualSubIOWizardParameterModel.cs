/*
 * Shows one byte of a parent wizard parameter's value as a parameter of its own, and picks which
 * byte from the signal context's control mode. Every value read passes the matching parent value
 * through ExtractParameterValue. Writes, validation, applying to the document and reloading all go
 * to the parent, so the parent holds all the state. The change event is raised here when a write
 * or a reload changes the extracted byte.
 */
using System;

namespace Omron.Controls.ParameterSetup
{
    public class VirtualSubIOWizardParameterModel : Omron.Controls.ParameterSetup.IWizardParameterModel
    {
        WizardParameterModel parentWizardParameter;

        /// <summary>
        /// Constructor
        /// </summary>
        public VirtualSubIOWizardParameterModel(string index, IWizardParameterModel parentWizardParameter, SignalContext signalContext, int ioSignalIndex)
        {
            Index = index;
            // The explicit cast throws InvalidCastException if the argument is any other
            // implementation of the interface.
            this.parentWizardParameter = (WizardParameterModel)parentWizardParameter;
            SignalContext = signalContext;
            IOSignalIndex = ioSignalIndex;
        }

        public event EventHandler<WizardParameterCurrentValueChangedEventArgs> WizardParameterCurrentValueChanged;

        public SignalContext SignalContext { get; private set; }
        public int IOSignalIndex { get; private set; }


        public bool IsWizardValueValid
        {
            // 当前值范围满足1字节精度
            get 
            {
                var inputFilterValue = ExtractParameterValue(parentWizardParameter.CurrentValue);
                // ExtractParameterValue returns either 0 to 255 or NaN, so this check fails only
                // for NaN, because comparisons with NaN are false.
                return 0 <= inputFilterValue && inputFilterValue <= 255;
            }
        }


        public double CurrentDocumentValue
        {
            get { return ExtractParameterValue(parentWizardParameter.CurrentDocumentValue); }
        }

        public double CurrentValue
        {
            get
            {
                return ExtractParameterValue(parentWizardParameter.CurrentValue);
            }
            set
            {
                var oldCurrentValue = ExtractParameterValue(parentWizardParameter.CurrentValue);
                // The comparison uses the extracted byte, so writing the byte it already holds
                // calls neither the parent nor the event.
                if (oldCurrentValue != value)
                {
                    parentWizardParameter.ApplyVitualSubIOCurrentValue(this, value);
                    // The event carries the value as it was passed in, not the byte re-read from
                    // the parent after the apply.
                    if (WizardParameterCurrentValueChanged != null)
                        WizardParameterCurrentValueChanged(this, new WizardParameterCurrentValueChangedEventArgs(value, oldCurrentValue));
                }
            }
        }

        public double DriveValue
        {
            get { return ExtractParameterValue(parentWizardParameter.DriveValue); }
        }

        public double DefaultValue
        {
            get { return ExtractParameterValue(parentWizardParameter.DefaultValue); }
        }

        public string Index
        {
            get;
            private set;
        }

        public bool IsModified
        {
            // Only this byte is compared, so changes in the parent's other bits don't mark this
            // parameter as modified.
            get { return ExtractParameterValue(parentWizardParameter.CurrentValue) != ExtractParameterValue(parentWizardParameter.CurrentDocumentValue); }
        }


        public bool ApplyWizardValueToDocumentValue()
        {
            bool applyCurrentValueToDocumentValueSucceeded = false;
            // An invalid byte returns false without calling the parent.
            if (IsWizardValueValid)
            {
                applyCurrentValueToDocumentValueSucceeded = parentWizardParameter.ApplyWizardValueToDocumentValue();
            }
            return applyCurrentValueToDocumentValueSucceeded;
        }

        public void LoadDocumentParameterValue()
        {
            var oldCurrentValue = ExtractParameterValue(parentWizardParameter.CurrentValue);
            parentWizardParameter.LoadDocumentParameterValue();
            // This re-reads the byte after the parent reloads and compares it with the byte read
            // before, so a change raises the change event.
            var newCurrentValue = ExtractParameterValue(parentWizardParameter.CurrentValue);
            if (oldCurrentValue != newCurrentValue && WizardParameterCurrentValueChanged != null)
                WizardParameterCurrentValueChanged(this, new WizardParameterCurrentValueChangedEventArgs(newCurrentValue, oldCurrentValue));
        }

        private double ExtractParameterValue(double parentValue)
        {
            double value = 0;

            if (!double.IsNaN(parentValue))
            {
                // A value outside the uint range gives 0, not NaN. The cast drops any fraction, so
                // 300.9 becomes 300.
                if (0 <= parentValue && parentValue <= uint.MaxValue)
                {
                    var parentUintValue = (uint)parentValue;
                    // For example, a parent value of 0x123456 gives 0x56 (86) for Position, 0x34
                    // (52) for Speed and 0x12 (18) for Torque.
                    switch (this.SignalContext.ControlMode)
                    {
                        case ControlMode.Position:
                            value = parentUintValue & 0xff;
                            break;

                        case ControlMode.Speed:
                            value = (parentUintValue & 0xff00) >> 8;
                            break;

                        case ControlMode.Torque:
                            value = (parentUintValue & 0xff0000) >> 16;
                            // Any other control mode leaves the value at 0.
                            break;
                    }
                }
            }
            else
            {
                value = double.NaN;
            }

            return value;
        }
    }
}
