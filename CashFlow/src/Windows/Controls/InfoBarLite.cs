/*
 * Draws a header strip: a bold title, a smaller description under it, an optional image and a 3D
 * border edge, over a gradient, a flat color or the parent's color. Every public property stores
 * its value through Set, which invalidates the control, and the control paints all of itself:
 * OnPaintBackground fills the background first, then OnPaint places the image, moves the text
 * start when the image sits on the left, and draws the border last.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CashFlow.Windows.Controls
{
	/// <summary>
	/// Ablakfejléc: cím (Text1), alatta leírás (Text2), opcionális kép, háttér (színátmenet vagy szín) és 3D szegély.
	/// </summary>
	public class InfoBarLite : Control
	{
		private string m_Text1 = "";
		private string m_Text2 = "";
		private Font m_Text1Font = new Font("Tahoma", 12F, FontStyle.Bold);
		private Font m_Text2Font = new Font("Tahoma", 8F);
		private Color m_Text1ForeColor = SystemColors.ControlText;
		private Color m_Text2ForeColor = SystemColors.ControlText;
		/// <summary>
		/// By default the description starts 20 px right of the title, and the image keeps 2 px
		/// from its chosen edge.
		/// </summary>
		private int m_Text1OffsetX, m_Text1OffsetY, m_Text2OffsetX = 20, m_Text2OffsetY, m_ImageOffsetX = 2, m_ImageOffsetY;
		private Image m_Image;
		private ImageAlignment m_ImageAlign = ImageAlignment.MiddleRight;
		private BackStyle m_BackStyle = BackStyle.Gradient;
		private Color m_GradientStartColor = Color.DeepSkyBlue;
		private Color m_GradientEndColor = Color.White;
		private LinearGradientMode m_GradientMode = LinearGradientMode.Horizontal;
		private Border3DSide m_BorderSide = Border3DSide.Bottom;
		private Border3DStyle m_BorderStyle = Border3DStyle.Etched;

		public InfoBarLite()
		{
			// With user painting and double buffering, both paint overrides draw the whole surface
			// into one buffer; ResizeRedraw repaints on each size change, which the gradient and a
			// right-aligned or centered image depend on.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.Selectable, false);
		}

		/// <summary>
		/// Beállítja a mezőt és újrarajzol.
		/// </summary>
		private void Set<T>(ref T field, T value)
		{
			// Old and new values are not compared, so assigning the same value still repaints.
			field = value;
			Invalidate();
		}

		#region Tulajdonságok
		public string Text1 { get { return m_Text1; } set { Set(ref m_Text1, value); } }
		public string Text2 { get { return m_Text2; } set { Set(ref m_Text2, value); } }
		public Font Text1Font { get { return m_Text1Font; } set { Set(ref m_Text1Font, value); } }
		public Font Text2Font { get { return m_Text2Font; } set { Set(ref m_Text2Font, value); } }
		public Color Text1ForeColor { get { return m_Text1ForeColor; } set { Set(ref m_Text1ForeColor, value); } }
		public Color Text2ForeColor { get { return m_Text2ForeColor; } set { Set(ref m_Text2ForeColor, value); } }
		public int Text1OffsetX { get { return m_Text1OffsetX; } set { Set(ref m_Text1OffsetX, value); } }
		public int Text1OffsetY { get { return m_Text1OffsetY; } set { Set(ref m_Text1OffsetY, value); } }
		public int Text2OffsetX { get { return m_Text2OffsetX; } set { Set(ref m_Text2OffsetX, value); } }
		public int Text2OffsetY { get { return m_Text2OffsetY; } set { Set(ref m_Text2OffsetY, value); } }
		public int ImageOffsetX { get { return m_ImageOffsetX; } set { Set(ref m_ImageOffsetX, value); } }
		public int ImageOffsetY { get { return m_ImageOffsetY; } set { Set(ref m_ImageOffsetY, value); } }
		public Image Image { get { return m_Image; } set { Set(ref m_Image, value); } }
		public ImageAlignment ImageAlign { get { return m_ImageAlign; } set { Set(ref m_ImageAlign, value); } }
		public BackStyle BackStyle { get { return m_BackStyle; } set { Set(ref m_BackStyle, value); } }
		public Color GradientStartColor { get { return m_GradientStartColor; } set { Set(ref m_GradientStartColor, value); } }
		public Color GradientEndColor { get { return m_GradientEndColor; } set { Set(ref m_GradientEndColor, value); } }
		public LinearGradientMode GradientMode { get { return m_GradientMode; } set { Set(ref m_GradientMode, value); } }
		public Border3DSide BorderSide { get { return m_BorderSide; } set { Set(ref m_BorderSide, value); } }
		public Border3DStyle BorderStyle { get { return m_BorderStyle; } set { Set(ref m_BorderStyle, value); } }
		#endregion

		#region Rajzolás
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			Rectangle r = ClientRectangle;
			// A zero-size client area is skipped, since the gradient brush cannot be built for an
			// empty rectangle.
			if (r.Width <= 0 || r.Height <= 0)
				return;
			switch (m_BackStyle)
			{
				case BackStyle.Gradient:
				case BackStyle.GradientBackground:
				case BackStyle.GradientFormStyle:
					using (LinearGradientBrush b = new LinearGradientBrush(r, m_GradientStartColor, m_GradientEndColor, m_GradientMode))
						e.Graphics.FillRectangle(b, r);
					break;
				case BackStyle.Transparent:
				case BackStyle.Translucent:
				case BackStyle.TextOnly:
				case BackStyle.None:
					// The see-through styles only copy the parent's BackColor; without a parent
					// the control's own BackColor is used.
					e.Graphics.Clear(Parent != null ? Parent.BackColor : BackColor);
					break;
				default:
					// All other styles, Image included, fill with BackColor; no background image
					// is drawn.
					e.Graphics.Clear(BackColor);
					break;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			int left = 8;
			if (m_Image != null)
			{
				int x, y;
				// Right is tested before Left and Top before Bottom, so a value with both bits
				// takes the first; with neither bit the image is centered on that axis plus its
				// offset, e.g. width 352 and a 32 px image give x = 160 + 2 = 162.
				if ((m_ImageAlign & ImageAlignment.Right) != 0)
					x = Width - m_Image.Width - m_ImageOffsetX;
				else if ((m_ImageAlign & ImageAlignment.Left) != 0)
				{
					x = m_ImageOffsetX;
					// Only a left image pushes the text: with offset 2 and a 32 px image the text
					// starts at 8 + 2 + 32 = 42.
					left += x + m_Image.Width;
				}
				else
					x = (Width - m_Image.Width) / 2 + m_ImageOffsetX;
				if ((m_ImageAlign & ImageAlignment.Top) != 0)
					y = m_ImageOffsetY;
				else if ((m_ImageAlign & ImageAlignment.Bottom) != 0)
					y = Height - m_Image.Height - m_ImageOffsetY;
				else
					y = (Height - m_Image.Height) / 2 + m_ImageOffsetY;
				g.DrawImage(m_Image, x, y, m_Image.Width, m_Image.Height);
			}
			Size s1 = TextRenderer.MeasureText(g, m_Text1, m_Text1Font);
			TextRenderer.DrawText(g, m_Text1, m_Text1Font, new Point(left + m_Text1OffsetX, 4 + m_Text1OffsetY), m_Text1ForeColor, TextFormatFlags.NoPrefix);
			// The description goes under the title's measured height, so a larger Text1Font moves
			// it down; Text1OffsetY does not.
			TextRenderer.DrawText(g, m_Text2, m_Text2Font, new Point(left + m_Text2OffsetX, 4 + s1.Height + m_Text2OffsetY), m_Text2ForeColor, TextFormatFlags.NoPrefix);
			// The border is drawn after text and image so it stays on top of them.
			ControlPaint.DrawBorder3D(g, ClientRectangle, m_BorderStyle, m_BorderSide);
			base.OnPaint(e);
		}
		#endregion
	}
}
