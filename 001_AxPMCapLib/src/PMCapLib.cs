/*
 * Wraps a COM ActiveX control so it can sit on a Windows Forms surface, forwarding calls to its
 * _DPMCap interface and passing its two events on to .NET handlers. AxPMCap follows the AxHost
 * lifecycle: AttachInterfaces stores the control's interface in ocx, CreateSink connects an event
 * sink to the control's _DPMCapEvents connection point, and DetachSink disconnects it. Every
 * public method first checks ocx and throws InvalidActiveXStateException when it is null, so calls
 * work only after the host has created and attached the control. Video and audio notifications
 * reach subscribers through the internal RaiseOn methods, each carrying a pair of ints in its
 * event argument class.
 */
namespace AxPMCapLib
{
    using System;
    
    
    /// <summary>
    /// VideoOutEvents becomes the event a designer opens on double-click, and the CLSID here
    /// matches the string passed to the base constructor.
    /// </summary>
    [System.ComponentModel.DefaultEvent("VideoOutEvents")]
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.Windows.Forms.AxHost.ClsidAttribute("{f7a22bd9-1140-4726-a96c-6e13fac38243}")]
    public class AxPMCap : System.Windows.Forms.AxHost
    {
        
        /// <summary>
        /// Null until AttachInterfaces succeeds; each forwarding method tests it before making the
        /// call.
        /// </summary>
        private PMCapLib._DPMCap ocx;
        
        private AxPMCapEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Set by CreateSink and read by DetachSink to end the event connection.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        public AxPMCap() : 
                base("f7a22bd9-1140-4726-a96c-6e13fac38243")
        {
            // Routes the AxHost About box command to AboutBox below.
            this.SetAboutBoxDelegate(new System.Windows.Forms.AxHost.AboutBoxDelegate(this.AboutBox));
        }
        
        public event _DPMCapEvents_VideoOutEventsEventHandler VideoOutEvents;
        
        public event _DPMCapEvents_AudioOutEventEventHandler AudioOutEvent;

        /// <summary>
        /// The null check here is the same guard every method below uses: no call reaches the
        /// control before it is attached.
        /// </summary>
        public virtual void AboutBox()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }
        
        /// <summary>
        /// The four ints go to the control unchanged; no range or sign check is done on this side.
        /// </summary>
        public virtual void Start(int x, int y, int width, int height)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Start", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Start(x, y, width, height);
        }
        
        public virtual void Stop()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Stop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Stop();
        }
        
        /// <summary>
        /// The string is returned exactly as the control produces it; its format is decided by the
        /// control.
        /// </summary>
        public virtual string GetAudioRecDevices()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetAudioRecDevices", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetAudioRecDevices();
        }
        
        public virtual void SetDefaultAudioRecDevice(int nIndex)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetDefaultAudioRecDevice", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetDefaultAudioRecDevice(nIndex);
        }
        
        public virtual void UserKey(string user, string key)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("UserKey", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.UserKey(user, key);
        }
        
        public virtual int GetRecVolume()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetRecVolume", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetRecVolume();
        }
        
        public virtual void SetRecVolume(int nVolume)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetRecVolume", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetRecVolume(nVolume);
        }
        
        public virtual void fix_Init()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("fix_Init", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.fix_Init();
        }
        
        public virtual void fix_Capture(int type)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("fix_Capture", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.fix_Capture(type);
        }
        
        /// <summary>
        /// bShow is an int, not a bool, so callers pass a number as the COM signature expects.
        /// </summary>
        public virtual void fix_ShowFrame(int x, int y, int width, int height, int bShow)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("fix_ShowFrame", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.fix_ShowFrame(x, y, width, height, bShow);
        }
        
        public virtual string fix_GetRect()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("fix_GetRect", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.fix_GetRect();
        }
        
        /// <summary>
        /// Uses ocx as the connection point source, so it needs AttachInterfaces to have run first;
        /// any failure is caught, and then no events reach this wrapper.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxPMCapEventMulticaster(this);
                // The sink is registered for the _DPMCapEvents interface, so only that interface's
                // callbacks are delivered through eventMulticaster.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(PMCapLib._DPMCapEvents));
            }
            catch (System.Exception )
            {
            }
        }
        
        protected override void DetachSink()
        {
            try
            {
                // Any exception is caught, including the one thrown when CreateSink never managed
                // to set cookie.
                this.cookie.Disconnect();
            }
            catch (System.Exception )
            {
            }
        }
        
        protected override void AttachInterfaces()
        {
            try
            {
                // If the control does not implement _DPMCap, the cast throws, the exception is
                // caught, and ocx stays null, so later method calls throw
                // InvalidActiveXStateException.
                this.ocx = ((PMCapLib._DPMCap)(this.GetOcx()));
            }
            catch (System.Exception )
            {
            }
        }
        
        /// <summary>
        /// Does nothing when no handler is subscribed; otherwise it passes sender and e through
        /// unchanged.
        /// </summary>
        internal void RaiseOnVideoOutEvents(object sender, _DPMCapEvents_VideoOutEventsEvent e)
        {
            if ((this.VideoOutEvents != null))
            {
                this.VideoOutEvents(sender, e);
            }
        }
        
        internal void RaiseOnAudioOutEvent(object sender, _DPMCapEvents_AudioOutEventEvent e)
        {
            if ((this.AudioOutEvent != null))
            {
                this.AudioOutEvent(sender, e);
            }
        }
    }
    
    /// <summary>
    /// Both delegates take the wrapper-style sender and an argument object instead of EventArgs
    /// subclasses.
    /// </summary>
    public delegate void _DPMCapEvents_VideoOutEventsEventHandler(object sender, _DPMCapEvents_VideoOutEventsEvent e);
    
    public delegate void _DPMCapEvents_AudioOutEventEventHandler(object sender, _DPMCapEvents_AudioOutEventEvent e);
    
    public class _DPMCapEvents_VideoOutEventsEvent
    {
        
        /// <summary>
        /// pBuf and nLen are public fields holding the ints exactly as the control supplied them;
        /// this class neither reads nor checks them.
        /// </summary>
        public int pBuf;
        
        public int nLen;
        
        public _DPMCapEvents_VideoOutEventsEvent(int pBuf, int nLen)
        {
            this.pBuf = pBuf;
            this.nLen = nLen;
        }
    }
    
    public class _DPMCapEvents_AudioOutEventEvent
    {
        
        /// <summary>
        /// Same shape as the video argument class: two ints stored as given by the constructor.
        /// </summary>
        public int pBuf;
        
        public int nLen;
        
        public _DPMCapEvents_AudioOutEventEvent(int pBuf, int nLen)
        {
            this.pBuf = pBuf;
            this.nLen = nLen;
        }
    }
}
