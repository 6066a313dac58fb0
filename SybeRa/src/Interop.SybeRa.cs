/*
 * Declares the managed view of a COM control and connects its outgoing events to .NET delegates.
 * ISybeRaX lists the control's dispatch members. SybeRaXClass forwards each of those calls to the
 * COM object through the runtime. ISybeRaXEvents is the callback interface the control invokes.
 * When code subscribes to one of the control's events, the runtime creates an
 * ISybeRaXEvents_EventProvider for that object. The provider finds the control's connection point
 * and registers one ISybeRaXEvents_SinkHelper per handler, keeping each sink's cookie so the
 * handler can later be detached.
 */
using System;
using System.Runtime.InteropServices;

namespace SybeRa
{
	using stdole;

	/// <summary>
	/// A dual interface, so callers can bind through the vtable or by DispId through IDispatch.
	/// Each member's DispId has to match the number the control itself uses, because late-bound
	/// calls are routed by that number and not by the member name.
	/// </summary>
	[ComImport]
	[Guid("64FCD41D-88EB-47D6-BE0E-99622AFCD8A1")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface ISybeRaX
	{
		/// <summary>
		/// Both accessors share DispId 1; IDispatch tells a property read from a write by the
		/// invoke kind, not by a separate id.
		/// </summary>
		[DispId(1)]
		bool Visible
		{
			// InternalCall with no body means the runtime supplies the call, forwarding it across
			// the COM boundary to the underlying object.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(1)]
			set;
		}

		[DispId(2)]
		string PadCaption
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(2)]
			set;
		}

