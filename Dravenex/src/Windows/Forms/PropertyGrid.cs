/*
 * Shows one GridElement per row, with the caption in column 0 and the editable value in column 1,
 * the only column that opens an editor. Column widths live in the base class's columnWidths, which
 * is rebuilt from captionWidth and editorWidth whenever an element is added or removed. Moving the
 * mouse within 4 pixels of a column's right edge starts a drag resize, and a double-click there
 * fits the column to its widest text. A click, Return, or Up/Down/Tab closes the previous row's
 * editor and opens one on the new row. Edits come back through CloseEditor or SaveValue, which
 * store the value and raise ValueChanged only when it differs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dravenex.Util;
using System.Resources;

namespace Dravenex.Windows.Forms
{
	/// <summary>
	/// <para>La classe PropertyGrid est la class principale du composant PropertyGrid (cf manuel).</para>
	/// </summary>
	public class PropertyGrid : Grid
	{
		/// <summary>
		/// Used before any element exists and as the edge position for hit-testing and resizing;
		/// CaptionWidth keeps it in step with columnWidths[0].
		/// </summary>
		int captionWidth; // desired width of caption column
		int editorWidth; // desired width of editor column

		public GridElementCollection Elements
		{
			get{ return headers; }
		}

		public object this[int index] 
		{
			get { return ((GridElement)headers[index]).Value; }
			set 
			{
				// Any open editor is closed and currentRow reset to -1 before the value changes,
				// so no row is left in editing state.
				if(currentRow >= 0 && currentRow < headers.Count)
				{
					((GridElement)headers[currentRow]).CloseEditor();
					currentRow = -1;
				}
				
				object value2 = value;
				Type type = ((GridElement)headers[index]).Type;
				// Conversion is tried only when the element declares a Type and the runtime type
				// differs; e.g. int 5 into a string-typed element stores "5", while "abc" into an
				// int-typed element makes ChangeType throw and the unconverted value is stored.
				if(type != null && value != null && value.GetType() != type)
				{
					try
					{
						value2 = Convert.ChangeType(value, type);
					}
					catch(Exception exc)
					{
						string text = exc.Message;
					}
				}
				((GridElement)headers[index]).Value = value2;
				// Only the value cell of that row is repainted.
				InvalidateCell(1, index); 
			}
		}
		public object this[string name] 
		{
			get 
			{ 
				// Linear scan where the first element whose Name matches wins; null is returned
				// both for no match and for a matched null value.
				for (int i = 0; i < headers.Count; i++)
					if(((GridElement)headers[i]).Name.Equals(name))
						return ((GridElement)headers[i]).Value;
				return null;
			}
			set 
			{
				// With no matching name the setter changes nothing.
				for(int i = 0; i < headers.Count; i++)
					if(((GridElement)headers[i]).Name.Equals(name))
					{
						if(currentRow >= 0 && currentRow < headers.Count)
						{
							((GridElement)headers[currentRow]).CloseEditor();
							currentRow = -1;
						}

						object value2 = value;
						Type type = ((GridElement)headers[name]).Type;
						if(type != null && value != null && value.GetType() != type)
						{
							try
							{
								value2 = Convert.ChangeType(value, type);
							}
							catch(Exception exc)
							{
								string text = exc.Message;
							}
						}
						((GridElement)headers[i]).Value = value2;
						InvalidateCell(1, i); 
						return;
					}
			}
		}
		public int RowCount
		{
			get{ return rowCount; }
		}
		public int Col
		{
			get{ return -1; }
		}
		public int CaptionWidth
		{
			// Until the first element is added columnWidths is empty, so the desired width is
			// reported instead of the live one.
			get { return (columnWidths.Count > 0 ? (int)columnWidths[0] : captionWidth); }
			set
			{
				captionWidth = value;
				if(columnWidths.Count > 0)
				{
					columnWidths[0] = value;
					Invalidate();
				}
			}
		}
		public int EditorWidth
		{
			get { return (columnWidths.Count > 1 ? (int)columnWidths[1] : editorWidth); }
			set
			{
				// Only the strip that changed is repainted: growing from 100 to 120 invalidates
				// from Left+99 to one pixel past the cell's right edge, and shrinking to 80
				// invalidates a 2-pixel strip at Left+79.
				int lastWidth = editorWidth;
				editorWidth = value;
				if(columnWidths.Count > 1)
				{
					columnWidths[1] = value;
					
					for(int i = 0; i < headers.Count; i++)
					{
						Rectangle bounds = CellRect(1, i);
						if(lastWidth < value)
							Invalidate(new Rectangle(bounds.Left + lastWidth - 1, bounds.Top, bounds.Width - lastWidth + 2, bounds.Height));
						else
							Invalidate(new Rectangle(bounds.Left + value - 1, bounds.Top, 2, bounds.Height));
					}
				}
			}
		}
		public bool RowSelection
		{
			get{ return false; }
		}

		public PropertyGrid()
		{
			currentRow = currentCol = rowCount;

			// Subscribed before any element is added, so the first add already builds columnWidths
			// from the 100-pixel defaults set next.
			headers.AddElement +=new EventHandler(headers_AddElement);
			headers.RemoveElement +=new EventHandler(headers_RemoveElement);
			captionWidth = 100;
			editorWidth = 100;

			InitializeComponent();
		}

		/// <summary>
		/// Reads the control's appearance from the resources embedded for the PropertyGrid type;
		/// each GetObject result is cast directly, so a value-type entry missing from the resources
		/// makes the unboxing cast throw.
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager resManager = new ResourceManager(typeof(PropertyGrid));
			this.AccessibleDescription = resManager.GetString("$this.AccessibleDescription");
			this.AccessibleName = resManager.GetString("$this.AccessibleName");
			this.AutoScroll =((bool)(resManager.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resManager.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resManager.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resManager.GetObject("$this.BackgroundImage")));
			this.Enabled = ((bool)(resManager.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resManager.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resManager.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resManager.GetObject("$this.Location")));
			this.Name = "PropertyGrid";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resManager.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resManager.GetObject("$this.Size")));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			int x = ClientRectangle.Left;
			// Starting at Top-1 with each cell drawn from y+1 puts the first row at Top; cells are
			// one pixel shorter than rowHeight, and cells after the left edge are shifted one
			// pixel right and narrowed, leaving a one-pixel line between neighbours.
			int y = -1 + ClientRectangle.Top;

			int columnWidth = 0;

			// for each visible row
			for(int row = topRow; row < rowCount; row++)
			{
				// for each column
				for(int col = leftCol; col < 2; col++)
				{
					columnWidth = (int)columnWidths[col];
					if(x == ClientRectangle.Left)
						DrawCell(e.Graphics, new Rectangle(x, y + 1, columnWidth, rowHeight - 1), col, row);
					else
						DrawCell(e.Graphics, new Rectangle(x + 1, y + 1, columnWidth - 1, rowHeight - 1), col, row);
					x += columnWidth;
				}
				// move to next row
				y += rowHeight;
				x = ClientRectangle.Left;
			}
			// done
			DrawBorders(e.Graphics, e.ClipRectangle);
		}

		/// <summary>
		/// The clip is widened by one pixel so the element paints its edge, and it is restored
		/// afterwards so later cells and DrawBorders are not confined; the value cell gets the
		/// focus flag only when ShowFocus is on, no resize is running and the row is current.
		/// </summary>
		protected override void DrawCell(Graphics gc, Rectangle rect, int col, int row)
		{
			if(col == -1 || row == -1)
				return;

			// save clip
			RectangleF clip = gc.ClipBounds;
			// clip cell bounds
			gc.SetClip(new Rectangle(rect.Left, rect.Top, rect.Width + 1, rect.Height + 1));

			GridElement header = (GridElement)headers[row];
			if(col == 0)
				header.PaintCaption(gc, rect, new Size(3, 1));
			else
				header.Paint(gc, showFocus && !ColumnResizing && currentRow == row, rect, header.Value, col, row);
			// restore clip
			gc.SetClip(clip);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Point point = PointToCell(e.X, e.Y);
			Point lastPoint = new Point(currentCol, currentRow);

			// The editor of the previous row is closed before the clicked cell becomes current.
			if(currentRow != -1)
				((GridElement)headers[currentRow]).CloseEditor();

			currentCol = point.X;
			currentRow = point.Y;

			base.OnMouseDown(e);

			for(int i = 0; i < 2; i++)
				InvalidateCell(i, lastPoint.Y);

			Rectangle cellrect = CellRect(currentCol, currentRow);
			// The editor rectangle is cut back so it ends at the client area's right edge.
			if( cellrect.Right >= ClientRectangle.Right )
				cellrect.Width -= cellrect.Right - ClientRectangle.Right;

			// An editor opens only on the value column and never while a column is being resized.
			if( !ColumnResizing && currentCol == 1)
				OpenEditor( ((GridElement)headers[currentRow]).Value, cellrect, currentRow, currentRow);

			updateFocus();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			ThrowMouseMove(e);
			// While resizing, the width grows by the X change since the previous event stored in
			// mouse, with a 4-pixel minimum; e.g. captionWidth 100, previous X 150, current X 156
			// gives 106.
			if(columnResizing > -1)
			{
				Cursor = Cursors.VSplit;
				if(columnResizing == 0)
					CaptionWidth = captionWidth + (e.X - mouse.X);
				else
					EditorWidth = editorWidth + (e.X - mouse.X);
				if(captionWidth < 4)
					CaptionWidth = 4;
				if(editorWidth < 4)
					EditorWidth = 4;

				// If the grid was at least as wide before, the area right of the new grid edge is
				// repainted; otherwise a band reaching 10 pixels beyond each side of the moved
				// edge is repainted.
				if (oldGridRect.Width >= gridWidth)
					Invalidate(new Rectangle(gridWidth + ClientRectangle.Left, 0, Width - gridWidth, rowHeight * rowCount + ClientRectangle.Top));
				else
					Invalidate(new Rectangle((gridWidth - (e.X - mouse.X)) - 10, 0, (e.X - mouse.X) + 20, rowHeight * rowCount + ClientRectangle.Top));
				oldGridRect = new Rectangle(0, 0, gridWidth + ClientRectangle.Left, rowHeight * rowCount + ClientRectangle.Top);
			}
			else
			{
				// Edge hit-tests apply only above the bottom of the last row: the caption edge at
				// captionWidth±4 and the editor edge at captionWidth+editorWidth±4, with a left
				// press there starting a resize.
				if(e.X >= 0 && e.Y < rowHeight * rowCount + ClientRectangle.Top)
				{
					//on est à la limite du caption
					if(e.X >= (captionWidth - 4) && e.X <= (captionWidth + 4))
					{
						Cursor = Cursors.VSplit;
						if(e.Button == MouseButtons.Left )
							columnResizing = 0;
					}
					else
					{	//on est sur limite editor
						if(e.X >= (captionWidth + editorWidth - 4) && e.X <= (captionWidth + editorWidth + 4))
						{
							Cursor = Cursors.VSplit;
							if(e.Button == MouseButtons.Left )
								columnResizing = 1;
						}
						else
							Cursor = Cursors.Arrow;
					}
				}
				else
					Cursor = Cursors.Arrow;
			}
            // Keeping the last event makes the next drag delta relative to it and gives
            // OnDoubleClick a pointer position, which its EventArgs lack.
            this.mouse = e;
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			// forward event
			ThrowDoubleClick(e);

			if(mouse.Y >= ClientRectangle.Top && mouse.Y < rowHeight * rowCount + ClientRectangle.Top)
			{
				if(mouse.X >= (captionWidth - 4) && mouse.X <= (captionWidth + 4))
				{
					Graphics gc = CreateGraphics();
					float maxWidth = 0f;
					foreach(GridElement header in headers)
						maxWidth = Math.Max(maxWidth, Graphic.GetTextWidth(gc, header.Font, header.Caption));
					gc.Dispose();
					// Width is the widest measured text plus 4, plus the first element's Offset
					// width and ClientRectangle.Left; e.g. widest 73.6 with offset 3 and Left 0
					// gives 80, and with no elements only 4 plus Left remains.
					CaptionWidth = (int) maxWidth + 4 + (headers.Count > 0 ? (int)((GridElement)headers[0]).Offset.Width : 0)
										+ ClientRectangle.Left;
					this.Invalidate();
				}
				else
				{	//double-clic sur limite editor
					if(mouse.X >= (captionWidth + editorWidth - 4) && mouse.X <= (captionWidth + editorWidth + 4))
					{
						Graphics gc = CreateGraphics();
						float maxWidth = 0f;
						// Null values are skipped when measuring the value column.
						foreach(GridElement header in headers)
							if(header.Value != null)
								maxWidth = Math.Max(maxWidth, Graphic.GetTextWidth(gc, header.Font, header.Value.ToString()));
						gc.Dispose();
						EditorWidth = (int)maxWidth + 4 + (headers.Count > 0 ? (int)((GridElement)headers[0]).Offset.Width : 0)
							+  ClientRectangle.Left;
						this.Invalidate();
					}
				}
			}
		}

		/// <summary>
		/// Gates the focus highlight drawn by DrawCell; it is off unless set.
		/// </summary>
		private bool showFocus = false;
		public bool ShowFocus
		{
			get { return showFocus; }
			set {showFocus = value;}
		}

		/// <summary>
		/// Repaints every row listed in the base's unselectedRows and selectedRows so their
		/// highlight matches the current row.
		/// </summary>
		private void updateFocus()
		{
			for(int i = 0; i < unselectedRows.Count; i++)
				for(int col = 0; col < 2; col++)
					InvalidateCell(col, (int)unselectedRows[i]);
			for(int i = 0; i < selectedRows.Count; i++)
				for(int col = 0; col < 2; col++)
					InvalidateCell(col, (int)selectedRows[i]);
		}
		protected override void OnLostFocus(System.EventArgs e)
		{
			ThrowLostFocus(e);
			base.ClearFocus();
			updateFocus();
		}

		protected override void OnResize(System.EventArgs e)
		{
			// Any open editor is closed before the base handles the new size.
			if(currentRow >= 0 && currentRow < headers.Count)
			{
				((GridElement)headers[currentRow]).CloseEditor();
			}
			base.OnResize (e);
		}

		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyDown(e);
			// Return reopens the editor on the current cell and consumes the key.
			if((e.KeyCode == Keys.Return || e.KeyCode == Keys.Return) && currentRow > -1 && currentRow < headers.Count)
			{
				OpenEditor(((GridElement)headers[currentRow]).Value, CellRect(currentCol, currentRow), currentRow, currentRow);
				InvalidateCell(currentCol, currentRow);
				e.Handled = true;
			}
		}
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// ancienne ligne selectionnee
			int oldSelectedRow = currentRow;
			// descente dans la liste avec bords
			if(keyData == Keys.Up || keyData == Keys.Down || keyData == Keys.Tab)
			{
				// Up, Down and Tab close the editor of currentHeader before the row moves.
				if(currentHeader != null)
					currentHeader.CloseEditor();
			}
			if(keyData == Keys.Up)
			{
				// Movement is clamped: Up on row 0 and Down or Tab on the last row leave
				// currentRow unchanged.
				if(currentRow > 0)
					currentRow--;
			}
			else
				if(keyData == Keys.Down || keyData == Keys.Tab)
			{
				if(currentRow < rowCount - 1)
					currentRow++;
			}
			
			if(keyData == Keys.Up || keyData == Keys.Down || keyData == Keys.Tab)
			{
				if(currentRow > -1 && currentRow < headers.Count)
				{
                    // An editor opens only when the row really changed, and never on a
                    // BoolGridElement during keyboard navigation.
                    if (currentRow > -1 && currentRow < headers.Count && oldSelectedRow != currentRow && ((GridElement)headers[currentRow]).GetType() != typeof(BoolGridElement))
						OpenEditor(((GridElement)headers[currentRow]).Value, CellRect(currentCol, currentRow), currentRow, currentRow);

					// The row being left is recorded once in unselectedRows so updateFocus
					// repaints it without its highlight.
					if(unselectedRows.Contains(oldSelectedRow) == false)
						unselectedRows.Add(oldSelectedRow);
					updateFocus();
				}
			}

			return base.ProcessCmdKey (ref msg, keyData);
		}

		protected override bool ProcessTabKey(bool forward)
		{
			// Reports Tab as handled without moving focus to another control.
			return true;
		}

		protected override void OnChangeValue(object newVal, object oldVal, int col, int row)
		{
			// Nothing is raised for row -1 or when there are no subscribers.
			if(ValueChanged != null && row > -1)
				ValueChanged(this, new GridEventArgs((GridElement)headers[row], col, row, newVal, oldVal));
		}

		public override void CloseEditor(object val, int col, int row)
		{
			base.CloseEditor(val, col, row);

			// The base runs first; an equal value ends here, so no event fires. E.g. editor text
			// "5" against int 5 is not Equal, so "5" is stored and the event carries the old 5.
			if(val.Equals(((GridElement)headers[row]).Value))
				return;

			object old = ((GridElement)headers[row]).Value;
			((GridElement)headers[row]).Value = val;
			// The event always names column 1, whatever col was passed.
			if( (old != null && !old.Equals(((GridElement)headers[row]).Value)) || old == null)
				OnChangeValue(val, old, 1, row);
		}

		public override void SaveValue(object val, int col, int row)
		{
			base.SaveValue(val, col, row);

			// Same rule as CloseEditor: the value is stored and the event raised only when val
			// differs from the current value.
			if(val.Equals(((GridElement)headers[row]).Value))
				return;

			object old = ((GridElement)headers[row]).Value;
			((GridElement)headers[row]).Value = val;
			if( (old != null && !old.Equals(((GridElement)headers[row]).Value)) || old == null)
				OnChangeValue(val, old, 1, row);
		}

		public event GridEventHandler ValueChanged;

		private void headers_AddElement(object sender, EventArgs e)
		{
			// The widths list is rebuilt from the desired widths, which a drag keeps current
			// through the width setters.
			rowCount = headers.Count;
			columnWidths.Clear();
			columnWidths.Add(captionWidth);
			columnWidths.Add(editorWidth);

			// Only the newly added last element takes the grid's Font and colours for those it
			// left null or Color.Empty.
			GridElement header = (GridElement)headers[rowCount - 1];
			if(header.Font == null)
				header.Font = Font;
			if(header.ForeColor == Color.Empty)
				header.ForeColor = ForeColor;
			if(header.BackColor == Color.Empty)
				header.BackColor = BackColor;
			if(header.AlternateColor == Color.Empty)
				header.AlternateColor = AlternateColor;
			if(header.HighLightColor == Color.Empty)
				header.HighLightColor = HighLightColor;
			if(header.HighLightColorText == Color.Empty)
				header.HighLightColorText = HighLightColorText;
		}

		private void headers_RemoveElement(object sender, EventArgs e)
		{
			// Indexes may have shifted, so the current element and row are cleared and the widths
			// rebuilt.
			currentHeader  = null;
			rowCount = headers.Count;
			currentRow = -1;
			columnWidths.Clear();
			columnWidths.Add(captionWidth);
			columnWidths.Add(editorWidth);
		}
	}
}
