/*
 * Draws the row-marker column: a flat or raised background, then the row number or the cell
 * content, and a right arrow on the focused row. It opens no editor. Clicking its header selects
 * all rows when the grid allows row selection.
 */
namespace Dravenex.Windows.Forms
{
	using System;
	using System.Resources;
	using System.Drawing;

	/// <summary>
	/// Marker column
	/// </summary>
	public class MarkerGridElement : GridElement
	{
		private bool displayRowNumber;

		/// <summary>
		/// Gets or sets whether rows numbres are displayed in the marker column
		/// </summary>
		public bool DisplayRowNumber
		{get{return this.displayRowNumber;} set{this.displayRowNumber = value;}}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="Parent">Grid parent</param>
		public MarkerGridElement(Grid Parent) : base(Parent)
		{
			// The marker column gets its own background, an offset of 3 by 1 for its text, and a
			// fixed width.
			this.BackColor = System.Drawing.SystemColors.ControlLight;
			this.Offset = new Size(3, 1);
			this.Resizable = false;
		}
		/// <summary>
		/// Paint the marker column
		/// </summary>
		public override void Paint(System.Drawing.Graphics gc, bool focus, System.Drawing.Rectangle rect, object content, int col, int row)
		{
			// The arrow image is read from the resources attached to the Grid type.
			ResourceManager res = new ResourceManager(typeof(Grid));
			using(SolidBrush brush = new SolidBrush(BackColor))
				gc.FillRectangle(brush, rect);
			// Flat grids get only the right and bottom grid lines. Otherwise light top and left
			// edges and dark right and bottom edges give a raised look.
			if(Parent.Flat)
			{
				Pen p = new Pen(this.Parent.GridColor);
				gc.DrawLine(p, rect.Right, rect.Top, rect.Right, rect.Bottom);
				gc.DrawLine(p, rect.Right, rect.Bottom, rect.Left, rect.Bottom);
				p.Dispose();
			}
			else
			{
				gc.DrawLines(SystemPens.ControlLightLight, new Point[]{new Point(rect.Left,rect.Top), new Point(rect.Right,rect.Top), new Point(rect.Left,rect.Top), new Point(rect.Left,rect.Bottom)});
				gc.DrawLines(SystemPens.ControlDark, new Point[]{new Point(rect.Right,rect.Top), new Point(rect.Right,rect.Bottom), new Point(rect.Right,rect.Bottom), new Point(rect.Left,rect.Bottom)});
			}
			// Focus is passed as false, so the marker text never takes the highlight color.
			if(this.displayRowNumber)
				this.DrawString(gc, false, rect, row.ToString(), col,row);
			else
				this.DrawString(gc, false, rect, content, col,row);
			if(focus)
			{
				
				// The arrow is scaled to 6 by 10 pixels and fuchsia becomes transparent. If
				// loading or drawing fails, the exception is caught and no arrow is drawn.
				try
				{
					Image arrow = (Image)res.GetObject("RightArrow.Image");
					Bitmap bm = new Bitmap(arrow, 6, 10);
					arrow.Dispose();
					bm.MakeTransparent(Color.Fuchsia);
					rect.Y++;
					// The arrow is right-aligned when text is present, so it sits beside the text;
					// with no text it is centered.
					if(this.displayRowNumber || content != null)
						this.DrawImage(gc, rect, bm, ContentAlignment.MiddleRight);
					else
						this.DrawImage(gc, rect, bm, ContentAlignment.MiddleCenter);
					bm.Dispose();
				}
				catch(Exception e) {string s = e.Message;}
			}
		}
		/// <summary>
		/// Process the header clicked
		/// </summary>
		public override bool HeaderClicked()
		{
			// Selection is done here, and only when RowSelection is on. Returning false means the
			// grid is not asked to force selection of all rows.
			if(this.Parent.RowSelection)
				this.Parent.SelectAllRows();
			return false;
		}
	}
}
