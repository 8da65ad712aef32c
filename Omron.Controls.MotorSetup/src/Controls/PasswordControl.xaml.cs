/*
 * Checks the text typed into the password box against the Password property when the OK button is
 * clicked, and reports the match through PasswordChecked. The constructor fills the labels from
 * localized resources. Clear shows the error text and empties the box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Omron.Common.Resources;

namespace Omron.Controls.MotorSetup.Controls
{
    /// <summary>
    /// PasswordControl.xaml 的交互逻辑
    /// </summary>
    public partial class PasswordControl : UserControl
    {
        public PasswordControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the named elements this method
            // assigns.
            LoadResources();
        }

        private void LoadResources()
        {
            this.lbPassword.Content     = Omron.Common.Resources.Resources.Controls_MotorSetup_AccessCodeTitle;
            this.btnOk.Content          = Omron.Common.Resources.Resources.Dialog_OkButton_Text;
            this.NotPassword.Text       = Omron.Common.Resources.Resources.Controls_MotorSetup_AccessCodeError;
        }

        private event EventHandler<PasswordCheckedEventArgs> _PasswordChecked;
        public event EventHandler<PasswordCheckedEventArgs> PasswordChecked
        {
            add { _PasswordChecked += value; }
            remove { _PasswordChecked -= value; }
        }

        private void LoginClick(object sender, RoutedEventArgs e)
        {
            // With no Password set, a click raises no event, so handlers get neither result.
            if (null == Password)
            {
                return;
            }

            bool isCorrow = false;

            // String.Equals is ordinal and case-sensitive, so a stored "abc" with "ABC" typed
            // reports false.
            if (Password.Equals(this.passwordBox1.Password))
            {
                isCorrow = true;
            }

            // Skipping the call when nothing subscribed avoids invoking a null delegate.
            if (null != _PasswordChecked)
            {
                _PasswordChecked(this, new PasswordCheckedEventArgs() { IsCorrected = isCorrow });
            }
        }

        public void Clear()
        {
            this.NotPassword.Visibility = Visibility.Visible;
            this.passwordBox1.Clear();
        }

        public String Password
        {
            get;
            set;
        }

        private void OnPasswordBoxContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Marking the event handled stops the password box's context menu from opening.
            e.Handled = true;
        }
    }
}
