/*
 * Paints a panel's texts and borders itself. PanelBar draws a bold title with its Text indented
 * below it, and optional one-pixel lines along the top and bottom edges. PanelBarTitle overrides
 * only the text step, drawing an icon and a single bold, vertically centred caption. Every
 * property setter and every Text change calls Invalidate, so each change shows on the next paint.
 * OnPaint runs the base paint, then PaintTexts, then the borders, so the lines are drawn over the
 * texts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dravenex.Windows.Forms
{
	/// <summary>
	/// A panel that paints a bold title with its text under it, and optional top and bottom borders
	/// </summary>
	public class PanelBar : Panel
	{
		protected string title;

		protected Color colorTitle;

		protected Color colorBorder;

		protected bool showTopBorder;

		protected bool showBottomBorder;


		public string Title
		{
			get { return title; }
			set { title=value; Invalidate(); }
		}

		/// <summary>
		/// The colour of the texts; Color.Empty paints them in ForeColor
		/// </summary>
		public Color ColorTitle
		{
			get { return colorTitle; }
			set { colorTitle=value; Invalidate(); }
		}

		public Color ColorBorder
		{
			get { return colorBorder; }
			set { colorBorder=value; Invalidate(); }
		}

		public bool ShowTopBorder
		{
			get { return showTopBorder; }
			set { showTopBorder=value; Invalidate(); }
		}

		public bool ShowBottomBorder
		{
			get { return showBottomBorder; }
			set { showBottomBorder=value; Invalidate(); }
		}

		protected Color TextColor
		{
			get { return colorTitle.IsEmpty ? ForeColor : colorTitle; }
		}

		/// <summary>
		/// Panel does not draw Text itself; PaintTexts does, so a new Text needs a repaint.
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			PaintTexts(e.Graphics);

			// An empty colorBorder falls back to SystemColors.ControlDark. The bottom line sits at
			// Height-1, the last visible pixel row.
			using (Pen pen=new Pen(colorBorder.IsEmpty ? SystemColors.ControlDark : colorBorder))
			{
				if (showTopBorder)
					e.Graphics.DrawLine(pen,0,0,Width-1,0);
				if (showBottomBorder)
					e.Graphics.DrawLine(pen,0,Height-1,Width-1,Height-1);
			}
		}

		protected virtual void PaintTexts(Graphics g)
		{
			using (Font bold=new Font(Font,FontStyle.Bold))
			using (Brush brush=new SolidBrush(TextColor))
			{
				float y=8;
				if (!String.IsNullOrEmpty(title))
				{
					g.DrawString(title,bold,brush,12,y);
					y+=bold.GetHeight(g)+4;
				}
				if (!String.IsNullOrEmpty(Text))
					g.DrawString(Text,Font,brush,24,y);
			}
		}
	}


	/// <summary>
	/// The title bar of a borderless window: its icon, then its text as the caption
	/// </summary>
	public class PanelBarTitle : PanelBar
	{
		protected Icon icon;

		protected Point iconLocation;

		protected Size iconSize;


		public Icon Icon
		{
			get { return icon; }
			set { icon=value; Invalidate(); }
		}

		public Point IconLocation
		{
			get { return iconLocation; }
			set { iconLocation=value; Invalidate(); }
		}

		public Size IconSize
		{
			get { return iconSize; }
			set { iconSize=value; Invalidate(); }
		}

		/// <summary>
		/// Replaces the title and text layout entirely, so Title is not drawn on this bar.
		/// </summary>
		protected override void PaintTexts(Graphics g)
		{
			if (icon!=null)
				g.DrawIcon(icon,new Rectangle(iconLocation,iconSize));

			using (Font bold=new Font(Font,FontStyle.Bold))
			using (Brush brush=new SolidBrush(TextColor))
			{
				// Centres the caption vertically: Height 30 and a bold height of 16 give y 7. The
				// x offset of iconLocation.X plus iconSize.Width plus 4 applies even when no icon
				// is set.
				float y=(Height-bold.GetHeight(g))/2;
				g.DrawString(Text,bold,brush,iconLocation.X+iconSize.Width+4,y);
			}
		}
	}
}
