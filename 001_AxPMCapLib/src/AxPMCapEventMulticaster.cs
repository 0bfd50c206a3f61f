/*
 * Implements the PMCap COM event interface and forwards each video or audio callback to the owning
 * AxPMCap, wrapping pBuf and nLen in an event object and passing the parent as sender.
 */
namespace AxPMCapLib {
  
  
  /// <summary>
  ///Support class for the AxPMCap class.
  ///</summary>
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  public class AxPMCapEventMulticaster : PMCapLib._DPMCapEvents {
    
    /// <summary>
    /// Set only by the constructor; both callbacks call methods on it, so a null parent fails on
    /// the first event.
    /// </summary>
    private AxPMCap parent;
    
    public AxPMCapEventMulticaster(AxPMCap parent) {
      this.parent = parent;
    }
    
    public virtual void VideoOutEvents(int pBuf, int nLen) {
      _DPMCapEvents_VideoOutEventsEvent e = new _DPMCapEvents_VideoOutEventsEvent(pBuf, nLen);
      parent.RaiseOnVideoOutEvents(parent, e);
    }
    
    public virtual void AudioOutEvent(int pBuf, int nLen) {
      _DPMCapEvents_AudioOutEventEvent e = new _DPMCapEvents_AudioOutEventEvent(pBuf, nLen);
      parent.RaiseOnAudioOutEvent(parent, e);
    }
  }
}
