/*
 * Exercises the ActiveX wrappers and the COM event provider without a real capture control. The
 * first class pushes events in through AxPMCapEventMulticaster and checks that they reach the
 * AxPMCap handlers with the wrapper as sender. It also checks that calls on wrappers with no
 * control behind them throw an exception naming the method. The second class hands
 * _DPMCapEvents_EventProvider a managed connection point and follows its cookies as handlers are
 * added, removed and disposed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using AxPMCapLib;
using AxScreenRecLib;
using PMCapLib;
using Xunit;

namespace Tests
{
    public class CaptureWrapperTests
    {
        [Fact]
        public void BufferEventsReachAxPMCapHandlersWithControlAsSender()
        {
            AxPMCap capture = new AxPMCap();
            List<string> received = new List<string>();
            capture.VideoOutEvents += (sender, e) => received.Add((sender == capture) + " video " + e.pBuf + " " + e.nLen);
            capture.AudioOutEvent += (sender, e) => received.Add((sender == capture) + " audio " + e.pBuf + " " + e.nLen);

            // The multicaster takes the place of the COM control calling in; each call should
            // surface as the matching event on capture.
            AxPMCapEventMulticaster control = new AxPMCapEventMulticaster(capture);
            control.VideoOutEvents(4096, 100);
            control.AudioOutEvent(8192, 20);

            // True in each entry shows the sender was capture itself, and the order shows each
            // call reached only its own handler.
            Assert.Equal(new[] { "True video 4096 100", "True audio 8192 20" }, received);
        }

        [Fact]
        public void CallWithoutControlThrowsNamingMethod()
        {
            // These wrappers are never placed on a form, so no ActiveX control exists behind them
            // and each call fails with InvalidActiveXStateException.
            AxHost.InvalidActiveXStateException start = Assert.Throws<AxHost.InvalidActiveXStateException>(() => new AxPMCap().Start(0, 0, 10, 10));
            Assert.Contains("Start", start.ToString());
            AxHost.InvalidActiveXStateException record = Assert.Throws<AxHost.InvalidActiveXStateException>(() => new AxScreenRec().StartRecord("a.flv"));
            Assert.Contains("StartRecord", record.ToString());
        }
    }

    public class EventProviderTests
    {
        /// <summary>
        /// A connection point container with one managed connection point.
        /// </summary>
        class ConnectionPoint : IConnectionPointContainer, IConnectionPoint
        {
            /// <summary>
            /// Records the interface GUID the provider asks for, which must be that of
            /// _DPMCapEvents.
            /// </summary>
            public Guid Requested;
            public readonly Dictionary<int, object> Sinks = new Dictionary<int, object>();
            /// <summary>
            /// Cookies count up from 1, so the first sink advised is 1 and the second 2, the keys
            /// the test reads Sinks with.
            /// </summary>
            int nextCookie = 1;

            public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
            {
                Requested = riid;
                ppCP = this;
            }

            public void Advise(object pUnkSink, out int pdwCookie)
            {
                pdwCookie = nextCookie++;
                Sinks.Add(pdwCookie, pUnkSink);
            }

            public void Unadvise(int dwCookie)
            {
                Sinks.Remove(dwCookie);
            }

            /// <summary>
            /// These throw, so the test fails if the provider calls anything beyond find, advise
            /// and unadvise.
            /// </summary>
            public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotSupportedException(); }
            public void GetConnectionInterface(out Guid pIID) { throw new NotSupportedException(); }
            public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { throw new NotSupportedException(); }
            public void EnumConnections(out IEnumConnections ppEnum) { throw new NotSupportedException(); }
        }

        [Fact]
        public void ProviderAdvisesSinkAndUnadvisesOnlyItsOwnCookie()
        {
            ConnectionPoint connectionPoint = new ConnectionPoint();
            _DPMCapEvents_Event events = new _DPMCapEvents_EventProvider(connectionPoint);
            List<string> calls = new List<string>();
            PMCapLib._DPMCapEvents_VideoOutEventsEventHandler first = (pBuf, nLen) => calls.Add("first " + pBuf + " " + nLen);
            PMCapLib._DPMCapEvents_AudioOutEventEventHandler second = (pBuf, nLen) => calls.Add("second " + pBuf + " " + nLen);
            // Each handler added gets its own advised sink: first gets cookie 1 and second gets
            // cookie 2.
            events.VideoOutEvents += first;
            events.AudioOutEvent += second;

            Assert.Equal(typeof(_DPMCapEvents).GUID, connectionPoint.Requested);
            ((_DPMCapEvents)connectionPoint.Sinks[1]).VideoOutEvents(7, 8);
            ((_DPMCapEvents)connectionPoint.Sinks[2]).AudioOutEvent(9, 10);
            Assert.Equal(new[] { "first 7 8", "second 9 10" }, calls);

            events.VideoOutEvents -= first;
            // Removing first unadvises cookie 1 only; the sink for second stays until Dispose
            // unadvises it.
            Assert.Equal(new[] { 2 }, connectionPoint.Sinks.Keys);
            ((IDisposable)events).Dispose();
            Assert.Empty(connectionPoint.Sinks);
        }
    }
}
