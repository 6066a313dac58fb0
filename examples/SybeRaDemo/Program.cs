/*
 * Builds one window holding the SybeRa pad wrapper, a label and an Open button, then runs it. The
 * button opens the pad, and the pad's change, open and close events report to the label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AxSybeRa;

namespace SybeRaDemo
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			var form = new Form { Text = "SybeRa demo", ClientSize = new Size(320, 200) };
			var pad = new AxSybeRaX { Location = new Point(10, 10), Size = new Size(300, 120) };
			var label = new Label { Location = new Point(10, 140), AutoSize = true };
			var open = new Button { Text = "Open", Location = new Point(230, 165) };

			((System.ComponentModel.ISupportInitialize)pad).BeginInit();
			form.Controls.Add(pad);
			form.Controls.Add(label);
			form.Controls.Add(open);
			((System.ComponentModel.ISupportInitialize)pad).EndInit();

			form.Load += (sender, e) =>
			{
				pad.NumericOnly = true;
				pad.PadCaption = "Amount";
			};
			// CtlText is read again on each change, so the label always shows the pad's current
			// text.
			pad.OnChange += (sender, e) => label.Text = pad.CtlText;
			pad.OnOpen += (sender, e) => label.Text = "Opened";
			pad.OnClose += (sender, e) => label.Text = "Closed";
			open.Click += (sender, e) => pad.Open();

			Application.Run(form);
		}
	}
}
