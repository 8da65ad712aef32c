using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Omron.Common.DataModel;
using Omron.Drives.WizardEngine;

namespace Omron.Controls.WpfBaseWizard
{
    /// <summary>
    /// WPT Page Implementation.
    /// </summary>
    public partial class WizardPage : Page, IWizardPage
    {
        #region Variables
        /// <summary>
        /// True if the step is ready to navigate in .
        /// </summary>
        private bool innerCanNavigateIn;

        /// <summary>
        /// True if the step control is ready to be navigate out.
        /// </summary>
        private bool innerCanNavigateOut;

        /// <summary>
        /// True if the step must be displayed.
        /// </summary>
        private bool innerStepDisplayed;

        /// <summary>
        /// True if the step must be enabled.
        /// </summary>
        private bool innerStepEnabled;

        /// <summary>
        /// The inner root dock panel style.
        /// </summary>
        private Style innerRootDockPanelStyle;

        /// <summary>
        /// The inner title border style.
        /// </summary>
        private Style innerTitleBorderStyle;

        /// <summary>
        /// The inner title label style.
        /// </summary>
        private Style innerTitleLabelStyle;

        /// <summary>
        /// The inner content scroll viewer style.
        /// </summary>
        private Style innerContentScrollViewerStyle;

        /// <summary>
        /// True if step has been initialized.
        /// </summary>
        private bool initialized;

        /// <summary>
        ///  The hosted control.
        /// </summary>
        private IWizardStep stepControl;

