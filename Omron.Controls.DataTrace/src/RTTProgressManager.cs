/*
 * Switches between two progress bars that share one on-screen position, so only one is shown at a
 * time. The stop bar is shown when idle and the animation bar while running. Both positions are
 * taken once, in the constructor, from where the bars already sit.
 */
using System.Windows.Forms;

namespace Omron.Controls.DataTrace
{
    public class RTTProgressManager : ProgressBarManager
    {
        private readonly ProgressBar stopAnimationBar;
        private readonly ProgressBar animationBar;

        private readonly int visibleX;
        private readonly int visibleY;
        private readonly int invisibleX;
        private readonly int invisibleY;

        #region Constructor

        public RTTProgressManager(ProgressBar stopAnimationBar, ProgressBar animationBar) : base(stopAnimationBar)
        {
            this.stopAnimationBar = stopAnimationBar;
            this.animationBar = animationBar;

            this.stopAnimationBar.Visible = true;
            this.animationBar.Visible = false;

            // The stop bar's starting spot becomes the shown position and the animation bar's
            // becomes the parking spot, so the bars must already be laid out this way when the
            // manager is built.
            this.visibleX = this.stopAnimationBar.Left;
            this.visibleY = this.stopAnimationBar.Top;
            this.invisibleX = this.animationBar.Left;
            this.invisibleY = this.animationBar.Top;
        }

        #endregion Constructor

        #region Methods

        public override void StartAnimation()
        {
            SetBarVisible(this.animationBar, true);
            SetBarVisible(this.stopAnimationBar, false);
        }

        public override void StopAnimation()
        {
            SetBarVisible(this.stopAnimationBar, true);
            SetBarVisible(this.animationBar, false);
        }

        /// <summary>
        /// A bar is moved before it is shown and hidden before it is moved, so it never appears in
        /// the parking spot.
        /// </summary>
        private void SetBarVisible(ProgressBar bar, bool visible)
        {
            if (visible)
            {
                bar.Left = this.visibleX;
                bar.Top = this.visibleY;
                bar.Visible = true;
            }
            else
            {
                bar.Visible = false;
                bar.Left = this.invisibleX;
                bar.Top = this.invisibleY;
            }
        }

        #endregion Methods
    }
}
