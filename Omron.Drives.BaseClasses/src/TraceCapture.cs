namespace Omron.Drives.BaseClasses
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Omron.Common.DataModel;

    /// <summary>
    /// Provides an implementation for the trace capture object that is used by the client.
    /// </summary>
    public class TraceCapture : ICATraceCapture, IDisposable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TraceCapture"/> class.
        /// </summary>
        public TraceCapture()
        {
            // Initialize all collection objects
            this.Parameters = new Collection<ICAParameter>();
            // Both collections are created here and their setters are private, so they are never
            // null. Callers add to them rather than replace them.
            this.Traces = new List<ICATracePlot>();
        }

        /// <summary>
        /// Gets or sets the Description string.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets the collection of <see cref="ICAParameter"/> objects stored in the dictionary.
        /// </summary>
        /// <value>
        /// Objects representing the parameters on a dictionary.
        /// </value>
        public ICollection<ICAParameter> Parameters { get; private set; }

        /// <summary>
        /// Gets the collection containing the output points.
        /// </summary>
        /// <value>Listing of ICATracePlot</value>
        public List<ICATracePlot> Traces { get; private set; }

        /// <summary>
        /// Performs disposal of managed and unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Performs disposal of managed and unmanaged resources.
        /// </summary>
        /// <param name="disposing">
        /// if set to <c>true</c> performs disposal of managed and unmanaged resources.
        /// </param>
        private void Dispose(bool disposing)
        {
            // Every plot in Traces must implement IDisposable. Otherwise the cast throws
            // InvalidCastException, and the plots after it are neither disposed nor cleared.
            if (disposing)
            {
                // Dispose and Clear the list of traces
                foreach (var tracePlot in this.Traces)
                {
                    ((IDisposable)tracePlot).Dispose();
                }

                // Removing the disposed plots keeps them from being reached through Traces.
                this.Traces.Clear();
            }
        }
    }
}
