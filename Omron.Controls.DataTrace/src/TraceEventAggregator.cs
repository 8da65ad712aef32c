namespace Omron.Controls.DataTrace
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Threading;
    using System.Windows.Threading;

    /// <summary>
    /// Summation wrapper for incoming Collection and Property changed events from the
    /// sources displayed.
    /// </summary>
    public class TraceEventAggregator : INotifyPropertyChanged, INotifyCollectionChanged, IDisposable
    {
        #region Fields

        /// <summary>
        /// The Dispatcher is used to invoke specific sink methods on the UI thread
        /// in case an update doesn't occur on the correct Thread.
        /// </summary>
        private readonly Dispatcher dispatcher;

        /// <summary>
        /// The Windows Forms context of the dispatcher's thread (the one that creates this), whose
        /// message loop runs the sink methods there.
        /// </summary>
        private readonly SynchronizationContext context = SynchronizationContext.Current;

        /// <summary>
        /// Refer to <see cref="PropertyChanged"/> event.
        /// </summary>
        private PropertyChangedEventHandler propertyChangedEvent;

        /// <summary>
        /// Refer to <see cref="CollectionChanged"/> event.
        /// </summary>
        private NotifyCollectionChangedEventHandler collectionChangedEvent;

        /// <summary>
        /// Collection of objects that have been registered for PropertyChanged event.
        /// </summary>
        private readonly List<INotifyPropertyChanged> propertyChangedGenerators = new List<INotifyPropertyChanged>();

        /// <summary>
        /// Collection of objects that have been registered for CollectionChanged event.
        /// </summary>
        private readonly List<INotifyCollectionChanged> collectionChangedGenerators = new List<INotifyCollectionChanged>();

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="TraceEventAggregator"/> class.
        /// </summary>
        /// <param name="dispatch">Pointer to reference thread dispatcher.</param>
        public TraceEventAggregator(Dispatcher dispatch)
        {
            // A null dispatcher is accepted and turns off thread marshalling.
            this.dispatcher = dispatch;
        }

        #region Events

        /// <summary>
        /// User is notified of <see cref="INotifyPropertyChanged.PropertyChanged"/> events through this
        /// handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler initial;
                PropertyChangedEventHandler toSet;
                // Lock-free subscribe: if another thread replaces the handler field between the
                // read and the exchange, CompareExchange returns a different value and the loop
                // retries with the fresh list, so no concurrent subscription is lost.
                do
                {
                    initial = this.propertyChangedEvent;
                    toSet = (PropertyChangedEventHandler)Delegate.Combine(initial, value);
                }
                while (initial != Interlocked.CompareExchange(ref this.propertyChangedEvent, toSet, initial));
            }

            remove
            {
                PropertyChangedEventHandler initial;
                PropertyChangedEventHandler toSet;
                do
                {
                    // Same retry loop as add. Removing a handler that was never added leaves the
                    // field unchanged, so the exchange succeeds at once.
                    initial = this.propertyChangedEvent;
                    toSet = (PropertyChangedEventHandler)Delegate.Remove(initial, value);
                }
                while (initial != Interlocked.CompareExchange(ref this.propertyChangedEvent, toSet, initial));
            }
        }

        /// <summary>
        /// User is notified of <see cref="INotifyCollectionChanged.CollectionChanged"/> events through
        /// this handler.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged
        {
            add
            {
                NotifyCollectionChangedEventHandler initial;
                NotifyCollectionChangedEventHandler toSet;
                do
                {
                    initial = this.collectionChangedEvent;
                    toSet = (NotifyCollectionChangedEventHandler)Delegate.Combine(initial, value);
                }
                while (initial != Interlocked.CompareExchange(ref this.collectionChangedEvent, toSet, initial));
            }

            remove
            {
                NotifyCollectionChangedEventHandler initial;
                NotifyCollectionChangedEventHandler toSet;
                do
                {
                    initial = this.collectionChangedEvent;
                    toSet = (NotifyCollectionChangedEventHandler)Delegate.Remove(initial, value);
                }
                while (initial != Interlocked.CompareExchange(ref this.collectionChangedEvent, toSet, initial));
            }
        }

        #endregion 

        /// <summary>
        /// When this object is disposing, remove any event handlers attached to the aggregating objects.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Register any event generators that might appear in the form's life-time.
        /// Registration is added once, all attribute updates will be automatic via reflection.
        /// </summary>
        /// <param name="observed">The object that generates events to be aggregated to the user
        /// </param>
        public void AggregateEvent(object observed)
        {
            // An object implementing both interfaces is registered for both events. An object
            // implementing neither is ignored without error.
            INotifyPropertyChanged propChangeEvent = observed as INotifyPropertyChanged;
            INotifyCollectionChanged collectionChangedEvent = observed as INotifyCollectionChanged;

            if (propChangeEvent != null)
            {
                this.AggregatePropertyChangedEvent(propChangeEvent);
            }

            if (collectionChangedEvent != null)
            {
                this.AggregateCollectionChangedEvent(collectionChangedEvent);
            }
        }

        /// <summary>
        /// Like <see cref="AggregateEvent"/>, but only deals with PropertyChanged.
        /// </summary>
        /// <param name="observed">The object that generates events to be aggregated to the user
        /// </param>
        private void AggregatePropertyChangedEvent(INotifyPropertyChanged observed)
        {
            // Registering the same object twice subscribes twice, so its changes are forwarded
            // twice. Each list entry is unsubscribed once on Dispose, so the counts still balance.
            observed.PropertyChanged += this.OnPropertyChanged;
            this.propertyChangedGenerators.Add(observed);
        }

        /// <summary>
        /// Like <see cref="AggregateEvent"/>, but only deals with CollectionChanged.
        /// </summary>
        /// <param name="observed">The object that generates events to be aggregated to the user
        /// </param>
        private void AggregateCollectionChangedEvent(INotifyCollectionChanged observed)
        {
            observed.CollectionChanged += this.OnCollectionChanged;
            this.collectionChangedGenerators.Add(observed);
        }

        /// <summary>
        /// Sink method receives all CollectionChanged events from generators that have
        /// been registered.
        /// </summary>
        /// <param name="sender">The object generating the event</param>
        /// <param name="e">The event information</param>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (this.collectionChangedEvent != null)
            {
                // Called off the dispatcher's thread, the method re-enters itself through a
                // synchronous Send, so the source thread blocks until UI handlers finish. With
                // no dispatcher, handlers run on the source's thread.
                if (this.dispatcher != null && !this.dispatcher.CheckAccess())
                {
                    this.context.Send(state => this.OnCollectionChanged(sender, e), null);
                }
                else
                {
                    this.collectionChangedEvent(sender, e);
                }
            }
        }

        /// <summary>
        /// Sink method receives all PropertyChanged events from generators that have
        /// been registered.
        /// </summary>
        /// <param name="sender">The object generating the event</param>
        /// <param name="e">The event information</param>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.propertyChangedEvent != null)
            {
                // Same marshalling as OnCollectionChanged: Send is synchronous, and a null
                // dispatcher means handlers run on whichever thread raised the change.
                if (this.dispatcher != null && !this.dispatcher.CheckAccess())
                {
                    this.context.Send(state => this.OnPropertyChanged(sender, e), null);
                }
                else
                {
                    this.propertyChangedEvent(sender, e);
                }
            }
        }

        /// <summary>
        /// Event clean-up method.
        /// </summary>
        /// <param name="disposing">True if clean-up should be carried out</param>
        private void Dispose(bool disposing)
        {
            // Sources are detached first so they no longer hold this aggregator through its sink
            // methods. Then the aggregator's own subscribers are dropped. A second call finds both
            // lists empty and both fields null and does nothing.
            if (disposing)
            {
                // Clean up the notification events
                foreach (INotifyPropertyChanged generator
                         in this.propertyChangedGenerators)
                {
                    generator.PropertyChanged -= this.OnPropertyChanged;
                }
                this.propertyChangedGenerators.Clear();
                if (this.propertyChangedEvent != null)
                {
                    foreach (var del in this.propertyChangedEvent.GetInvocationList())
                    {
                        this.PropertyChanged -= (PropertyChangedEventHandler)del;
                    }
                    this.propertyChangedEvent = null;
                }

                foreach (INotifyCollectionChanged generator
                         in this.collectionChangedGenerators)
                {
                    generator.CollectionChanged -= this.OnCollectionChanged;
                }
                this.collectionChangedGenerators.Clear();
                if (this.collectionChangedEvent != null)
                {
                    foreach (var del in this.collectionChangedEvent.GetInvocationList())
                    {
                        this.CollectionChanged -= (NotifyCollectionChangedEventHandler)del;
                    }
                    this.collectionChangedEvent = null;
                }
            }
        }
    }
}
