/*
 * Date cells are drawn as text and edited with a DateTimePicker that the element owns and reuses.
 * Paint formats the DateTime with Mask, or as a short date, and leaves null and DateTime.MinValue
 * blank. OpenEditor places the picker over the cell, selects its whole text and hooks Return
 * handling. Return, a change of the picker's selected value, or loss of focus passes the picker's
 * Value to the grid.
 */
namespace Dravenex.Windows.Forms
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using Dravenex.Util;
	
	/// <summary>
	/// DateTimePicker column
	/// </summary>
	public class DateGridElement : GridElement
	{
		
		private DateTimePicker date;
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="Parent">Grid Parent</param>
		public DateGridElement(Grid Parent) : base(Parent)
		{
			this.Resizable = false;
			this.date = new DateTimePicker();
			this.date.SelectedValueChanged += new EventHandler(this.date_SelectedValueChanged);
			// Until the first opening, every key goes straight to the grid; Return handling is
			// hooked in OpenEditor.
			this.date.KeyDown += new KeyEventHandler(this.ElementKeyDown);						
			this.date.KeyUp += new KeyEventHandler(this.ElementKeyUp);			
		}
		/// <summary>
		/// Paint the cell
		/// </summary>
		public override void Paint(System.Drawing.Graphics gc, bool focus, System.Drawing.Rectangle rect, object content, int col, int row)
		{
			this.DrawBackground(gc, focus, rect, col, row);			
			// DateTime.MinValue counts as empty. Any other non-null content must be a boxed
			// DateTime, or the cast fails.
			if(content != null && !content.Equals(DateTime.MinValue))
			{
				// Mask is a custom date format here, such as "dd/MM/yyyy".
				if(this.Mask != null)
					this.DrawString(gc, focus, rect, ((DateTime)content).ToString(this.Mask), col, row);
				else
					this.DrawString(gc, focus, rect, ((DateTime)content).ToShortDateString(), col, row);
			}
		}
		/// <summary>
		/// Open the editor
		/// </summary>
		/// <param name="content">Content of the cell</param>
		/// <param name="rect">Bounds of the editor</param>
		public override void OpenEditor(object content, Rectangle rect, int col, int row)
		{
			if(!readOnly )
			{
				this.date.Hide();
				this.date.Parent = (System.Windows.Forms.Control)this.Parent;
				this.date.SetBounds(rect);
				this.date.Offset = Offset;
				this.date.TextAlign = this.TextAlign;
				this.date.Value = content;
				this.date.SelectionStart = 0;
				// The selection covers the text as it is formatted. A Mask of "yyyy-MM-dd" gives a
				// length of 10, which selects the whole date.
				if(this.Mask != null)
					this.date.SelectionLength = this.date.Date.ToString(this.Mask).Length;
				else
					this.date.SelectionLength = this.date.Date.ToShortDateString().Length;
				// Removing the handler before adding it leaves one subscription however often the
				// editor opens. Without this, Return would be handled once per earlier opening.
				this.date.KeyDown -= new KeyEventHandler(this.date_KeyDown);
				this.date.KeyDown += new KeyEventHandler(this.date_KeyDown);
				this.date.Show();
				this.date.Focus();
				this.Editor = this.date;
				this.Editor.BackColor = (row%2 == 0) ? this.BackColor : this.AlternateColor;
				base.OpenEditor(content, rect, col, row);
			}
		}
		private void date_KeyDown(object sender, KeyEventArgs e)
		{
			// Return stores the picker value through the base two-argument CloseEditor; other keys
			// go to the grid.
			if(e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
			{
				e.Handled = true;
				this.CloseEditor(this.date.Value, this.col, this.row);
			}
			else
				this.OnKeyDown(e);
		}
		private void date_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// The guard ignores the change caused by setting Value in OpenEditor, because IsOpen
			// is set only afterwards.
			if(this.IsOpen)
			{
				this.Parent.CloseEditor(this.date.Value, this.col, this.row);
			}
		}
		/// <summary>
		/// Close the editor and save its value
		/// </summary>
		public override void CloseEditor()
		{
			if(this.date == null) return;
			this.CloseEditor(this.date.Value, this.col, this.row);
		}
	}
}