		[DispId(3)]
		string Text
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(3)]
			set;
		}

		[DispId(4)]
		string Caption
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(4)]
			set;
		}

		[DispId(5)]
		bool NumericOnly
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(5)]
			get;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(5)]
			set;
		}

		[DispId(6)]
		string ConfigXML
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(6)]
			get;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(6)]
			set;
		}

		/// <summary>
		/// A negative DispId lies in the range OLE keeps for standard members, so containers may
		/// invoke this one without reading the control's own type information.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(-552)]
		void AboutBox();

		[DispId(-514)]
		bool Enabled
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(-514)]
			get;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(-514)]
			set;
		}

		/// <summary>
		/// Font is written as three methods instead of a property because it has a getter and two
		/// kinds of setter under the same DispId -512, and a C# property can hold only one setter.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[return: ComAliasName("stdole.IFontDisp")]
		[DispId(-512)]
		IFontDisp get_Font();

		/// <summary>
		/// let_Font hands the font over by value, for a caller that assigns the font's value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(-512)]
		void let_Font([In][MarshalAs(UnmanagedType.Interface)][ComAliasName("stdole.IFontDisp")] IFontDisp Value);

		/// <summary>
		/// set_Font takes the interface by reference, the form used when the caller assigns an
		/// object reference.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(-512)]
		void set_Font([In][MarshalAs(UnmanagedType.Interface)][ComAliasName("stdole.IFontDisp")] ref IFontDisp Value);

		/// <summary>
		/// As with Font, the PadFont getter and both setters share DispId 7. let_PadFont passes the
		/// font by value and the PadFont setter by reference.
		/// </summary>
		[DispId(7)]
		[ComAliasName("stdole.IFontDisp")]
		IFontDisp PadFont
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[return: ComAliasName("stdole.IFontDisp")]
			[DispId(7)]
			get;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(7)]
			[param: In][param: MarshalAs(UnmanagedType.Interface)][param: ComAliasName("stdole.IFontDisp")]
			set;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(7)]
		void let_PadFont([In][MarshalAs(UnmanagedType.Interface)][ComAliasName("stdole.IFontDisp")] IFontDisp Value);

		/// <summary>
		/// Open has DispId 8, the next free number after PadFont's 7; it takes no arguments and
		/// returns nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(8)]
		void Open();
	}

	/// <summary>
	/// It carries the same Guid as ISybeRaX and names SybeRaXClass as its CoClass, so `new
	/// SybeRaX()` in C# creates a SybeRaXClass instance. It also combines the property interface
	/// with the event interface, so one reference gives access to both.
	/// </summary>
	[ComImport]
	[Guid("64FCD41D-88EB-47D6-BE0E-99622AFCD8A1")]
	[CoClass(typeof(SybeRaXClass))]
	public interface SybeRaX : ISybeRaX, ISybeRaXEvents_Event
	{
	}

	/// <summary>
	/// A pure dispinterface, since the control calls these methods back by DispId through
	/// IDispatch. The connection point is looked up by this interface's Guid in Init, so the Guid
	/// has to stay as it is.
	/// </summary>
	[ComImport]
	[Guid("F29DE7E2-776D-4AC6-8C13-466CBA0506A8")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface ISybeRaXEvents
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1)]
		void OnActivate();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(2)]
		void OnChange();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(3)]
		void OnOpen();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(4)]
		void OnClose();
	}

	/// <summary>
	/// None of the four delegates takes arguments or returns a value, matching the parameterless
	/// event methods above; ComVisible(false) keeps them out of what COM can see.
	/// </summary>
	[ComVisible(false)]
	public delegate void ISybeRaXEvents_OnActivateEventHandler();

	[ComVisible(false)]
	public delegate void ISybeRaXEvents_OnChangeEventHandler();

	[ComVisible(false)]
	public delegate void ISybeRaXEvents_OnCloseEventHandler();

	[ComVisible(false)]
	public delegate void ISybeRaXEvents_OnOpenEventHandler();

	/// <summary>
	/// Through ComEventInterface, the runtime sends event add and remove on the COM object to
	/// ISybeRaXEvents_EventProvider, which it constructs with that object.
	/// </summary>
	[ComEventInterface(typeof(ISybeRaXEvents), typeof(ISybeRaXEvents_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public interface ISybeRaXEvents_Event
	{
		event ISybeRaXEvents_OnActivateEventHandler OnActivate;

		event ISybeRaXEvents_OnChangeEventHandler OnChange;

		event ISybeRaXEvents_OnOpenEventHandler OnOpen;

		event ISybeRaXEvents_OnCloseEventHandler OnClose;
	}

	/// <summary>
	/// Each instance is one COM-visible listener that the provider registers with the connection
	/// point. It holds a single handler, in one of the four delegate fields, and leaves the other
	/// three null.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class ISybeRaXEvents_SinkHelper : ISybeRaXEvents
	{
		/// <summary>
		/// The cookie returned by Advise; Unadvise needs this exact value to detach this sink, so
		/// it is set right after registration.
		/// </summary>
		public int m_dwCookie;
		/// <summary>
		/// Only the field for the event this sink was created for is assigned. The other OnX
		/// methods therefore find null and do nothing when the control raises events this sink does
		/// not carry.
		/// </summary>
		public ISybeRaXEvents_OnActivateEventHandler m_OnActivateDelegate;
		public ISybeRaXEvents_OnChangeEventHandler m_OnChangeDelegate;
		public ISybeRaXEvents_OnOpenEventHandler m_OnOpenDelegate;
		public ISybeRaXEvents_OnCloseEventHandler m_OnCloseDelegate;

		/// <summary>
		/// Called by the control through IDispatch. The null check is what lets one sink ignore the
		/// three events it was not created for.
		/// </summary>
		public void OnActivate()
		{
			if (m_OnActivateDelegate != null)
			{
				m_OnActivateDelegate();
			}
		}

		public void OnChange()
		{
			if (m_OnChangeDelegate != null)
			{
				m_OnChangeDelegate();
			}
		}

		public void OnOpen()
		{
			if (m_OnOpenDelegate != null)
			{
				m_OnOpenDelegate();
			}
		}

		public void OnClose()
		{
			if (m_OnCloseDelegate != null)
			{
				m_OnCloseDelegate();
			}
		}

		/// <summary>
		/// Starts with cookie 0 and no handlers; the provider fills in the cookie and one delegate
		/// after Advise succeeds.
		/// </summary>
		internal ISybeRaXEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnActivateDelegate = null;
			m_OnChangeDelegate = null;
			m_OnOpenDelegate = null;
			m_OnCloseDelegate = null;
		}
	}

	internal sealed partial class ISybeRaXEvents_EventProvider : ISybeRaXEvents_Event, IDisposable
	{
		/// <summary>
		/// Holds every registered sink, one per subscribed handler in subscription order, whatever
		/// the event. It is null until the first add and again after the last sink is removed or
		/// Cleanup runs.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// The object passed in as the RCW, viewed as a connection point container; Init uses it to
		/// look up the event connection point.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Non-null exactly while sinks may be registered. A null value is the signal for add
		/// methods to call Init.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Asks the container for the connection point whose interface Guid is ISybeRaXEvents and
		/// starts an empty sink list. It runs lazily, on the first add and again after the last
		/// remove has released the connection point.
		/// </summary>
		private void Init()
		{
			Guid guid = typeof(ISybeRaXEvents).GUID;
			m_ConnectionPointContainer.FindConnectionPoint(ref guid, out m_ConnectionPoint);
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Each call makes a separate sink and a separate Advise. Adding the same handler twice
		/// therefore registers it twice, and the control calls it twice per event.
		/// </summary>
		public void add_OnActivate(ISybeRaXEvents_OnActivateEventHandler handler)
		{
			// Locks the provider itself, so add, remove and Cleanup, the finalizer included, never
			// touch the list or the connection point at the same time.
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				SybeRa.ISybeRaXEvents_SinkHelper eventSinkHelper = new SybeRa.ISybeRaXEvents_SinkHelper();

				int nCookie = 0;
				// Registers the sink with the control. If Advise throws, the sink is never stored,
				// and the lock is still released by the finally block.
				m_ConnectionPoint.Advise(eventSinkHelper, out nCookie);

				eventSinkHelper.m_dwCookie = nCookie;
				eventSinkHelper.m_OnActivateDelegate = handler;

				// The sink is stored only after it has its cookie and handler, so Cleanup and the
				// remove methods always find a usable cookie.
				m_aEventSinkHelpers.Add(eventSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Looks for the first sink whose OnActivate handler equals the one given, then detaches
		/// it. With no match, or when nothing was ever added, it does nothing.
		/// </summary>
		public void remove_OnActivate(ISybeRaXEvents_OnActivateEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					// The count is taken before the loop. That is sound only because the loop
					// breaks right after RemoveAt, so the changed list is never indexed again.
					int nCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < nCount; i++)
					{
						SybeRa.ISybeRaXEvents_SinkHelper eventSinkHelper = (SybeRa.ISybeRaXEvents_SinkHelper)m_aEventSinkHelpers[i];

						// Delegate.Equals compares target and method, so a fresh delegate built
						// from the same method on the same instance matches the stored one.
						if (eventSinkHelper.m_OnActivateDelegate != null && eventSinkHelper.m_OnActivateDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);

							// The sink is first dropped from the list and then detached from the
							// control by its cookie.
							m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

							// nCount is the size before removal, so a value of 1 means the list is
							// now empty. For example, with two sinks, the first removal leaves the
							// connection point in place and the second releases it, so the next
							// add runs Init again.
							if (nCount <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Same pattern as add_OnActivate; only the delegate field that receives the handler
		/// differs.
		/// </summary>
		public void add_OnChange(ISybeRaXEvents_OnChangeEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				SybeRa.ISybeRaXEvents_SinkHelper eventSinkHelper = new SybeRa.ISybeRaXEvents_SinkHelper();

				int nCookie = 0;
				m_ConnectionPoint.Advise(eventSinkHelper, out nCookie);

				eventSinkHelper.m_dwCookie = nCookie;
				eventSinkHelper.m_OnChangeDelegate = handler;

				m_aEventSinkHelpers.Add(eventSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Same as remove_OnActivate, but it matches on m_OnChangeDelegate. Sinks for other events
		/// share the list and are skipped because their OnChange field is null.
		/// </summary>
		public void remove_OnChange(ISybeRaXEvents_OnChangeEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int nCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < nCount; i++)
					{
						SybeRa.ISybeRaXEvents_SinkHelper eventSinkHelper = (SybeRa.ISybeRaXEvents_SinkHelper)m_aEventSinkHelpers[i];

						if (eventSinkHelper.m_OnChangeDelegate != null && eventSinkHelper.m_OnChangeDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);

							m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

							if (nCount <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Same pattern as add_OnActivate, storing the handler in m_OnOpenDelegate.
		/// </summary>
		public void add_OnOpen(ISybeRaXEvents_OnOpenEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				SybeRa.ISybeRaXEvents_SinkHelper eventSinkHelper = new SybeRa.ISybeRaXEvents_SinkHelper();

				int nCookie = 0;
				m_ConnectionPoint.Advise(eventSinkHelper, out nCookie);

				eventSinkHelper.m_dwCookie = nCookie;
				eventSinkHelper.m_OnOpenDelegate = handler;

				m_aEventSinkHelpers.Add(eventSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Same as remove_OnActivate, matching on m_OnOpenDelegate.
		/// </summary>
		public void remove_OnOpen(ISybeRaXEvents_OnOpenEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int nCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < nCount; i++)
					{
						SybeRa.ISybeRaXEvents_SinkHelper eventSinkHelper = (SybeRa.ISybeRaXEvents_SinkHelper)m_aEventSinkHelpers[i];

						if (eventSinkHelper.m_OnOpenDelegate != null && eventSinkHelper.m_OnOpenDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);

							m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

							if (nCount <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Same pattern as add_OnActivate, storing the handler in m_OnCloseDelegate.
		/// </summary>
		public void add_OnClose(ISybeRaXEvents_OnCloseEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				SybeRa.ISybeRaXEvents_SinkHelper eventSinkHelper = new SybeRa.ISybeRaXEvents_SinkHelper();

				int nCookie = 0;
				m_ConnectionPoint.Advise(eventSinkHelper, out nCookie);

				eventSinkHelper.m_dwCookie = nCookie;
				eventSinkHelper.m_OnCloseDelegate = handler;

				m_aEventSinkHelpers.Add(eventSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Same as remove_OnActivate, matching on m_OnCloseDelegate.
		/// </summary>
		public void remove_OnClose(ISybeRaXEvents_OnCloseEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int nCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < nCount; i++)
					{
						SybeRa.ISybeRaXEvents_SinkHelper eventSinkHelper = (SybeRa.ISybeRaXEvents_SinkHelper)m_aEventSinkHelpers[i];

						if (eventSinkHelper.m_OnCloseDelegate != null && eventSinkHelper.m_OnCloseDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);

							m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

							if (nCount <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Only keeps the container; no connection point is looked up until a handler is first
		/// added. Casting the RCW asks the COM object for IConnectionPointContainer, and the cast
		/// throws InvalidCastException if the object does not offer it.
		/// </summary>
		public ISybeRaXEvents_EventProvider(object RCW)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)RCW;
		}

		/// <summary>
		/// After an explicit Dispose the finalizer is suppressed, so Cleanup runs once on this path
		/// and not again at collection time.
		/// </summary>
		public void Dispose()
		{
			Cleanup();
			System.GC.SuppressFinalize(this);
		}
	}

	internal sealed partial class ISybeRaXEvents_EventProvider
	{
		/// <summary>
		/// Explicit implementations of ISybeRaXEvents_Event: the runtime subscribes through these,
		/// and each simply forwards to the matching add_ or remove_ method.
		/// </summary>
		event ISybeRaXEvents_OnActivateEventHandler ISybeRaXEvents_Event.OnActivate
		{
			add { add_OnActivate(value); }
			remove { remove_OnActivate(value); }
		}

		event ISybeRaXEvents_OnChangeEventHandler ISybeRaXEvents_Event.OnChange
		{
			add { add_OnChange(value); }
			remove { remove_OnChange(value); }
		}

		event ISybeRaXEvents_OnOpenEventHandler ISybeRaXEvents_Event.OnOpen
		{
			add { add_OnOpen(value); }
			remove { remove_OnOpen(value); }
		}

		event ISybeRaXEvents_OnCloseEventHandler ISybeRaXEvents_Event.OnClose
		{
			add { add_OnClose(value); }
			remove { remove_OnClose(value); }
		}

		/// <summary>
		/// Backs up Dispose, so sinks still registered when the provider is collected are unadvised
		/// from the finalizer thread.
		/// </summary>
		~ISybeRaXEvents_EventProvider()
		{
			Cleanup();
		}

		/// <summary>
		/// Unadvises every sink still in the list and releases the connection point, so the next
		/// add calls Init again. As the finalizer calls it, it lets no exception out.
		/// </summary>
		private void Cleanup()
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				// Init and the release paths set and clear m_ConnectionPoint and
				// m_aEventSinkHelpers together. That is why the list can be read here after
				// checking only the connection point, and why a provider that never had a handler
				// skips all the work.
				if (m_ConnectionPoint != null)
				{
					int nCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < nCount; i++)
					{
						SybeRa.ISybeRaXEvents_SinkHelper eventSinkHelper = (SybeRa.ISybeRaXEvents_SinkHelper)m_aEventSinkHelpers[i];
						m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
					}

					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
	}

	/// <summary>
	/// The creatable control class that `new SybeRaX()` produces. ComSourceInterfaces names
	/// ISybeRaXEvents as its event source in a list ended by double nulls, and ClassInterface None
	/// means COM sees only the listed interfaces and no interface made from the class.
	/// </summary>
	[ComImport]
	[Guid("388B46D2-774D-44BB-B8AA-FB4F50203BB4")]
	[ComSourceInterfaces("SybeRa.ISybeRaXEvents\0\0")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
	public class SybeRaXClass : ISybeRaX, SybeRaX, ISybeRaXEvents_Event
	{
		/// <summary>
		/// Each member is extern and virtual with no body; at run time the call goes to the wrapped
		/// COM object, using the DispId given here.
		/// </summary>
		[DispId(1)]
		public virtual extern bool Visible
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(1)]
			set;
		}

		[DispId(2)]
		public virtual extern string PadCaption
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(2)]
			set;
		}

		[DispId(3)]
		public virtual extern string Text
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(3)]
			set;
		}

		[DispId(4)]
		public virtual extern string Caption
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(4)]
			set;
		}

		[DispId(5)]
		public virtual extern bool NumericOnly
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(5)]
			get;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(5)]
			set;
		}

		[DispId(6)]
		public virtual extern string ConfigXML
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(6)]
			get;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(6)]
			set;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(-552)]
		public virtual extern void AboutBox();

		[DispId(-514)]
		public virtual extern bool Enabled
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(-514)]
			get;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(-514)]
			set;
		}

		/// <summary>
		/// As on ISybeRaX, Font stays as three methods sharing DispId -512 so that both the
		/// by-value and the by-reference setter remain available.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[return: ComAliasName("stdole.IFontDisp")]
		[DispId(-512)]
		public virtual extern IFontDisp get_Font();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(-512)]
		public virtual extern void let_Font([In][MarshalAs(UnmanagedType.Interface)][ComAliasName("stdole.IFontDisp")] IFontDisp Value);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(-512)]
		public virtual extern void set_Font([In][MarshalAs(UnmanagedType.Interface)][ComAliasName("stdole.IFontDisp")] ref IFontDisp Value);

		[DispId(7)]
		[ComAliasName("stdole.IFontDisp")]
		public virtual extern IFontDisp PadFont
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[return: ComAliasName("stdole.IFontDisp")]
			[DispId(7)]
			get;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(7)]
			[param: In][param: MarshalAs(UnmanagedType.Interface)][param: ComAliasName("stdole.IFontDisp")]
			set;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern void let_PadFont([In][MarshalAs(UnmanagedType.Interface)][ComAliasName("stdole.IFontDisp")] IFontDisp Value);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(8)]
		public virtual extern void Open();

		/// <summary>
		/// These extern events are served through ISybeRaXEvents_Event, so adding a handler ends in
		/// the provider's add methods and an Advise call on the control.
		/// </summary>
		public virtual extern event ISybeRaXEvents_OnActivateEventHandler OnActivate;

		public virtual extern event ISybeRaXEvents_OnChangeEventHandler OnChange;

		public virtual extern event ISybeRaXEvents_OnOpenEventHandler OnOpen;

		public virtual extern event ISybeRaXEvents_OnCloseEventHandler OnClose;
	}

	/// <summary>
	/// The member values are the integers that cross the COM boundary, so each name has to keep its
	/// number from 0 to 3.
	/// </summary>
	[Guid("670C0036-CA9C-4A8B-88EC-62EF11999AFE")]
	public enum TxActiveFormBorderStyle
	{
		afbNone = 0,
		afbSingle = 1,
		afbSunken = 2,
		afbRaised = 3,
	}
}
