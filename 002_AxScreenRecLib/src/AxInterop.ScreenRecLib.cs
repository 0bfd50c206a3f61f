/*
 * Hosts a COM ActiveX control in a Windows Forms AxHost so a form can show it and call its
 * recording methods. Once the control exists, AxHost calls AttachInterfaces, which stores the
 * control's interface in ocx. Until that succeeds, every wrapper method throws
 * InvalidActiveXStateException. CreateSink connects a sink object to the control's event
 * connection point, and DetachSink ends that link through the stored cookie.
 */
namespace AxScreenRecLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;


    /// <summary>
    /// The class id here and the one passed to the base constructor are the same; AxHost uses it to
    /// create the control.
    /// </summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{576e1387-657a-420d-9056-ea94bafaf0fb}")]
    [System.ComponentModel.DesignTimeVisible(true)]
    public class AxScreenRec : System.Windows.Forms.AxHost
    {
        /// <summary>
        /// Stays null if the cast in AttachInterfaces throws, because that exception is swallowed,
        /// so each wrapper call then throws instead.
        /// </summary>
        private ScreenRecLib._DScreenRec ocx;
        private AxScreenRecEventMulticaster eventMulticaster;
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        public AxScreenRec() : 
                base("576e1387-657a-420d-9056-ea94bafaf0fb")
        {
            // Registers AboutBox as the handler AxHost calls when an About box is requested for
            // the control.
            SetAboutBoxDelegate(new System.Windows.Forms.AxHost.AboutBoxDelegate(this.AboutBox));
        }
        
        public virtual void AboutBox()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }
        
        /// <summary>
        /// All seven values go to the control unchanged; the wrapper checks no ranges.
        /// </summary>
        public virtual void SetVideoPropertyForRecord(int width, int height, int nQualityOrBitRate, int nQuality, int nBitRate, int framerate, int nMaxKeyInterval)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetVideoPropertyForRecord", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetVideoPropertyForRecord(width, height, nQualityOrBitRate, nQuality, nBitRate, framerate, nMaxKeyInterval);
        }
        
        /// <summary>
        /// The control's int result is returned as is, with no interpretation here.
        /// </summary>
        public virtual int StartRecord(string szFlvFile)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StartRecord", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.StartRecord(szFlvFile);
        }
        
        public virtual void StopRecord()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StopRecord", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.StopRecord();
        }
        
        /// <summary>
        /// The value and length are passed straight to the control; the wrapper neither reads nor
        /// checks them.
        /// </summary>
        public virtual void VideoInput(long pData, int nLen)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VideoInput", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.VideoInput(pData, nLen);
        }
        
        public virtual void AudioInput(long pData, int nLen)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AudioInput", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AudioInput(pData, nLen);
        }
        
        public virtual void UserKey(string user, string key)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("UserKey", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.UserKey(user, key);
        }
        
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxScreenRecEventMulticaster(this);
                // The cookie keeps the connection so DetachSink can disconnect it later; if this
                // line throws, cookie stays null.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(ScreenRecLib._DScreenRecEvents));
            }
            catch (System.Exception)
            {
            }
        }
        
        protected override void DetachSink()
        {
            try
            {
                // If CreateSink failed, cookie is null; the resulting exception is caught, so
                // detaching does nothing.
                this.cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }
        
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = ((ScreenRecLib._DScreenRec)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }
    }
    
    /// <summary>
    /// ClassInterfaceType.None means COM sees only the implemented event interface. The class
    /// stores its parent control but defines no event members of its own.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxScreenRecEventMulticaster : ScreenRecLib._DScreenRecEvents
    {
        private AxScreenRec parent;
        
        public AxScreenRecEventMulticaster(AxScreenRec parent)
        {
            this.parent = parent;
        }
    }
}
