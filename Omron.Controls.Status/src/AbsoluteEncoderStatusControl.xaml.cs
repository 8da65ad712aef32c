/*
 * Wraps an inner StatusControl panel to show encoder monitor values, with buttons that clear
 * encoder errors and battery alarms through the device's encoder manager. Setting Context first
 * gives the panel the device's encoder manager and its first supported monitor category, and only
 * then hands over the context, because the panel's Context setter binds its items using that
 * manager and category. Enable state, start and stop monitoring, and the language ID are all
 * passed straight through to the panel.
 */
using System;
 using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Omron.Common.Resources;
using Omron.Drives.Views;

namespace Omron.Controls.Status
{
    /// <summary>
    /// Interaction logic for AbsoluteEncoderStatusControl.xaml
    /// </summary>
    public partial class AbsoluteEncoderStatusControl : UserControl
    {
        private int languageID;

        public AbsoluteEncoderStatusControl()
        {
            InitializeComponent();
            // Without this handler the inner panel would keep its own enabled state when this
            // control is disabled.
            this.IsEnabledChanged += new DependencyPropertyChangedEventHandler(AbsoluteEncoderStatusControl_IsEnabledChanged);

            // Button captions are read from the resources only once, at construction, so a later
            // culture change is not reapplied.
            LoadLocalizeStrings();
        }

        private void AbsoluteEncoderStatusControl_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            pnlControlHost.IsEnabled = this.IsEnabled;
        }

        /// <summary>
        /// Accessed local device context.
        /// </summary>
        public IContext Context
        {
            set
            {
                this.pnlControlHost.Initialize(value.Device.EncoderManager);
                // FirstOrDefault yields null when the manager reports no supported categories.
                this.pnlControlHost.StatusCategoryName = value.Device.EncoderManager.SupportedMonitorCategories.FirstOrDefault();
                this.pnlControlHost.Context = value;

                LanguageID = (int)Context.Properties["Language"];
            }
            get
            {
                return pnlControlHost.Context;
            }
        }

        /// <summary>
        /// Stop monitoring
        /// </summary>
        public void StopMonitor()
        {
            this.pnlControlHost.StopMonitor();
        }

        /// <summary>
        /// Start monitoring
        /// </summary>
        public void StartMonitor()
        {
            this.pnlControlHost.StartMonitor();
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btnEncoderErrorClear(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only InvalidOperationException is swallowed, so the click then has no visible
                // effect; any other exception still propagates.
                Context.Device.EncoderManager.ClearEncoder();
            }
            catch (InvalidOperationException)
            {
                // Show nothing
            }
        }

        private void btnErrorBatteryClear(object sender, RoutedEventArgs e)
        {
            try
            {
                Context.Device.EncoderManager.ClearBattery();
            }
            catch (InvalidOperationException)
            {
                // Show nothing
            }
        }

        private void LoadLocalizeStrings()
        {
            this.btnDataEncoderErrorClear.Content = Omron.Common.Resources.Resources.Controls_Status_DeleteMulturnDataEncoderErrorClear;
            this.btnDriveCurrentErrorAndBatteryClearAlarm.Content = Omron.Common.Resources.Resources.Controls_Status_DriveCurrentErrorAndBatteryAlarmClear;
            this.btnHelp.Content = Omron.Common.Resources.Resources.Controls_Status_Help;
        }

        /// <summary>
        /// Language ID Description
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
                // The panel gets the same ID, so both controls stay in step.
                pnlControlHost.LanguageID = value;
            }
        }
    }
}
