/*
 * Checks that, before its ActiveX control exists, the wrapper throws on members that reach the
 * control. Enabled still keeps its value, and Font follows the host form once the wrapper is added
 * to it.
 */
using System.Drawing;
using System.Windows.Forms;
using AxSybeRa;
using Xunit;

public class AxSybeRaXTests
{
	[Fact]
	public void BeforeItsControlExistsTheWrapperThrowsOrFallsBackToTheHost()
	{
		using (var host = new Form())
		using (var ax = new AxSybeRaX())
		{
			Assert.Throws<AxHost.InvalidActiveXStateException>(() => ax.CtlText);
			Assert.Throws<AxHost.InvalidActiveXStateException>(() => ax.Open());
			Assert.Throws<AxHost.InvalidActiveXStateException>(() => ax.ShowAboutBox());

			ax.Enabled = false;
			Assert.False(ax.Enabled);
			host.Font = new Font(FontFamily.GenericSansSerif, 13f);
			host.Controls.Add(ax);
			Assert.Equal(host.Font, ax.Font);
		}
	}
}
