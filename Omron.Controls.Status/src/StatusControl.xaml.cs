/*
 * Shows the monitored properties of one status category, which it fetches from an
 * ICAStatusManager, as rows of a four-column GridView list. Callers must run Initialize with a
 * non-null manager and set StatusCategoryName before assigning Context, since assigning a new
 * context binds the category's monitor properties as the list's items. After Initialize, becoming
 * visible starts monitoring of that category and becoming hidden stops it. Once loaded, dragging a
 * column header is clamped to 50–300 pixels, and applications other than Std get a dedicated list
 * item style. Row selection is cancelled as soon as it happens.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Omron.Common.Resources;
using System.Globalization;
using System.Windows;
using Omron.Common.DataModel;
using Omron.Drives.Views;



namespace Omron.Controls.Status
{
    public partial class StatusControl : UserControl, INotifyPropertyChanged
    {
        private IContext context;
        public String StatusCategoryName { get; set; }
        private ICAStatusManager manager;
        private int languageID;
        private int MIN_WIDTH = 50;
        private int MAX_WIDTH = 300;

        /// <summary>
        /// Requires Initialize to have run first, since manager is null until then.
        /// </summary>
        public void StopMonitor()
        {
            manager.StopMonitor(StatusCategoryName);
        }

        public void StartMonitor()
        {
            manager.StartMonitor(StatusCategoryName);
        }

        public StatusControl()
        {
            InitializeComponent();
            LoadLocalizeStrings();
        }

        public void Initialize(ICAStatusManager manager)
        {
            if (manager == null)
            {
                throw new ArgumentException("Manager must be not null", "manager");
            }

            this.manager = manager;
            // Visibility-driven monitoring only begins once a manager exists, so these handlers
            // are attached here rather than in the constructor.
            this.IsVisibleChanged += StatusControl_IsVisibleChanged;
            this.IsEnabledChanged += StatusControl_IsEnabledChanged;
        }

        private void StatusControl_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            this.statusControl.IsEnabled = IsEnabled;
        }

        private void StatusControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // NewValue is the boxed new IsVisible value: true starts monitoring and false stops
            // it.
            if ((bool)(e.NewValue) == true)
            {
                StartMonitor();
            }
            else
            {
                StopMonitor();
            }
        }

        /// <summary>
        /// Accessed local device context.
        /// </summary>
        public IContext Context
        {
            get
            {
                return context;
            }
            set
            {
                // The comparison is by reference, so assigning the same context again neither
                // notifies nor rebinds.
                if (context != value)
                {
                    context = value;

                    OnPropertyChanged("Context");
                    BindItemSource();// setups item binding
                }
            }
        }

        private void BindItemSource()
        {
            // A null context leaves whatever ItemsSource was bound before in place.
            if (context != null)
            {
                // StatusCategoryName must already be set, because it selects which monitor
                // context's properties are shown.
                var monitorContext = manager.GetMonitorContext(StatusCategoryName);
                if (monitorContext != null)
                {
                    this.statusControl.ItemsSource = monitorContext.Properties;
                    this.statusControl.UpdateLayout();
                }
            }
        }

        private void StatusControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Passing true also delivers drag events that the column header has already marked
            // handled, which a plain event subscription would miss.
            this.statusControl.AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(Thumb_DragDelta), true);

            // This runs only at Loaded, so it uses the context present at that moment; if none is
            // set yet, no style is applied.
            this.ApplyApplicationDependentWpfStyle();
        }

        private void Thumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            Thumb t = e.OriginalSource as Thumb;
            // Only the resize gripper of a column header has a GridViewColumnHeader as its
            // templated parent; other thumbs, such as scrollbar thumbs, end here.
            GridViewColumnHeader h = t.TemplatedParent as GridViewColumnHeader;
            if (h == null)
            {
                return;
            }

            // The check uses the width after the drag has been applied, so dragging a column to 30
            // sets it to 50, and dragging to 350 sets it to 300.
            if (h.Column.ActualWidth < MIN_WIDTH)
            {
                h.Column.Width = MIN_WIDTH;
            }

            if (h.Column.ActualWidth > MAX_WIDTH)
            {
                h.Column.Width = MAX_WIDTH;
            }
        }


        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurrs when one of the properties is changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called by child when property has been changed
        /// </summary>
        /// <param name="property"></param>
        private void OnPropertyChanged(String property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
        #endregion

        /// <summary>
        /// To prevent an error when the clicked row shown in the object
        /// is swept by Monitoring and cannot be specified 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void statusControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // UnselectAll raises this event once more with nothing left selected, and that second
            // call then has nothing to clear.
            this.statusControl.UnselectAll();
        }

        public CultureInfo Culture
        {
            get
            {
                // Returns the culture shared by the resource strings, not a per-control value.
                return Omron.Common.Resources.Resources.Culture;
            }
        }

        /// <summary>
        /// Lanuage ID Declaration
        /// </summary>
        public int LanguageID
        {
            get
            {
                return languageID;
            }
            set
            {
                languageID = value;
            }
        }

        private void LoadLocalizeStrings()
        {
            // The headers are set by index, so the XAML GridView must define at least four columns
            // in this order.
            var view = statusControl.View as GridView;
            if (view != null)
            {
                // Co nguon: http://stackoverflow.com/questions/377849/changing-gridview-column-header-text
                view.Columns[0].Header = Omron.Common.Resources.Resources.Controls_Status_DisplayParameter;
                view.Columns[1].Header = Omron.Common.Resources.Resources.Controls_Status_Index;
                view.Columns[2].Header = Omron.Common.Resources.Resources.Controls_Status_Description;
                view.Columns[3].Header = Omron.Common.Resources.Resources.Controls_Status_Value;
            }
        }

        private void ApplyApplicationDependentWpfStyle()
        {
            if (this.context != null)
            {
                var app = StyleManager.GetApplicationTypeProperty(this.context.Properties, "Application", ApplicationType.CX);
                // Every application type other than Std gets the CX list item style.
                if (app != ApplicationType.Std)
                {
                    // TryFindResource returns null when the key is missing, so the XAML item style
                    // then stays in place.
                    var style = this.TryFindResource("cxDriveStatusControlListViewItemStyle") as Style;
                    if (style != null)
                    {
                        this.statusControl.ItemContainerStyle = style;
                    }
                }
            }
        }
    }
}
