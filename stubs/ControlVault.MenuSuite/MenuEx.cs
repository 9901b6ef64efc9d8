// Stand-in for ControlVault.MenuSuite MenuEx and VisualStudioMenuPainter (third-party, not available here):
// only the members CashFlow uses, written from its call sites. The menus stay plain MainMenu/ContextMenu
// MenuItems; the image indexes are only remembered, nothing is painted.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ControlVault.MenuSuite
{
	public class VisualStudioMenuPainter : Component
	{
		public VisualStudioMenuPainter(IContainer container) { if (container != null) container.Add(this); }
	}

	public class MenuEx : Component
	{
		readonly Dictionary<MenuItem, int> images = new Dictionary<MenuItem, int>();

		public MenuEx(IContainer container) { if (container != null) container.Add(this); }

		public ImageList ImageList { get; set; }
		public VisualStudioMenuPainter MenuPainter { get; set; }

		public void SetImageIndex(MenuItem item, int index) { images[item] = index; }
	}
}
