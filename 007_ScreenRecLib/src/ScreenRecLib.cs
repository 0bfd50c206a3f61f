/*
 * Declares COM interop types through which managed code drives an external recorder object with
 * dispatch calls. A caller creates ScreenRec, which the runtime backs with ScreenRecClass. Each
 * extern member of that class forwards to the COM member with the same DispId declared in
 * _DScreenRec, so the ids in the interface and the class must stay matched. The event interfaces
 * declare no members, so the sink helper has nothing to receive.
 */
namespace ScreenRecLib
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Because _DScreenRecEvents is empty, this sink has no handler methods and only holds the
	/// connection cookie.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _DScreenRecEvents_SinkHelper : _DScreenRecEvents
	{
		/// <summary>
		/// Holds a connection cookie, which stays 0 until something stores one.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// Internal, so only code in this assembly can create a sink.
		/// </summary>
		internal _DScreenRecEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}

	/// <summary>
	/// ScreenRec below carries this same GUID, so both types name one COM interface, and a change
	/// to one must be made to the other.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[Guid("48B4AFC9-E211-487C-888F-30F4C1E281F4")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _DScreenRec
	{
		/// <summary>
		/// -552 is the standard dispatch id for an ActiveX about box.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(-552)]
		void AboutBox();

		/// <summary>
		/// The seven ints are passed to the COM object by position, so reordering these parameters
		/// would change what it receives.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(1)]
		void SetVideoPropertyForRecord(int width, int height, int nQualityOrBitRate, int nQuality, int nBitRate, int framerate, int nMaxKeyInterval);

		/// <summary>
		/// The path is passed as a BSTR, and the int result is handed back as the COM method gives
		/// it, with no check here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(2)]
		int StartRecord([MarshalAs(UnmanagedType.BStr)] string szFlvFile);

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(3)]
		void StopRecord();

		/// <summary>
		/// pData is passed as a 64-bit integer rather than a managed buffer, so nothing here pins
		/// or copies memory.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(4)]
		void VideoInput(long pData, int nLen);

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(5)]
		void AudioInput(long pData, int nLen);

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(6)]
		void UserKey([MarshalAs(UnmanagedType.BStr)] string user, [MarshalAs(UnmanagedType.BStr)] string key);
	}

	/// <summary>
	/// The source-interface list is a null-separated string ending in a double null, and it names
	/// _DScreenRecEvents as the event source.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("576E1387-657A-420D-9056-EA94BAFAF0FB")]
	[ComSourceInterfaces("ScreenRecLib._DScreenRecEvents\0\0")]
	public class ScreenRecClass : _DScreenRec, ScreenRec, _DScreenRecEvents_Event
	{
		/// <summary>
		/// These extern InternalCall members have no managed body; the runtime routes each call to
		/// the COM member with the matching DispId.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(-552)]
		public virtual extern void AboutBox();

		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void SetVideoPropertyForRecord(int width, int height, int nQualityOrBitRate, int nQuality, int nBitRate, int framerate, int nMaxKeyInterval);

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern int StartRecord([MarshalAs(UnmanagedType.BStr)] string szFlvFile);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void StopRecord();

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(4)]
		public virtual extern void VideoInput(long pData, int nLen);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void AudioInput(long pData, int nLen);

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(6)]
		public virtual extern void UserKey([MarshalAs(UnmanagedType.BStr)] string user, [MarshalAs(UnmanagedType.BStr)] string key);
	}

	/// <summary>
	/// Outgoing dispatch interface of the recorder; it raises no events that are declared here.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[Guid("42932177-787D-41F4-AB78-224D82BEF19F")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _DScreenRecEvents
	{
	}

	/// <summary>
	/// Managed view of the recorder's events, served by _DScreenRecEvents_EventProvider.
	/// </summary>
	[ComEventInterface(typeof(_DScreenRecEvents), typeof(_DScreenRecEvents_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public interface _DScreenRecEvents_Event
	{
	}

	/// <summary>
	/// Coclass interface: what a caller creates and holds. The runtime creates ScreenRecClass for it.
	/// </summary>
	[ComImport]
	[Guid("48B4AFC9-E211-487C-888F-30F4C1E281F4")]
	[CoClass(typeof(ScreenRecClass))]
	public interface ScreenRec : _DScreenRec, _DScreenRecEvents_Event
	{
	}
}
