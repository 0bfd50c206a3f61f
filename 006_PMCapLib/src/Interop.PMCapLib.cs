/*
 * Declares the managed bindings for a COM capture component that is reached through IDispatch.
 * These are a dispatch interface of commands, a dispatch interface of outgoing events, the coclass
 * that implements both, and a sink helper that relays event calls to delegates. A caller creates
 * PMCap, which the runtime maps to PMCapClass, and every command is dispatched to the component by
 * its DispId. When the component raises an event, the call lands on a sink helper, which passes
 * its two integers unchanged to the stored delegate for that event.
 */
namespace PMCapLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Outgoing interface that the component calls into, so DispId 1 and DispId 2 are what identify
    /// each event, not the method names.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("C509B917-CB4A-4932-B951-590420DD2EBB"), TypeLibType((short) 0x1000)]
    public interface _DPMCapEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        void VideoOutEvents(int pBuf, int nLen);
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AudioOutEvent(int pBuf, int nLen);
    }

    /// <summary>
    /// Receives the component's event calls and keeps one delegate per event, so a single instance
    /// can relay both events.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _DPMCapEvents_SinkHelper : _DPMCapEvents
    {
        /// <summary>
        /// A null delegate means nobody is subscribed, and the matching event call then does
        /// nothing.
        /// </summary>
        public _DPMCapEvents_VideoOutEventsEventHandler m_VideoOutEventsDelegate;
        public _DPMCapEvents_AudioOutEventEventHandler m_AudioOutEventDelegate;
        /// <summary>
        /// Holds a connection cookie slot, and it stays 0 until some code assigns it.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Internal, so only code in this assembly can create sinks; the fields are reset
        /// explicitly although these are already their default values.
        /// </summary>
        internal _DPMCapEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_VideoOutEventsDelegate = null;
            this.m_AudioOutEventDelegate = null;
        }

        /// <summary>
        /// The component's audio event arrives here through DispId 2, and the two values are
        /// forwarded to the delegate as received.
        /// </summary>
        public void AudioOutEvent(int a, int b)
        {
            // Without this check, an event with no subscriber would throw a NullReferenceException
            // back into the component's outgoing call.
            if (this.m_AudioOutEventDelegate != null)
            {
                this.m_AudioOutEventDelegate(a, b);
            }
        }

        /// <summary>
        /// The plural name matches DispId 1 of the event interface, and the handler works the same
        /// way as the audio one.
        /// </summary>
        public void VideoOutEvents(int a, int b)
        {
            if (this.m_VideoOutEventsDelegate != null)
            {
                this.m_VideoOutEventsDelegate(a, b);
            }
        }
    }

    /// <summary>
    /// The source-interface string names the event interface by its full name and ends in two null
    /// characters, because the attribute takes a null-separated list. The extern members have no
    /// managed bodies, so each call goes to the component by its DispId.
    /// </summary>
    [ComSourceInterfaces("PMCapLib._DPMCapEvents\0\0"), ClassInterface(ClassInterfaceType.None), TypeLibType((short) 0x22), ComImport, Guid("F7A22BD9-1140-4726-A96C-6E13FAC38243")]
    public class PMCapClass : _DPMCap, PMCap, _DPMCapEvents_Event
    {
        /// <summary>
        /// DispId -552 is the standard dispatch id for an about box.
        /// </summary>
        [DispId(-552), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void AboutBox();
        /// <summary>
        /// The BSTR return value is marshaled to a managed string.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string fix_GetRect();
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern string GetAudioRecDevices();
        [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetRecVolume();
        [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void fix_ShowFrame(int x, int y, int width, int height, int bShow);
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void Start(int x, int y, int width, int height);
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetDefaultAudioRecDevice(int nIndex);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void SetRecVolume(int nVolume);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void fix_Init();
        [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void fix_Capture(int type);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void UserKey([MarshalAs(UnmanagedType.BStr)] string user, [MarshalAs(UnmanagedType.BStr)] string key);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void Stop();
        /// <summary>
        /// Subscriptions to these events are handled through _DPMCapEvents_Event rather than by
        /// code in this class.
        /// </summary>
        public virtual extern event _DPMCapEvents_VideoOutEventsEventHandler VideoOutEvents;
        public virtual extern event _DPMCapEvents_AudioOutEventEventHandler AudioOutEvent;
    }

    /// <summary>
    /// Coclass interface: what a caller creates and holds. The runtime creates PMCapClass for it.
    /// </summary>
    [ComImport, Guid("C40BB42E-EE12-4128-987F-27815E67FA7E"), CoClass(typeof(PMCapClass))]
    public interface PMCap : _DPMCap, _DPMCapEvents_Event
    {
    }

    /// <summary>
    /// Managed view of the component's events; the runtime hands each subscription to
    /// _DPMCapEvents_EventProvider, which advises a sink helper on the connection point.
    /// </summary>
    [ComEventInterface(typeof(_DPMCapEvents), typeof(_DPMCapEvents_EventProvider)), TypeLibType((short) 0x10), ComVisible(false)]
    public interface _DPMCapEvents_Event
    {
        event _DPMCapEvents_VideoOutEventsEventHandler VideoOutEvents;
        event _DPMCapEvents_AudioOutEventEventHandler AudioOutEvent;
    }
    
    /// <summary>
    /// This interface carries the same GUID as PMCap, so the coclass interface and this dispatch
    /// interface identify the same COM interface. Its DispIds have to match those in PMCapClass, or
    /// calls would reach the wrong member.
    /// </summary>
    [ComImport, Guid("C40BB42E-EE12-4128-987F-27815E67FA7E"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType((short) 0x1000)]
    public interface _DPMCap
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-552)]
        void AboutBox();
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Start(int x, int y, int width, int height);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(2)]
        void Stop();
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        string GetAudioRecDevices();
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetDefaultAudioRecDevice(int nIndex);
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void UserKey([MarshalAs(UnmanagedType.BStr)] string user, [MarshalAs(UnmanagedType.BStr)] string key);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(6)]
        int GetRecVolume();
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetRecVolume(int nVolume);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(8)]
        void fix_Init();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(9)]
        void fix_Capture(int type);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(10)]
        void fix_ShowFrame(int x, int y, int width, int height, int bShow);
        [DispId(11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string fix_GetRect();
    }
    

    /// <summary>
    /// Used only on the managed side. Its (int, int) signature must match the event method, because
    /// the sink helper invokes it directly.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DPMCapEvents_AudioOutEventEventHandler(int pBuf, int nLen);

    /// <summary>
    /// Follows the same rule as the audio handler, and is called by VideoOutEvents on the sink
    /// helper.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DPMCapEvents_VideoOutEventsEventHandler(int pBuf, int nLen);
}
