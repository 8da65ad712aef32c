namespace Omron.Controls.MotorSetup.Controls
{
    using System.Windows.Controls;

    /// <summary>
    /// Define a secure password box
    /// </summary>
    public class SecurePasswordBox : TextBox
    {
        /// <summary>
        /// Password character
        /// </summary>
        private char pwdChar = '●';

        /// <summary>
        /// Password content
        /// </summary>
        private string password = string.Empty;

        /// <summary>
        /// Dirty base flag as textbox
        /// </summary>
        private bool dirtyBaseText;

        /// <summary>
        /// Gets or sets password text
        /// </summary>
        public new string Text
        {
            get
            {
                return this.password;
            }

            set
            {
                // The real characters are kept here while the base TextBox only ever holds mask
                // characters, so the two lengths match after every update.
                this.password = value;
                this.BaseText = new string(this.pwdChar, value.Length);
            }
        }

        /// <summary>
        /// Gets or sets base text as textbox
        /// </summary>
        private string BaseText
        {
            get
            {
                return base.Text;
            }

            set
            {
                // The flag makes OnTextChanged ignore the change raised by writing the mask, which
                // would otherwise re-enter and treat mask characters as input.
                this.dirtyBaseText = true;
                base.Text = value;
                this.dirtyBaseText = false;
            }
        }

        /// <summary>
        /// Seutp on text changed event
        /// </summary>
        /// <param name="e">The <see cref="TextChangedEventArgs"/> instance containing the event data.</param>
        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            if (this.dirtyBaseText)
            {
                return;
            }

            string txt = this.BaseText;
            int startIndex = this.SelectionStart;
            if (txt.Length < this.password.Length)
            {
                // A shorter base text means characters were deleted; the removed run is assumed to
                // start at the caret, e.g. 5 chars with 3 left and caret at 1 removes indices 1
                // and 2.
                this.password = this.password.Remove(startIndex, this.password.Length - txt.Length);
            }

            if (!string.IsNullOrEmpty(txt))
            {
                for (int i = 0; i < txt.Length; i++)
                {
                    // Any character that is not the mask character is newly typed input to merge
                    // into the real password at the same index.
                    if (txt[i] != this.pwdChar)
                    {
                        // Equal lengths mean the typed character replaced a masked one, so it is
                        // swapped in place rather than inserted.
                        if (this.BaseText.Length == this.password.Length)
                        {
                            this.password = this.password.Remove(i, 1).Insert(i, txt[i].ToString());
                        }
                        else
                        {
                            this.password = this.password.Insert(i, txt[i].ToString());
                        }
                    }
                }

                // Re-masking resets the caret, so the saved start index is restored afterwards.
                this.BaseText = new string(this.pwdChar, this.password.Length);
                this.SelectionStart = startIndex;
            }

            base.OnTextChanged(e);
        }
    }
}
