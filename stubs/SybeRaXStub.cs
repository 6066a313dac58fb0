// Stand-in for the SybeRa ActiveX control, which this repo doesn't hold and which can't be created
// here, as there is no COM. It keeps what its properties are given and raises the control's events
// on the sinks advised on its one connection point. Only the tests compile it in.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using stdole;

namespace SybeRa
{
	public class SybeRaXStub : ISybeRaX, IConnectionPointContainer, IConnectionPoint
	{
		private const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);

		private readonly Dictionary<int, ISybeRaXEvents> sinks = new Dictionary<int, ISybeRaXEvents>();
		private int lastCookie;
		private string text;
		private IFontDisp font;

		public bool Visible { get; set; }
		public string PadCaption { get; set; }
		public string Caption { get; set; }
		public bool NumericOnly { get; set; }
		public string ConfigXML { get; set; }
		public bool Enabled { get; set; }
		public IFontDisp PadFont { get; set; }

		public string Text
		{
			get { return text; }
			set
			{
				if (value == text)
					return;
				text = value;
				foreach (ISybeRaXEvents sink in new List<ISybeRaXEvents>(sinks.Values))
					sink.OnChange();
			}
		}

		public void Open()
		{
			foreach (ISybeRaXEvents sink in new List<ISybeRaXEvents>(sinks.Values))
				sink.OnOpen();
		}

		public void AboutBox() { }
		public IFontDisp get_Font() { return font; }
		public void let_Font(IFontDisp Value) { font = Value; }
		public void set_Font(ref IFontDisp Value) { font = Value; }
		public void let_PadFont(IFontDisp Value) { PadFont = Value; }

		public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
		{
			if (riid != typeof(ISybeRaXEvents).GUID)
				throw new COMException("The control has no connection point for " + riid, CONNECT_E_NOCONNECTION);
			ppCP = this;
		}

		public void Advise(object pUnkSink, out int pdwCookie)
		{
			pdwCookie = ++lastCookie;
			sinks.Add(pdwCookie, (ISybeRaXEvents)pUnkSink);
		}

		public void Unadvise(int dwCookie) { sinks.Remove(dwCookie); }

		public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { ppEnum = null; }
		public void GetConnectionInterface(out Guid pIID) { pIID = typeof(ISybeRaXEvents).GUID; }
		public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { ppCPC = this; }
		public void EnumConnections(out IEnumConnections ppEnum) { ppEnum = null; }
	}
}
