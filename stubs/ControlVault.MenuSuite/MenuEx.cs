// Stand-in for ControlVault.MenuSuite MenuEx and VisualStudioMenuPainter (third-party, not available here):
// only the members CashFlow uses, written from its call sites. The menus stay plain MainMenu/ContextMenu
// MenuItems; the items the forms mark OwnerDraw are painted here with their image and text.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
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

		public void SetImageIndex(MenuItem item, int index)
		{
			if (!images.ContainsKey(item))
			{
				item.MeasureItem += MeasureItem;
				item.DrawItem += DrawItem;
			}
			images[item] = index;
		}

		void MeasureItem(object sender, MeasureItemEventArgs e)
		{
			MenuItem item = (MenuItem)sender;
			e.ItemHeight = !item.Visible ? 0 : item.Text == "-" ? 5 : 22;
			e.ItemWidth = item.Text == "-" ? 10 : TextRenderer.MeasureText(item.Text.Replace("&", ""), SystemFonts.MenuFont).Width + 36;
		}

		void DrawItem(object sender, DrawItemEventArgs e)
		{
			MenuItem item = (MenuItem)sender;
			if (!item.Visible)
				return;
			Rectangle r = e.Bounds;
			bool selected = (e.State & DrawItemState.Selected) != 0 && item.Enabled;
			e.Graphics.FillRectangle(selected ? SystemBrushes.Highlight : SystemBrushes.Menu, r);
			if (item.Text == "-")
			{
				e.Graphics.DrawLine(SystemPens.ControlDark, r.Left + 26, r.Top + 2, r.Right, r.Top + 2);
				return;
			}
			int index = images[item];
			if (ImageList != null && index >= 0 && index < ImageList.Images.Count)
				e.Graphics.DrawImage(ImageList.Images[index], r.Left + 3, r.Top + (r.Height - 16) / 2, 16, 16);
			Color color = !item.Enabled ? SystemColors.GrayText : selected ? SystemColors.HighlightText : SystemColors.MenuText;
			TextRenderer.DrawText(e.Graphics, item.Text, e.Font, new Rectangle(r.Left + 26, r.Top, r.Width - 26, r.Height), color, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
		}
	}
}
