using System;
using System.ComponentModel;
using Omron.Common.DataModel;
using Omron.Drives.WizardEngine;

namespace Omron.Controls.WpfBaseWizard
{
    /// <summary>
    /// Wizard Group Implementation.
    /// </summary>
    public class WizardGroup : IWizardGroup
    {
        #region Variables
        /// <summary>
        /// The step group displayed.
        /// </summary>
        private bool innerStepGroupDisplayed;

        /// <summary>
        /// The step group enabled.
        /// </summary>
        private bool innerStepGroupEnabled;

        /// <summary>
        /// The step group expanded.
        /// </summary>
        private bool innerStepGroupExpanded;

        /// <summary>
        /// The title.
        /// </summary>
        private string innerTitle = String.Empty;
        #endregion Variables

        #region Events

        /// <summary>
        /// The property changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Events

        #region Methods
        /// <summary>
        /// Initializes a new instance of the <see cref="WizardGroup"/> class.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="helpId">The help id.</param>
        /// <param name="displayed">if set to <c>true</c> [displayed].</param>
        /// <param name="enabled">if set to <c>true</c> [enabled].</param>
        /// <param name="expanded">if set to <c>true</c> [expanded].</param>
        /// <exception cref="T:System.ArgumentNullException">If one parameter is null.</exception>
        public WizardGroup(string title, string helpId, bool displayed, bool enabled, bool expanded)
        {
            // Both checks run before any field is set, so a null argument throws before the group
            // holds any state.
            CheckNullArgument(title, "title");
            CheckNullArgument(helpId, "helpId");

            // A bool field starts false, so without this line no change event would ever be
            // raised. It is set before the property assignments so that later changes reach bound
            // screens.
            this.IsNotifying = true;
            // A fresh GUID per instance is the group's only identity. Equals and GetHashCode
            // compare Id alone, so two groups with the same title and flags are never equal.
            this.Id = Guid.NewGuid().ToString();
            this.Title = title;
            this.HelpId = helpId;
            this.StepGroupDisplayed = displayed;
            this.StepGroupEnabled = enabled;
            this.StepGroupExpanded = expanded;
        }
        #endregion Methods

        #region Properties

        /// <summary>
        /// Gets the help id.
        /// </summary>
        public string HelpId { get; private set; }

        /// <summary>
        /// Gets the id.
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        public virtual string Title
        {
            get
            {
                return this.innerTitle;
            }

            set
            {
                // Assigning an equal title raises nothing. Only the constructor rejects null, so a
                // later null title is stored and notified.
                if (!string.Equals(this.innerTitle, value, StringComparison.InvariantCulture))
                {
                    this.innerTitle = value;
                    this.NotifyOfPropertyChange("Title");
                }
            }
        }

        /// <summary>
        /// Get or set the group of step visibility.
        /// </summary>
        public virtual bool StepGroupDisplayed
        {
            get
            {
                return this.innerStepGroupDisplayed;
            }

            set
            {
                // Only a real change is stored and notified, and the enabled and expanded flags
                // below follow the same rule.
                if (this.innerStepGroupDisplayed != value)
                {
                    this.innerStepGroupDisplayed = value;
                    this.NotifyOfPropertyChange("StepGroupDisplayed");
                }
            }
        }

        /// <summary>
        /// Get or Set the Step of the group enabled property.
        /// </summary>
        public virtual bool StepGroupEnabled
        {
            get
            {
                return this.innerStepGroupEnabled;
            }

            set
            {
                if (this.innerStepGroupEnabled != value)
                {
                    this.innerStepGroupEnabled = value;
                    this.NotifyOfPropertyChange("StepGroupEnabled");
                }
            }
        }

        /// <summary>
        /// Get or set the status of the step, indicating if it is expanded.
        /// </summary>
        public virtual bool StepGroupExpanded
        {
            get
            {
                return this.innerStepGroupExpanded;
            }

            set
            {
                if (this.innerStepGroupExpanded != value)
                {
                    this.innerStepGroupExpanded = value;
                    this.NotifyOfPropertyChange("StepGroupExpanded");
                }
            }
        }

        /// <summary>
        /// Used to desactivate the notification of changed property on object inherited from INotifyPropertyChanged.
        /// </summary>
        public bool IsNotifying { get; set; }
        #endregion Properties

        #region NotifyPropertyChanged Members

        /// <summary>
        /// Notify a property to the Graphic framework XAML.
        /// </summary>
        /// <param name="propertyName">The property name which will be notified.</param>
        public virtual void NotifyOfPropertyChange(string propertyName)
        {
            // The event is raised only while IsNotifying is true, someone is subscribed and the
            // name is not null or empty. An empty name, which WPF reads as "all properties
            // changed", is dropped, so Refresh names each property instead.
            if (this.IsNotifying && (this.PropertyChanged != null) && (!string.IsNullOrEmpty(propertyName)))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Refresh all the property.
        /// </summary>
        public virtual void Refresh()
        {
            // Raises all four names whether or not the values changed, still subject to
            // IsNotifying. Id and HelpId are left out because only the constructor sets them.
            this.NotifyOfPropertyChange("Title");
            this.NotifyOfPropertyChange("StepGroupDisplayed");
            this.NotifyOfPropertyChange("StepGroupEnabled");
            this.NotifyOfPropertyChange("StepGroupExpanded");
        }
        #endregion NotifyPropertyChanged Members

        #region Equals
        /// <summary>
        /// Equals 
        /// </summary>
        /// <param name="obj">The parameter obj.</param>
        /// <returns>True , if equals; otherwise False.</returns>
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter cannot be cast to WizardGroup return false.
            WizardGroup wtesGroupToCompare = obj as WizardGroup;
            // Casting to object forces a plain reference null test. Subclasses of WizardGroup pass
            // the as-cast and are compared by Id too.
            if ((object)wtesGroupToCompare == null)
            {
                return false;
            }

            // Return true if the fields match
            return this.Id.Equals(wtesGroupToCompare.Id, StringComparison.InvariantCulture);
        }

        /// <summary>
        /// Equals interface method of System.IEquatable.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns>True if equals; otherwise False.</returns>
        public bool Equals(WizardGroup target)
        {
            // If parameter is null return false.
            if (target == null)
            {
                return false;
            }

            // Return true if the fields match
            return this.Id.Equals(target.Id, StringComparison.InvariantCulture);
        }

        /// <summary>
        /// GetHashCode override.
        /// </summary>
        /// <returns>Hash code of the object.</returns>
        public override int GetHashCode()
        {
            // The hash depends only on Id, which is set once in the constructor. A group therefore
            // keeps the same hash while it sits in a dictionary or set.
            return this.Id.GetHashCode();
        }
        #endregion Equals

        #region Private

        ///--------------------------------------------------------------------
        /// <summary>
        /// Verifies that the parameter is not null.
        /// </summary>
        /// <param name="argument">General object.</param>
        /// <param name="argumentName">General object's name.</param>
        /// <exception cref="ArgumentNullException">
        /// Return an ArgumentNullException if the is null.
        /// </exception>
        private static void CheckNullArgument(object argument, string argumentName)
        {
            if (argument == null)
            {
                throw new ArgumentNullException(argumentName);
            }
        }
        #endregion Private
    }
}