        /// <summary>
        /// The step title.
        /// </summary>
        private string innerStepTitle = string.Empty;
        #endregion Variables

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="WizardPage"/> class and make it as Single step.
        /// </summary>
        /// <param name="stepTitle">The step title.</param>
        /// <param name="group">The group.</param>
        /// <param name="helpId">The help id.</param>
        /// <param name="canNavigateIn">if set to <c>true</c> [can navigate in].</param>
        /// <param name="canNavigateOut">if set to <c>true</c> [can navigate out].</param>
        /// <param name="displayed">if set to <c>true</c> [displayed].</param>
        /// <param name="enabled">if set to <c>true</c> [enabled].</param>
        /// <exception cref="ArgumentNullException">If one parameter is null.</exception>
        public WizardPage(
            string stepTitle,
            IWizardGroup group,
            string helpId,
            bool canNavigateIn,
            bool canNavigateOut,
            bool displayed,
            bool enabled)
        {
            // This constructor hosts no step control, so stepControl stays null and
            // ContentPlaceHolder starts empty. OnParameterMonitorChanged and Dispose then have no
            // hosted step to forward to.
            CheckNullArgument(stepTitle, "stepTitle");
            CheckNullArgument(group, "group");
            CheckNullArgument(helpId, "helpId");

            this.InitializeComponent();

            // A bool field starts false, so without this line no PropertyChanged event would ever
            // be raised by this page.
            this.IsNotifying = true;
            this.Id = Guid.NewGuid().ToString();
            this.StepTitle = stepTitle;
            this.Group = group;
            this.HelpId = helpId;
            this.CanNavigateIn = canNavigateIn;
            this.CanNavigateOut = canNavigateOut;
            this.StepDisplayed = displayed;
            this.StepEnabled = enabled;

            // Loaded can fire again each time the page re-enters the visual tree. The initialized
            // flag keeps Initialize to the first time.
            this.Loaded += this.OnWizardPageLoaded;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WizardPage"/> class 
        ///  and make it as Single step..
        /// </summary>
        /// <param name="stepTitle">Step title.</param>
        /// <param name="group">Group.</param>
        /// <param name="stepControl">Step Control.</param>
        /// <param name="engine">Wizard Engine.</param>
        /// <param name="helpId">Help Id.</param>
        /// <param name="canNavigateIn">Can navigate in.</param>
        /// <param name="canNavigateOut">Can navigate out.</param>
        /// <param name="displayed">Is displayed.</param>
        /// <param name="enabled">Is enabled.</param>
        /// <exception cref="ArgumentNullException">If one parameter is null.</exception>
        /// <exception cref="ArgumentException">
        /// If stepControl doesnt implement IWizardStep
        /// </exception>
        public WizardPage(string stepTitle,
            IWizardGroup group,
            Control stepControl,
            IWizardEngine engine,
            string helpId,
            bool canNavigateIn,
            bool canNavigateOut,
            bool displayed,
            bool enabled)
        {
            // Every argument and the IWizardStep test are checked before the control is modified,
            // so a rejected call leaves the control's Engine and Page untouched.
            CheckNullArgument(stepControl, "stepControl");
            CheckNullArgument(engine, "engine");
            CheckNullArgument(stepTitle, "stepTitle");
            CheckNullArgument(group, "group");
            CheckNullArgument(helpId, "helpId");

            var iWizardStep = stepControl as IWizardStep;

            // The hosted control must be both a WPF Control and an IWizardStep. Otherwise an
            // ArgumentException naming stepControl is thrown.
            if (iWizardStep == null)
            {
                throw new ArgumentException("Hosted control must implements the IWizardStep interface", "stepControl");
            }

            // The step receives the engine and this page before InitializeComponent runs and
            // before any page property is set. At this moment StepTitle is empty, IsNotifying is
            // false, and ContentPlaceHolder and ParentScroll are null.
            iWizardStep.Engine = engine;
            iWizardStep.Page = this;

            this.InitializeComponent();

            this.IsNotifying = true;
            this.Id = Guid.NewGuid().ToString();
            this.StepTitle = stepTitle;
            this.Group = group;
            this.HelpId = helpId;
            this.CanNavigateIn = canNavigateIn;
            this.CanNavigateOut = canNavigateOut;
            this.StepDisplayed = displayed;
            this.StepEnabled = enabled;


            // This needs InitializeComponent first, because contentPlaceHolder and ParentScroll
            // are created when the XAML is loaded.
            this.ContentPlaceHolder.Content = stepControl;

            // outer scroll is added, so that it can be controlled from the content control  
            iWizardStep.SetScrollViewer(this.ParentScroll);

            this.Loaded += this.OnWizardPageLoaded;

            // setting the hosted control
            this.stepControl = iWizardStep;
        }
        #endregion Constructors

        #region Events

        /// <summary>
        /// The Property changed event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion Events

        #region Properties

        /// <summary>
        /// ScrollViewer of the Page.
        /// </summary>
        public ScrollViewer ContentScrollViewer
        {
            get
            {
                // When a step is hosted, this same instance is handed to it through
                // SetScrollViewer, so the step and callers of this property drive one viewer.
                return ParentScroll;
            }
        }

        /// <summary>
        /// Gets the content place holder.
        /// </summary>
        public ContentPresenter ContentPlaceHolder
        {
            get
            {
                return this.contentPlaceHolder;
            }
        }

        /// <summary>
        /// Get and Set if the step can navigate in.
        /// </summary>
        public bool CanNavigateIn
        {
            get
            {
                return this.innerCanNavigateIn;
            }

            set
            {
                // Only a real change is stored and notified, and every flag, title and style
                // setter on this page follows the same rule.
                if (this.innerCanNavigateIn != value)
                {
                    this.innerCanNavigateIn = value;
                    this.NotifyOfPropertyChange("CanNavigateIn");
                }
            }
        }

        /// <summary>
        /// Gets and Sets if the step can navigate out.
        /// </summary>
        public bool CanNavigateOut
        {
            get
            {
                return this.innerCanNavigateOut;
            }

            set
            {
                if (this.innerCanNavigateOut != value)
                {
                    this.innerCanNavigateOut = value;
                    this.NotifyOfPropertyChange("CanNavigateOut");
                }
            }
        }

        /// <summary>
        /// This method is called from the wizard engine ,when the host need to
        /// change its state.
        /// </summary>
        /// <param name="pars">Parameter monitor list.</param>
        public virtual void OnParameterMonitorChanged(ICollection<ICAParameter> pars)
        {
            // stepControl is null when the page was built without a hosted control, and the call
            // is then ignored.
            if (this.stepControl != null)
            {
                this.stepControl.OnParameterMonitorChanged(pars);
            }
        }

        /// <summary>
        /// Gets the group is inside the step.
        /// </summary>
        public IWizardGroup Group { get; private set; }

        /// <summary>
        /// Gets the help id of the step.
        /// </summary>
        public string HelpId { get; private set; }

        /// <summary>
        /// Gets the unique id of the step.
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether gets or sets used to desactivate the notification of changed property on object inherited from INotifyPropertyChanged.
        /// </summary>
        public bool IsNotifying { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the step must be displayed to the user.
        /// if it must be not displayed the step is not visible nor navigable.
        /// </summary>
        public bool StepDisplayed
        {
            get
            {
                return this.innerStepDisplayed;
            }

            set
            {
                if (this.innerStepDisplayed != value)
                {
                    this.innerStepDisplayed = value;
                    this.NotifyOfPropertyChange("StepDisplayed");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether  the step must be enabled.
        /// if it must be not enable the step visible and not navigable.
        /// </summary>
        public bool StepEnabled
        {
            get
            {
                return this.innerStepEnabled;
            }

            set
            {
                if (this.innerStepEnabled != value)
                {
                    this.innerStepEnabled = value;
                    this.NotifyOfPropertyChange("StepEnabled");
                }
            }
        }

        /// <summary>
        /// Gets or sets the step title.
        /// </summary>
        public string StepTitle
        {
            get
            {
                return this.innerStepTitle;
            }

            set
            {
                // Titles are compared with the invariant culture. Only the constructor rejects
                // null, so a later null title is stored and notified.
                if (!string.Equals(this.innerStepTitle, value, StringComparison.InvariantCulture))
                {
                    this.innerStepTitle = value;
                    this.NotifyOfPropertyChange("StepTitle");
                }
            }
        }

        /// <summary>
        /// Gets or sets the root dock panel style.
        /// </summary>
        public Style RootDockPanelStyle
        {
            get
            {
                return this.innerRootDockPanelStyle;
            }

            set
            {
                // Assigning the same Style instance again raises nothing. Null is accepted and
                // clears the element's explicit style through the XAML binding.
                if (value != this.innerRootDockPanelStyle)
                {
                    this.innerRootDockPanelStyle = value;
                    this.NotifyOfPropertyChange("RootDockPanelStyle");
                }
            }
        }
        /// <summary>
        /// Gets or sets the title border style.
        /// </summary>
        public Style TitleBorderStyle
        {
            get
            {
                return this.innerTitleBorderStyle;
            }

            set
            {
                if (value != this.innerTitleBorderStyle)
                {
                    this.innerTitleBorderStyle = value;
                    this.NotifyOfPropertyChange("TitleBorderStyle");
                }
            }
        }
        /// <summary>
        /// Gets or sets the title label style.
        /// </summary>
        public Style TitleLabelStyle
        {
            get
            {
                return this.innerTitleLabelStyle;
            }

            set
            {
                if (value != this.innerTitleLabelStyle)
                {
                    this.innerTitleLabelStyle = value;
                    this.NotifyOfPropertyChange("TitleLabelStyle");
                }
            }
        }
        /// <summary>
        /// Gets or sets the content scroll viewer style.
        /// </summary>
        public Style ContentScrollViewerStyle
        {
            get
            {
                return this.innerContentScrollViewerStyle;
            }

            set
            {
                if (value != this.innerContentScrollViewerStyle)
                {
                    this.innerContentScrollViewerStyle = value;
                    this.NotifyOfPropertyChange("ContentScrollViewerStyle");
                }
            }
        }
        #endregion Properties

        #region NotifyPropertyChanged Members
        /// <summary>
        /// Notify a property to the Graphic framework XAML.
        /// </summary>
        /// <param name="propertyName">The property name which will be notified.</param>
        public virtual void NotifyOfPropertyChange(string propertyName)
        {
            // This needs IsNotifying, a subscriber and a non-empty name. An empty name is dropped
            // rather than read as all properties.
            if (this.IsNotifying && (this.PropertyChanged != null) && (!string.IsNullOrEmpty(propertyName)))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Refresh all the properties.
        /// </summary>
        public virtual void Refresh()
        {
            // Raises every notifiable name regardless of change, subject to IsNotifying. A new
            // notifying property must be added here to be refreshed.
            this.NotifyOfPropertyChange("CanNavigateIn");
            this.NotifyOfPropertyChange("CanNavigateOut");
            this.NotifyOfPropertyChange("StepDisplayed");
            this.NotifyOfPropertyChange("StepEnabled");
            this.NotifyOfPropertyChange("StepTitle");
            this.NotifyOfPropertyChange("RootDockPanelStyle");
            this.NotifyOfPropertyChange("TitleBorderStyle");
            this.NotifyOfPropertyChange("TitleLabelStyle");
            this.NotifyOfPropertyChange("ContentScrollViewerStyle");
        }
        #endregion NotifyPropertyChanged Members

        #region Methods

        /// <summary>
        /// This method add a resource dictionary to the step.
        /// </summary>
        /// <param name="resourceDictionary">
        /// A valid resource dictionary.
        /// </param>
        public void AddResourceDictionary(ResourceDictionary resourceDictionary)
        {
            // A null dictionary is ignored. Dictionaries are merged in call order, and for a
            // duplicate key the one added later wins.
            if (resourceDictionary != null)
            {
                this.Resources.MergedDictionaries.Add(resourceDictionary);
            }
        }

        /// <summary>
        /// Dispose  and release all resource.
        /// </summary>
        public void Dispose()
        {
            // Detaching Loaded means a page disposed before its first load never runs Initialize.
            // The hosted step is disposed here along with the page.
            this.Loaded -= this.OnWizardPageLoaded;

            if (this.stepControl != null)
            {
                this.stepControl.Dispose();
            }
        }
        #endregion Methods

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

        /// <summary>
        /// Called when [wizard page loaded].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void OnWizardPageLoaded(object sender, RoutedEventArgs e)
        {
            // initializing, the first time the step is loaded.
            if (!this.initialized)
            {
                // The flag is set only after Initialize returns, so if Initialize throws, the next
                // Loaded event tries again.
                this.Initialize();
                this.initialized = true;
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            // These are local values, which in WPF take precedence over style setters. Any setter
            // for these properties in RootDockPanelStyle, TitleBorderStyle, TitleLabelStyle or
            // ContentScrollViewerStyle is therefore overridden once the page first loads.
            this.rootDockPanel.LastChildFill = true;
            this.titleBorder.BorderThickness = new Thickness(1);
            this.titleBorder.BorderBrush = Brushes.Black;
            this.titleLabel.FontSize = 14;
            this.titleLabel.FontFamily = new FontFamily("Arial");
            this.titleLabel.FontWeight = FontWeights.Bold;
            this.titleLabel.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            this.titleLabel.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            // This also overwrites any scroll bar visibility the hosted step set on the shared
            // ScrollViewer before the first Loaded event.
            this.ParentScroll.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            this.ParentScroll.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
        }
        #endregion Private
    }
}
