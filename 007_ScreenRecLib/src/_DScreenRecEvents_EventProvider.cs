/*
 * Wraps a COM object's connection point container: the constructor casts the source, Init finds
 * one connection point and starts an empty sink-helper list, and Dispose runs the finalizer early.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Runtime.InteropServices.ComTypes;
using System.Reflection;

namespace ScreenRecLib
{
	/// <summary>
	///Provides a mechanism for managing connection points, connections, sinks, 
	///and connection containers.
	///</summary>
	internal sealed partial class _DScreenRecEvents_EventProvider : _DScreenRecEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;
		
		private void Init()
		{
			IConnectionPoint pCP = null;
			// These bytes form the event interface ID passed to FindConnectionPoint.
			Guid tmpGUID = new Guid(new byte[] { 0x77, 0x21, 0x93, 0x42, 0x7D, 0x78, 0xF4, 0x41, 
				0xAB, 0x78, 0x22, 0x4D, 0x82, 0xBE, 0xF1, 0x9F });
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpGUID, out pCP);
			m_ConnectionPoint = pCP;
			m_aEventSinkHelpers = new ArrayList();
		}

		public _DScreenRecEvents_EventProvider(object pUnk)
		{
			// The cast throws InvalidCastException if pUnk lacks IConnectionPointContainer.
			m_ConnectionPointContainer = (IConnectionPointContainer )pUnk;
		}

		public void Dispose()
		{
			// Finalize is protected, so reflection invokes it; SuppressFinalize then stops it from
			// running twice.
			GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}

	}
}
