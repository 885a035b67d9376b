/*
 * An editable grid that stores every cell value in one keyed table under "col_row" strings, so
 * column 2, row 5 lives at "2_5". All writes funnel through the indexer or the editor-closing
 * methods, which convert the value to the column's type and raise ValueChanged only when the
 * stored value really changes. Keyboard and mouse handlers move the current cell, skip marker
 * columns, and open editors. They also keep selectedRows and unselectedRows current so that
 * updateFocus repaints just the rows whose highlight changed.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dravenex.Util;
using Dravenex.Windows.Forms;

namespace Dravenex.Windows.Forms
{
/// <summary>
/// Summary description for TableGrid.
/// </summary>
public class TableGrid : Grid
{
	/// <summary>
	/// Keys are "col_row" strings; content_SetElement parses them back, so any key written here
	/// must keep that form.
	/// </summary>
	private HashTable content;
	protected int col;
	protected int row;
	protected int lastcol;
	protected int lastrow;

	public GridElementCollection Columns { get { return this.headers; } }


	/// <summary>
	/// The array is sized by column count and read from keys "0_index" through "(n-1)_index".
	/// </summary>
	public object[] GetRow(int index)
	{
		object[] res = new object[headers.Count];
		for (int i = 0; i < headers.Count; i++)
			res[i] = content[i.ToString() + "_" + index.ToString()];
		return res;
	}

	/// <summary>
	/// Each value goes through the indexer, so it is converted to the column type and its cell is
	/// repainted.
	/// </summary>
	public void SetRow(int index, object[] values)
	{
		for (int i = 0; i < values.Length; i++)
			this[i, index] = values[i];
	}

	public object this[int col, int row]
	{
		get {
			return content[col.ToString() + "_" + row.ToString()];
		}
		// The value is converted with Convert.ChangeType when the column declares a Type and the
		// value's type differs, so "12" in an Int32 column is stored as 12. If the conversion
		// throws, the original value is stored unchanged.
		set {
			object v = value;
			Type t = headers[col].Type;

			if (t != null)
			{
				if(value != null &&value.GetType() != t)
				    {
					try {
						v =  Convert.ChangeType(value, t);
					}
					catch (System.Exception ex)
					{ string s = ex.Message; }
				}
			}

			content[col.ToString() + "_" + row.ToString()] = v;
			InvalidateCell(col, row);
		}
	}

	public int Col
	{
		get { return col; }
		set {            
            // Minus one means no current column; other out-of-range values are ignored, though the
            // control still repaints.
            if (value >= -1 && value < headers.Count)
                col = value;
			this.Invalidate();

		}
	}

    public int Row
	{
		get { return row; }
		set {
			// An out-of-range value leaves the row unchanged and causes no repaint.
			if (value >= -1 && value < rowCount)
			{
				row = value;
				this.Invalidate();
			}
		}
	}

	public int LastSelectedCol { get { return lastcol; } }
	public int LastSelectedRow { get { return lastrow; } }
	
	public TableGrid()
	{
		this.col = row = rowCount;
		this.content = new HashTable();
		// Writes to content call back into content_SetElement, which repaints the affected cell.
		this.content.SetElement += new HashTableEventHandler(content_SetElement);

		// This call is required by the Windows Form Designer.
		InitializeComponent();
	}

	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		base.Dispose( disposing );		
	}
	#region Codegenerated
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TableGrid));
		this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
		this.AccessibleName = resources.GetString("$this.AccessibleName");
		this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
		this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
		this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
		this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
		this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
		this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
		this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
		this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
		this.Name = "TableGrid";
		this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
		this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
	}
	#endregion

	public event GridEventHandler ValueChanged;
	protected override void OnChangeValue(object newVal,object oldVal,int col,int row)
	{
		// Events are raised only for a real cell, never for the -1 "no cell" position.
		if (ValueChanged != null && col > -1 && row > -1)
			ValueChanged(this, new GridEventArgs(headers[col], col, row, newVal, oldVal));
	}

	public void Clear()
	{
		// Only the values are removed; rowCount is untouched, so the rows remain and paint empty.
		content.Clear();
		foreach (GridElement e in headers)
			if (e.ClickCaption)
				e.ResetCaptionClick();
		this.Invalidate();
	}

	protected override void OnPaint(PaintEventArgs pe)
	{
		base.OnPaint(pe);

		//draw of the columns
		int x = ClientRectangle.Left;
		int y = ClientRectangle.Top;
		int w = 0;
		// Painting starts at the scrolled topRow and leftCol. The first cell of each row starts at
		// the left edge. Later cells shift 1 pixel right and lose 1 pixel of width, and every cell
		// loses 1 pixel of height, which leaves gridlines between cells.
		for (int i = topRow; i < rowCount; i++)
		{
			for (int j = leftCol; j < headers.Count; j++)
			{
				w = (int)columnWidths[j];
				if (x == ClientRectangle.Left)
					DrawCell(pe.Graphics, new Rectangle(x, y, w, rowHeight - 1), j, i);
				else
					DrawCell(pe.Graphics, new Rectangle(x + 1, y, w - 1, rowHeight - 1), j, i);
				x += w;
			}
			y += rowHeight;
			x = ClientRectangle.Left;
		}
		DrawBorders(pe.Graphics, pe.ClipRectangle);
	}

	protected override void DrawCell(Graphics gc, Rectangle rect, int col, int row)
	{
		if (col == -1 || row == -1) return;
		RectangleF v = gc.ClipBounds;
		// The clip is widened by one pixel to include the cell border; the previous clip is
		// restored at the end.
		gc.SetClip(new Rectangle(rect.Left, rect.Top, rect.Width + 1, rect.Height + 1));

		GridElement e = headers[col];
		// The caption row is recognised by its rectangle sitting at the top of the client area.
		if (useCaption && rect.Top == ClientRectangle.Top)
			e.PaintCaption(gc, rect, new Size(0, 1));
		else if (e.GetType() == typeof(MarkerGridElement))
			e.Paint(gc, row == this.row, rect, content[col.ToString() + "_" + row.ToString()], col, row);
		else
		{
			bool select = false;
			// While a column is being resized, no cell is drawn as selected. Otherwise
			// RowSelection highlights whole selected rows, and without it only the current cell is
			// highlighted.
			if (!ColumnResizing)
			{
				if (this.RowSelection)
					select = selectedRows.Contains(row);
				else
					select = this.row == row && this.col == col;
			}
			e.Paint(gc, select, rect, content[col.ToString() + "_" + row.ToString()], col, row);
		}
		gc.SetClip(v);
	}

	protected override void OnKeyDown(KeyEventArgs e)
	{
		base.OnKeyDown(e);
	}

	protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
	{
		int c = col;
		int r = row;
		bool accept = false;
		switch (keyData)
		{
			case Keys.Left:
			case Keys.Right:
			case Keys.Up:
			case Keys.Down:
			case Keys.Tab:
			case Keys.Return:
				accept = true;
				break;
		}
		if (accept)
		{
			// Closing the editor can reset col and row through CloseEditor and OnLostFocus, so the
			// position saved before it is restored.
			currentHeader.CloseEditor();
			col = c;
			row = r;
		}
		else if (keyData == Keys.Escape && currentHeader != null)
			currentHeader.CloseEditor(content[col.ToString() + "_" + row.ToString()], c, r);

		//Keyboard action
		int start = useCaption ? 1 : 0;
		switch (keyData)
		{
			case Keys.Left:
				{
					if (col > 0 && headers[col - 1].GetType() != typeof(MarkerGridElement)) col--;
					break;
				}

			case Keys.Right:
				{
					if (col < headers.Count - 1 && headers[col + 1].GetType() != typeof(MarkerGridElement)) col++;
					break;
				}

			case Keys.Up:
				{
					// When a caption row exists, row 0 is never reached from the keyboard.
					if (row > start) row--;
					break;
				}

			case Keys.Down:
				{
					if (row < rowCount - 1) row++;
					break;
				}

			case Keys.Tab:
			case Keys.Return:
				{
					//Displacement
					if (col < headers.Count - 1)
						col++;
					else if (row < rowCount - 1)
					{
						col = 0;
						row++;
					}
					break;
				}
		}
		if (col > -1)
		{
			// Landing on a marker column steps one further right, unless it is the last column.
			if (headers[col].GetType() == typeof(MarkerGridElement) && col < headers.Count - 1)
				col++;

			if (accept && col >= 0 && col < headers.Count)
			{
				if (c != col || r != row)
				{
					// Boolean columns and the caption row get no editor; for them the move only
					// changes the highlight.
					if (headers[col].GetType() != typeof(BoolGridElement))
					{
						if (!useCaption || row != 0)
							OpenEditor(content[col.ToString() + "_" + row.ToString()], CellRect(col, row), col, row);
					}
				}
				ClearFocus();
				// The row just left is queued for repaint so its highlight is cleared.
				if (!unselectedRows.Contains(r))
					unselectedRows.Add(r);
				updateFocus();
			}
		}
		return base.ProcessCmdKey(ref msg, keyData);
	}

	protected override bool ProcessTabKey(bool forward)
	{
		// Tab is consumed here so that focus stays in the grid and ProcessCmdKey can treat it as
		// navigation.
		return true;
	}

	protected override void OnMouseDown(MouseEventArgs e)
	{
		Point prec = PointToCell(e.X, e.Y);
		Point cr = new Point(col, row);
		if (col != -1)
			if (headers.Count > col && headers[col] != null)
				headers[col].CloseEditor();
		col = prec.X;
		row = prec.Y;

		base.OnMouseDown(e);


		//on efface le cadre de la ligne/colonne
		if (cr.X != -1 && cr.Y != -1)
		{
			// The previous cell and every other cell of its row are invalidated to erase the old
			// selection frame.
			InvalidateCell(cr.X, cr.Y);
			for (int i = 0; i < headers.Count; i++)
			{
				if (col != i) InvalidateCell(i, cr.Y);
			}
		}

		updateFocus();

		Rectangle rect = CellRect(col, row);
		bool show = false;
		if (!ColumnResizing && col != -1)
		{
			if (useCaption)
			{
				if (rect.Top != ClientRectangle.Top)
					show = true;
				else
				{
					//click sur caption
					GridElement el = (GridElement)headers[col];
					// When a clickable caption reports a click, its Value is copied into every row
					// of the column. The copy bypasses type conversion, and each row raises
					// ValueChanged with null as the old value. The current position is then reset
					// to -1.
					if (el.ClickCaption && el.HeaderClicked())
					{
						//on change la valeur de la cellule
						object val = el.Value;
						for (int i = 0; i < rowCount; i++)
						{
							content[col.ToString() + "_" + i.ToString()] = val;
							if (ValueChanged != null)
								ValueChanged(this, new GridEventArgs(el, col, i, el.Value, null));
						}
					}
					col = row = -1;
				}
			}
			else
				show = true;
		}
		if (show) OpenEditor(content[col.ToString() + "_" + row.ToString()], rect, col, row);
		//si c'est la premiere ligne en catption
		if (useCaption && row == 0 && row + 1 < rowCount)
			row++;
		updateFocus();
	}

	protected override void OnMouseUp(MouseEventArgs e)
	{
		base.OnMouseUp(e);
		updateFocus();
	}

	protected override void OnDoubleClick(EventArgs e)
	{
		base.OnDoubleClick(e);
		if (columnResizing > -1)
		{
			//Redimensionnement de la colonne
			Graphics g = this.CreateGraphics();
			GridElement el = (GridElement)headers[columnResizing];
			float wh = Graphic.GetTextWidth(g, el.Font, el.Caption);

			for (int i = 0; i < rowCount; i++)
			{
				object v = content[columnResizing.ToString() + "_" + i.ToString()];
				if (v != null)
					wh = Math.Max(wh, Graphic.GetTextWidth(g, el.Font, v.ToString()));
			}
			// The width fits the caption and the widest value: for a caption of 40, a widest value
			// of 55.5, an offset of 3 and a left edge of 0, the width is (int)58.5 + 4 = 62.
			columnWidths[columnResizing] = (int)(wh + el.Offset.Width) + 4 + ClientRectangle.Left;
			g.Dispose();
			this.Invalidate();
		}
	}

	public override void ClearFocus()
	{
		//mise a jour du focus
		unselectedRows.Clear();
		unselectedRows.AddRange(selectedRows);
		selectedRows.Clear();
		if (row > -1)
			selectedRows.Add(row);
	}

	protected override void OnLostFocus(EventArgs e)
	{
		// The current cell is kept while an editor is open, so a focus change during editing does
		// not drop it. CloseEditor calls this with no event arguments for a focus lost while editing,
		// which was raised then.
		if (e != null) ThrowLostFocus(e);
		if (!this.IsEdited) row = col = -1;
		ClearFocus();

		updateFocus();
	}

	/// <summary>
	/// Every cell of each row in both lists is invalidated; DrawCell then decides the highlight
	/// from selectedRows.
	/// </summary>
	private void updateFocus()
	{
		//clear focus
		for (int j = 0; j < unselectedRows.Count; j++)
		{
			for (int i = 0; i < headers.Count; i++)
				InvalidateCell(i, (int)unselectedRows[j]);
		}
		//paint focus
		for (int j = 0; j < selectedRows.Count; j++)
		{
			for (int i = 0; i < headers.Count; i++)
				InvalidateCell(i, (int)selectedRows[j]);
		}

	}

	#region Editor
	public void OpenEditor(int col, int row)
	{
		OpenEditor(content[col.ToString() + "_" + row.ToString()], CellRect(col, row), col, row);
	}

	public override void CloseEditor(object val, int col, int row)
	{
		bool update = false;
		// Typing "5" into an Int32 cell holding 5 still writes, because the string differs from
		// the int. After conversion the old value equals the stored one, so no change event is
		// raised.
		object old = content[col.ToString() + "_" + row.ToString()];
		if (val == null && old == null) return;
		if (val == null || !val.Equals(content[col.ToString() + "_" + row.ToString()]))
		{
			this[col, row] = val;
			update = (old != null && !old.Equals(this[col, row])) || old == null;
		}
		// When the grid has lost focus, the current cell and the selection are cleared here.
		if(!this.Focused)
			OnLostFocus(null);
		base.CloseEditor(val, col, row);
				
		// The change event fires only after the base class has closed the editor.
		if (update)
			OnChangeValue(val, old, col, row);
	}

	public void CloseEditor()
	{
		if (IsEdited && col != -1)
			headers[col].CloseEditor();
	}

	public override void SaveValue(object val, int col, int row)
	{
		// Unlike CloseEditor, the base call runs first and focus is not touched; the same
		// comparison after conversion decides whether ValueChanged fires.
		base.SaveValue(val, col, row);
		object old = content[col.ToString() + "_" + row.ToString()];
		if (val == null && old == null) return;
		if (val != null && val.Equals(content[col.ToString() + "_" + row.ToString()])) return;
		this[col, row] = val;
		if ((old != null && !old.Equals(this[col, row])) || old == null)
			OnChangeValue(val, old, col, row);
	}
	#endregion

	private void content_SetElement(object sender, HashTableEventArgs e)
	{
		string[] arr = e.Key.ToString().Split('_');
		InvalidateCell(int.Parse(arr[0]), int.Parse(arr[1]));
	}

	public void DeleteSelectedRows()
	{
		// The indices are copied first, because DeleteRow removes entries from selectedRows while
		// the deletion runs.
		int[] arr = new int[this.selectedRows.Count];
		for (int k=0;k<selectedRows.Count;k++)
			arr[k] = (int)selectedRows[k];
		DeleteRows(arr);
		unselectedRows.Clear();
		selectedRows.Clear();
		col = row = -1;
		this.Invalidate();
	}

	public void DeleteRows(int[] rows)
	{
		//mise a jour du tableau (ordre croissant des lignes a effacer
		SortedList t = new SortedList();
		for (int k = 0; k < rows.Length; k++)
			t.Add(rows[k], null);
		for (int k = t.Count-1; k >= 0; k--)
			DeleteRow((int)t.GetKey(k));
		this.Invalidate();
	}

	public void DeleteRow(int row)
	{
		// Each later row moves up one: deleting row 1 of 4 copies row 2 into 1 and row 3 into 2, and
		// the last row, with nothing below, is emptied. A null below removes the key above instead
		// of storing null.
		for (int r = row; r < rowCount; r++)
		{
			for (int c = 0; c < headers.Count; c++)
			{
				object o = content[c.ToString() + "_" + (r + 1).ToString()];
				if (o == null)
					content.Remove(c.ToString() + "_" + r.ToString());
				else
					content[c.ToString() + "_" + r.ToString()] = o;
				content.Remove(c.ToString() + "_" + (r + 1).ToString());
			}
		}
		selectedRows.Remove(row);
		unselectedRows.Remove(row);
		col = this.row = -1;
		rowCount--;
	}

	protected override void OnVisibleChanged(EventArgs e)
	{
		base.OnVisibleChanged(e);
	    // The position is saved before ClearFocus so that LastSelectedCol and LastSelectedRow can
	    // report it.
	    lastcol = col;
	    lastrow = row;
	    ClearFocus();
	    
	}
}
}
