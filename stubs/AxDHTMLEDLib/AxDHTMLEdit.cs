/*
 * Stand-in for the DHTML Edit ActiveX control's Windows Forms wrapper (AxDHTMLEDLib.AxDHTMLEdit),
 * an HTML renderer: a plain read-only text box that shows the text of a local page. An address it
 * cannot load (not a local file, or missing) fails with the control's "cannot load" HRESULT.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxDHTMLEDLib
{
	public class AxDHTMLEdit : TextBox
	{
		public AxDHTMLEdit()
		{
			Multiline = true;
			ReadOnly = true;
			ScrollBars = ScrollBars.Both;
		}

		/// <summary>Shows the page at a local path or file: URL.</summary>
		public void LoadURL(string url)
		{
			string path = url.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url;
			if (!File.Exists(path))
				throw new COMException("Exception from HRESULT: 0x800C0005.", unchecked((int)0x800C0005));
			Text = File.ReadAllText(path);
		}
	}
}
