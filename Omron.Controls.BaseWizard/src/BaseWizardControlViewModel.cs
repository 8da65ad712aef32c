namespace Omron.Controls.BaseWizard
{
    using System;
    using System.ComponentModel;
    using Omron.Common.CXDrive.Resources;

    /// <summary>
    /// The Base Wizard Control List ViewModel.
    /// </summary>
    internal class BaseWizardControlViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The View.
        /// </summary>
        private BaseWizard view;

        /// <summary>
        /// The back button content field.
        /// </summary>
        private string backButtonContent_field;

        /// <summary>
        /// The next button content field.
        /// </summary>
        private string nextButtonContent_field;

        /// <summary>
        /// The cancel button content field.
        /// </summary>
        private string cancelButtonContent_field;

        /// <summary>
        /// The finish button content field.
        /// </summary>
        private string finishButtonContent_field;

        /// <summary>
        /// Occurs when [property changed].
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseWizardControlViewModel"/> class.
        /// </summary>
        /// <param name="view">The view.</param>
        public BaseWizardControlViewModel(BaseWizard view)
        {
            this.view = view;

            // Setters call Equals on the current field value, so each field must hold a non-null
            // string before its setter first runs.
            this.backButtonContent_field = StringResources.BaseWizard_Text_BackButtonContent;
            this.nextButtonContent_field = StringResources.BaseWizard_Text_NextButtonContent;
            this.cancelButtonContent_field = StringResources.BaseWizard_Text_CancelButtonContent;
            this.finishButtonContent_field = StringResources.BaseWizard_Text_FinishButtonContent;
        }

        /// <summary>
        /// Gets or sets the back button content.
        /// </summary>
        /// <value>
        /// The back button content.
        /// </value>
        public string BackButtonContent
        {
            get
            {
                return this.backButtonContent_field;
            }

            set
            {
                // Text that is equal under invariant-culture rules raises no event, so reassigning
                // the same label does not refresh the bound button. The same check pattern repeats
                // for the other three labels.
                if (!this.backButtonContent_field.Equals(value, StringComparison.InvariantCulture))
                {
                    this.backButtonContent_field = value;

                    // This name must match the property name exactly, since WPF bindings match
                    // change notifications by name.
                    this.OnPropertyChanged("BackButtonContent");
                }
            }
        }

        /// <summary>
        /// Gets or sets the next button content.
        /// </summary>
        /// <value>
        /// The next button content.
        /// </value>
        public string NextButtonContent
        {
            get
            {
                return this.nextButtonContent_field;
            }

            set
            {
                if (!this.nextButtonContent_field.Equals(value, StringComparison.InvariantCulture))
                {
                    this.nextButtonContent_field = value;

                    this.OnPropertyChanged("NextButtonContent");
                }
            }
        }

        /// <summary>
        /// Gets or sets the cancel button content.
        /// </summary>
        /// <value>
        /// The cancel button content.
        /// </value>
        public string CancelButtonContent
        {
            get
            {
                return this.cancelButtonContent_field;
            }

            set
            {
                if (!this.cancelButtonContent_field.Equals(value, StringComparison.InvariantCulture))
                {
                    this.cancelButtonContent_field = value;

                    this.OnPropertyChanged("CancelButtonContent");
                }
            }
        }

        /// <summary>
        /// Gets or sets the finish button content.
        /// </summary>
        /// <value>
        /// The finish button content.
        /// </value>
        public string FinishButtonContent
        {
            get
            {
                return this.finishButtonContent_field;
            }

            set
            {
                if (!this.finishButtonContent_field.Equals(value, StringComparison.InvariantCulture))
                {
                    this.finishButtonContent_field = value;

                    this.OnPropertyChanged("FinishButtonContent");
                }
            }
        }

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        public void OnPropertyChanged(string propertyName)
        {
            // Raises nothing when there are no subscribers or the name is null or empty. WPF
            // treats an empty name as "all properties changed", so that refresh cannot be
            // requested through this method.
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
