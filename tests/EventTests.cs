/*
 * Drives the SybeRa control's events from SybeRaXStub and checks two delivery paths. The first is
 * the event provider named by ISybeRaXEvents_Event's ComEventInterface attribute: removing a
 * handler, disposing the provider or leaving it unreferenced must each stop delivery. The second
 * advises an AxSybeRaXEventMulticaster on the stub's connection point, and the wrapper's events
 * must then fire in order with the wrapper as sender.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using AxSybeRa;
using SybeRa;
using Xunit;

public class EventTests
{
	[Fact]
	public void ControlEventsReachTheirHandlersThroughTheEventProvider()
	{
		var stub = new SybeRaXStub();
		var attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(ISybeRaXEvents_Event), typeof(ComEventInterfaceAttribute));
		var provider = (ISybeRaXEvents_Event)Activator.CreateInstance(attribute.EventProvider, stub);
		int opened = 0, changed = 0;
		ISybeRaXEvents_OnOpenEventHandler onOpen = () => opened++;
		provider.OnOpen += onOpen;
		provider.OnChange += () => changed++;

		stub.Open();
		stub.Text = "42";
		Assert.Equal(1, opened);
		Assert.Equal(1, changed);

		provider.OnOpen -= onOpen;
		stub.Open();
		Assert.Equal(1, opened);

		((IDisposable)provider).Dispose();
		stub.Text = "43";
		Assert.Equal(1, changed);

		// AdviseAndDrop cannot be inlined, so this frame keeps no reference to its provider, and
		// the collection below can reclaim it before "44" is set.
		AdviseAndDrop(stub, attribute.EventProvider, () => changed++);
		GC.Collect();
		GC.WaitForPendingFinalizers();
		stub.Text = "44";
		Assert.Equal(1, changed);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private static void AdviseAndDrop(SybeRaXStub stub, Type providerType, ISybeRaXEvents_OnChangeEventHandler onChange)
	{
		((ISybeRaXEvents_Event)Activator.CreateInstance(providerType, stub)).OnChange += onChange;
	}

	[Fact]
	public void ControlEventsRaiseTheWrappersEventsWithTheWrapperAsSender()
	{
		var stub = new SybeRaXStub();
		using (var ax = new AxSybeRaX())
		{
			var raised = new List<string>();
			// A sender other than the wrapper is logged with its name appended, so the sequence
			// assertion shows which event came from the wrong source.
			EventHandler Log(string name) => (sender, e) => raised.Add(sender == ax ? name : name + " from " + sender);
			ax.OnActivate += Log("OnActivate");
			ax.OnChange += Log("OnChange");
			ax.OnOpen += Log("OnOpen");
			ax.OnClose += Log("OnClose");

			var multicaster = new AxSybeRaXEventMulticaster(ax);
			Guid iid = typeof(ISybeRaXEvents).GUID;
			IConnectionPoint connectionPoint;
			int cookie;
			stub.FindConnectionPoint(ref iid, out connectionPoint);
			connectionPoint.Advise(multicaster, out cookie);

			stub.Open();
			stub.Text = "42";
			// The stub raises only OnOpen and OnChange, so OnActivate and OnClose are called on
			// the multicaster directly.
			multicaster.OnActivate();
			multicaster.OnClose();
			Assert.Equal(new[] { "OnOpen", "OnChange", "OnActivate", "OnClose" }, raised);
		}
	}
}
