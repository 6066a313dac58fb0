/*
 * Hosts an ActiveX control with a fixed CLSID inside Windows Forms, forwarding property reads,
 * writes and method calls to its COM interface and turning its COM events into .NET events. AxHost
 * drives the lifecycle: AttachInterfaces casts the underlying object and stores it in ocx,
 * CreateSink connects a multicaster to the control's event connection point, and DetachSink
 * disconnects it through the stored cookie. When the control fires an event, the multicaster calls
 * the matching internal Raise method on its owning wrapper, which invokes any subscribed handlers.
 * Until ocx is set, most members throw InvalidActiveXStateException, while Enabled and Font fall
 * back to the base control's values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxSybeRa
{
	#region AxHost

	[DefaultEvent("OnActivate")] 
	[AxHost.ClsidAttribute("{388b46d2-774d-44bb-b8aa-fb4f50203bb4}")]
	[DesignTimeVisible(true)]
	public class AxSybeRaX : AxHost
	{
		#region Private Variables

		/// <summary>
		/// Set only by AttachInterfaces; if that cast fails the field stays null and the guarded
		/// members keep throwing.
		/// </summary>
		private SybeRa.ISybeRaX ocx = null;

		private AxSybeRaXEventMulticaster eventMulticaster = null;
		/// <summary>
		/// Holds the event connection made in CreateSink so DetachSink can disconnect it; if
		/// CreateSink failed before assigning it, the field stays unset and DetachSink's catch
		/// absorbs the resulting exception.
		/// </summary>
		private AxHost.ConnectionPointCookie cookie;

		#endregion

		public AxSybeRaX() : base("388b46d2-774d-44bb-b8aa-fb4f50203bb4")
		{
			// Lets the host's about-box command reach AboutBox, which forwards the call to the
			// control.
			SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
		}

		#region AxHost Properties

		/// <summary>
		/// Reads and writes the control's own Visible property through COM, which is separate from
		/// the Windows Forms Visible of this wrapper.
		/// </summary>
		[DispId(1)]
		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool CtlVisible
		{
			get
			{
				if ( ocx == null )
					throw new InvalidActiveXStateException("CtlVisible",ActiveXInvokeKind.PropertyGet);
				return ocx.Visible;
			}
			set
			{
				if ( ocx == null )
					throw new InvalidActiveXStateException("CtlVisible",ActiveXInvokeKind.PropertySet);
				ocx.Visible = value;
			}
		}

		[DispId(-514)]
		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool Enabled
		{
			get
			{

				// PropsValid is AxHost's check that the control is ready; until it passes, the
				// base value is returned so early or design-time reads do not fail.
				if ( ocx != null && PropsValid())
					return ocx.Enabled;
				return base.Enabled;
			}
			set
			{
				// The base value is stored first so the setting is kept even when no control is
				// attached yet; it is pushed to the control only once ocx exists.
				base.Enabled = value;
				if (ocx != null)
				ocx.Enabled = value;
			}
		}

		[DispId(3)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string CtlText
		{
			get
			{
				if ( ocx == null )
					throw new InvalidActiveXStateException("CtlText",ActiveXInvokeKind.PropertyGet);
				return ocx.Text;
			}
			set
			{
				if ( ocx == null )
					throw new InvalidActiveXStateException("CtlText",ActiveXInvokeKind.PropertySet);
				ocx.Text = value;
			}
		}

		[DispId(4)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string Caption
		{
			get
			{
				if ( ocx == null )
					throw new InvalidActiveXStateException("Caption",ActiveXInvokeKind.PropertyGet);
				return ocx.Caption;
			}
			set
			{
				if ( ocx == null )
					throw new InvalidActiveXStateException("Caption",ActiveXInvokeKind.PropertySet);
				ocx.Caption = value;
			}
		}

		[DispId(-512)]
		[Browsable(true)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ComAliasName("stdole.IFontDisp")]
		public override Font Font
		{
			get
			{

				if ( ocx != null && PropsValid())
					return AxHost.GetFontFromIFont(ocx.get_Font());
				return base.Font;
			}
			set
			{
				// The font is converted to an IFontDisp before anything else, so this conversion
				// runs even when ocx is null and only base.Font is updated.
				stdole.IFontDisp fontDisp = (stdole.IFontDisp)GetIFontFromFont(value);
				base.Font = value;
				if (ocx != null)
				ocx.let_Font(fontDisp);
			}
		}

		[DispId(5)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool NumericOnly
		{
			get
			{
				if ( ocx == null )
					throw new InvalidActiveXStateException("NumericOnly",ActiveXInvokeKind.PropertyGet);
				return ocx.NumericOnly;
			}
			set
			{
				if ( ocx == null )
					throw new InvalidActiveXStateException("NumericOnly",ActiveXInvokeKind.PropertySet);
				ocx.NumericOnly = value;
			}
		}

		[DispId(2)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string PadCaption
		{
			get
			{
				if ( ocx == null )
					throw new InvalidActiveXStateException("PadCaption",ActiveXInvokeKind.PropertyGet);
				return ocx.PadCaption;
			}
			set
			{
				if ( ocx == null )
					throw new InvalidActiveXStateException("PadCaption",ActiveXInvokeKind.PropertySet);
				ocx.PadCaption = value;
			}
		}

		[DispId(6)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string ConfigXML
		{
			get
			{
				if ( ocx == null )
					throw new InvalidActiveXStateException("ConfigXML",ActiveXInvokeKind.PropertyGet);
				return ocx.ConfigXML;
			}
			set
			{
				if ( ocx == null )
					throw new InvalidActiveXStateException("ConfigXML",ActiveXInvokeKind.PropertySet);
				ocx.ConfigXML = value;
			}
		}

		[DispId(7)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ComAliasName("stdole.IFontDisp")]
		public virtual Font PadFont
		{
			get
			{
				if ( ocx == null )
					throw new InvalidActiveXStateException("PadFont",ActiveXInvokeKind.PropertyGet);
				// Unlike Font, PadFont has no base fallback; both directions convert through
				// AxHost's IFont helpers.
				return AxHost.GetFontFromIFont(ocx.PadFont);
			}
			set
			{
				if ( ocx == null )
					throw new InvalidActiveXStateException("PadFont",ActiveXInvokeKind.PropertySet);
				ocx.PadFont = (stdole.IFontDisp)AxHost.GetIFontFromFont(value);
			}
		}

		#endregion

		#region AxHost Events

		/// <summary>
		/// Each event keeps its own delegate field; the synchronized add and remove lock on this
		/// instance so concurrent subscribers do not overwrite each other's Combine or Remove.
		/// </summary>
		private System.EventHandler onActivateEvent = null;
		public event System.EventHandler OnActivate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onActivateEvent = (System.EventHandler)System.Delegate.Combine(onActivateEvent, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onActivateEvent = (System.EventHandler)System.Delegate.Remove(onActivateEvent, value); }
		}

		private System.EventHandler onChangeEvent = null;
		public event System.EventHandler OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onChangeEvent = (System.EventHandler)System.Delegate.Combine(onChangeEvent, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onChangeEvent = (System.EventHandler)System.Delegate.Remove(onChangeEvent, value); }
		}

		private System.EventHandler onOpenEvent = null;
		public event System.EventHandler OnOpen
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onOpenEvent = (System.EventHandler)System.Delegate.Combine(onOpenEvent, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onOpenEvent = (System.EventHandler)System.Delegate.Remove(onOpenEvent, value); }
		}

		private System.EventHandler onCloseEvent = null;
		public event System.EventHandler OnClose
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onCloseEvent = (System.EventHandler)System.Delegate.Combine(onCloseEvent, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onCloseEvent = (System.EventHandler)System.Delegate.Remove(onCloseEvent, value); }
		}

		#endregion

		#region AxHost Methods

		public virtual void AboutBox()
		{
			if ( ocx == null )
				throw new InvalidActiveXStateException("AboutBox",ActiveXInvokeKind.MethodInvoke);
			ocx.AboutBox();
		}

		public virtual void Open()
		{
			if ( ocx == null )
				throw new InvalidActiveXStateException("Open",ActiveXInvokeKind.MethodInvoke);
			ocx.Open();
		}

		#endregion

		#region Interface Attachment Methods

		/// <summary>
		/// The multicaster must exist before the connection, because the connection point needs an
		/// object implementing ISybeRaXEvents; any failure is swallowed, leaving the control usable
		/// but with no events delivered.
		/// </summary>
		protected override void CreateSink()
		{
			
			try
			{
				eventMulticaster = new AxSybeRaXEventMulticaster(this);
				cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster , typeof(SybeRa.ISybeRaXEvents));
			}
			catch (Exception)
			{
			}

			
		}

		protected override void DetachSink()
		{
			try
			{
				// Undoes the connection made in CreateSink; exceptions here are ignored so
				// teardown continues.
				cookie.Disconnect();
			}
			catch (Exception)
			{
			}
		}

		protected override void AttachInterfaces()
		{
			try
			{
				// GetOcx returns the underlying control object; a failed cast is swallowed,
				// leaving ocx null.
				ocx = (SybeRa.ISybeRaX)this.GetOcx();
			}
			catch (Exception)
			{
			}
		}

		#endregion
		#region Event Routers

		/// <summary>
		/// Called by the multicaster; the null check makes an event with no subscribers a no-op,
		/// and the sender is passed through unchanged.
		/// </summary>
		internal void RaiseOnOnActivate(object sender, System.EventArgs e)
		{
			if (onActivateEvent != null) onActivateEvent(sender,e);
		}

		internal void RaiseOnOnChange(object sender, System.EventArgs e)
		{
			if (onChangeEvent != null) onChangeEvent(sender,e);
		}

		internal void RaiseOnOnOpen(object sender, System.EventArgs e)
		{
			if (onOpenEvent != null) onOpenEvent(sender,e);
		}

		internal void RaiseOnOnClose(object sender, System.EventArgs e)
		{
			if (onCloseEvent != null) onCloseEvent(sender,e);
		}

		#endregion
	}

	#endregion

	#region Event Multicaster

	/// <summary>
	/// ClassInterface None exposes only ISybeRaXEvents to COM, which is the interface the
	/// connection point asks for.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)] 
	public class AxSybeRaXEventMulticaster : SybeRa.ISybeRaXEvents
	{

		#region Constructor

		/// <summary>
		/// Keeps the wrapper so each COM callback can be routed back to its Raise methods.
		/// </summary>
		public AxSybeRaXEventMulticaster(AxSybeRaX parent)
		{
			this.parent = parent;
		}

		#endregion Constructor
		#region Event Handler Methods

		public virtual void OnActivate()
		{
			// The wrapper, not the COM object, is passed as sender, so handlers see the Windows
			// Forms control; a fresh EventArgs is made for every callback.
			parent.RaiseOnOnActivate(parent, new System.EventArgs());
		}

		public virtual void OnChange()
		{
			parent.RaiseOnOnChange(parent, new System.EventArgs());
		}

		public virtual void OnOpen()
		{
			parent.RaiseOnOnOpen(parent, new System.EventArgs());
		}

		public virtual void OnClose()
		{
			parent.RaiseOnOnClose(parent, new System.EventArgs());
		}

		#endregion Event Handler Methods
		#region Class Variables

		private AxSybeRaX parent = null;

		#endregion Class Variables
	}

	#endregion Event Multicaster
}
