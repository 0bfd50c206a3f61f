/*
 * Bridges a COM object's connection point to two .NET events, one for video output and one for
 * audio output. The constructor keeps the object as a connection point container. The first
 * handler added looks up the connection point through Init, and every add advises a new sink
 * helper on that point and records the cookie it returns. Removing a handler unadvises its helper,
 * and removing the last helper releases the connection point so that a later add starts over.
 * Adds, removes and the finalizer, which Dispose runs, each lock on the provider instance while
 * they use the connection point and the helper list.
 */
namespace PMCapLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    using System.Threading;
    using System.Runtime.InteropServices.ComTypes;
    
    /// <summary>
    /// The interface's events are implemented explicitly further down and forward to the public add
    /// and remove methods, so both ways of subscribing go through the same locking.
    /// </summary>
    internal sealed class _DPMCapEvents_EventProvider : PMCapLib._DPMCapEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set once by the constructor and read only by Init, to look up the connection point again
        /// after the last handler is removed.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds one sink helper per successful add. It is null before the first add, after the
        /// last removal and after finalization.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// A null value means no connection is open, and the add methods use that test to decide
        /// whether to call Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // The identifier of the outgoing interface whose connection point is requested.
            System.Guid tempid = new System.Guid(new byte[] {
                        23,
                        185,
                        9,
                        197,
                        74,
                        203,
                        50,
                        73,
                        185,
                        81,
                        89,
                        4,
                        32,
                        221,
                        46,
                        187});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tempid, out tempConnectionPoint);
            this.m_ConnectionPoint = tempConnectionPoint;
            // A fresh list replaces any earlier one, which is sound because Init only runs while
            // the connection point is null and the list has been cleared with it.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public void add_VideoOutEvents(PMCapLib._DPMCapEvents_VideoOutEventsEventHandler handler)
        {
            PMCapLib._DPMCapEvents_SinkHelper helper;
            System.Int32 cookie;
            bool lockTaken = false;

            try
            {
                // Passing lockTaken by reference lets the finally block release the monitor only
                // if it was actually acquired.
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }

                helper = new PMCapLib._DPMCapEvents_SinkHelper();
                cookie = 0;
                // Advise comes before the helper is added to the list, so if it throws, no helper
                // without a valid cookie is recorded.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                // The cookie lets the remove method and the finalizer unadvise exactly this
                // subscription.
                helper.m_dwCookie = cookie;
                helper.m_VideoOutEventsDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        public void remove_VideoOutEvents(PMCapLib._DPMCapEvents_VideoOutEventsEventHandler handler)
        {
            int count;
            PMCapLib._DPMCapEvents_SinkHelper helper;
            System.Int32 i;
            bool lockTaken = false;

            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // A null list means nothing is advised, so removing a handler that was never added
                // does nothing.
                if ((this.m_aEventSinkHelpers != null))
                {
                    count = this.m_aEventSinkHelpers.Count;

                    for (i = 0; (i < count); i = (i + 1))
                    {
                        helper = ((PMCapLib._DPMCapEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Only the first matching helper is removed. Helpers made for the audio
                        // event have a null video delegate and are skipped. Adding the same
                        // handler twice creates two helpers, so it takes two removes to detach it
                        // fully.
                        if (((helper.m_VideoOutEventsDelegate != null) 
                                    && helper.m_VideoOutEventsDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The count was read before RemoveAt, so a value of 1 means the list
                            // is now empty and the whole connection can be dropped.
                            if ((count == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }

                            // Leaving the loop here is required: RemoveAt has shifted the later
                            // indexes and made count stale, so continuing would skip an entry or
                            // read past the end.
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        public void add_AudioOutEvent(PMCapLib._DPMCapEvents_AudioOutEventEventHandler handler)
        {
            PMCapLib._DPMCapEvents_SinkHelper helper;
            System.Int32 cookie;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }

                helper = new PMCapLib._DPMCapEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_AudioOutEventDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        public void remove_AudioOutEvent(PMCapLib._DPMCapEvents_AudioOutEventEventHandler handler)
        {
            int count;
            PMCapLib._DPMCapEvents_SinkHelper helper;
            System.Int32 i;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null))
                {
                    count = this.m_aEventSinkHelpers.Count;

                    for (i = 0; (i < count); i = (i + 1))
                    {
                        helper = ((PMCapLib._DPMCapEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));

                        // Same matching as for the video event, but on the audio delegate, so
                        // video helpers are passed over.
                        if (((helper.m_AudioOutEventDelegate != null) 
                                    && helper.m_AudioOutEventDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // When the last audio or video helper goes, the connection point is
                            // released and both fields are reset, so the next add calls Init
                            // again.
                            if ((count == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Subscribing through the interface and calling add_VideoOutEvents directly end up in the
        /// same code.
        /// </summary>
        event PMCapLib._DPMCapEvents_VideoOutEventsEventHandler PMCapLib._DPMCapEvents_Event.VideoOutEvents
        {
            add { this.add_VideoOutEvents(value); }
            remove { this.remove_VideoOutEvents(value); }
        }

        event PMCapLib._DPMCapEvents_AudioOutEventEventHandler PMCapLib._DPMCapEvents_Event.AudioOutEvent
        {
            add { this.add_AudioOutEvent(value); }
            remove { this.remove_AudioOutEvent(value); }
        }

        /// <summary>
        /// The cast throws if the object is not a connection point container. No connection is made
        /// until the first handler is added.
        /// </summary>
        public _DPMCapEvents_EventProvider(object pContainer)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(pContainer));
        }
        
        /// <summary>
        /// Unadvises every sink helper still advised and releases the connection point. A failure
        /// here is ignored, as a finalizer must not throw.
        /// </summary>
        ~_DPMCapEvents_EventProvider()
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint != null))
                {
                    // The fields are copied and cleared before any Unadvise call, so the provider
                    // ends up disconnected even if an Unadvise throws partway through the loop.
                    System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = this.m_ConnectionPoint;
                    System.Collections.ArrayList helpers = this.m_aEventSinkHelpers;
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                    foreach (PMCapLib._DPMCapEvents_SinkHelper helper in helpers)
                    {
                        connectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        public void Dispose()
        {
            // C# does not allow a direct call to Finalize, so the finalizer above is run through
            // reflection.
            this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            // Suppressing finalization stops the GC from running the finalizer a second time. A
            // second run would find the connection point null and do nothing.
            System.GC.SuppressFinalize(this);
        }
    }
}
