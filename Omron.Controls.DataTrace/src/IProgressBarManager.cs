using System;

namespace Omron.Controls.DataTrace
{
    /// <summary>
    /// The interface defines progess bar manager
    /// </summary>
    public interface IProgressBarManager
    {
        /// <summary>
        /// Gets a value indicating whether [invoke required].
        /// </summary>
        /// <value><c>true</c> if [invoke required]; otherwise, <c>false</c>.</value>
        bool InvokeRequired { get; }

        /// <summary>
        /// Gets or sets the maximum.
        /// </summary>
        /// <value>The maximum.</value>
        int Maximum { get; set; }

        /// <summary>
        /// Gets or sets the minimum.
        /// </summary>
        /// <value>The minimum.</value>
        int Minimum { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        int Value { get; set; }

        /// <summary>
        /// Starts the animation.
        /// </summary>
        void StartAnimation();

        /// <summary>
        /// Stops the animation.
        /// </summary>
        void StopAnimation();

        /// <summary>
        /// Invoke the specified method on the UI thread.
        /// </summary>
        void Invoke(Delegate method);

        /// <summary>
        /// Invokes the specified method on the UI thread with the specified arguments.
        /// </summary>
        /// <param name="method">The method.</param>
        /// <param name="args">The args.</param>
        void Invoke(Delegate method, params object[] args);

        /// <summary>
        /// Increments the specified unit worked.
        /// </summary>
        /// <param name="unitsWorked">The unit worked.</param>
        void Increment(int unitsWorked);

        /// <summary>
        /// Invalidates this instance.
        /// </summary>
        void Invalidate();
    }
}
