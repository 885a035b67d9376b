namespace Dravenex.Windows.Forms
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;

	/// <summary>
	/// Cell that use a combobox to select colors
	/// </summary>
	public class ColorGridElement : GridElement
	{
		private ColorCombo combo;
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="Parent">Parent Grid</param>
		public ColorGridElement(Grid Parent) : base(Parent)
		{
			this.Resizable = false;
			this.combo = new ColorCombo();
			this.combo.SelectedValueChanged += new System.EventHandler(combo_SelectedValueChanged);
			this.combo.KeyDown += new KeyEventHandler(this.combo_KeyDown);
			this.combo.KeyUp += new KeyEventHandler(this.ElementKeyUp);
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="Parent">Parent Grid</param>
		/// <param name="nam">Name of the column</param>
		/// <param name="cap">Caption of the column</param>
		/// <param name="cal">Alignment of the caption</param>
		/// <param name="off">offset of the content of the cell</param>
		public ColorGridElement(Grid Parent, string nam, string cap, System.Drawing.ContentAlignment cal, System.Drawing.Size off) : base(Parent, nam, cap, cal, off)
		{
			this.Resizable = false;
			this.combo = new ColorCombo();
			this.combo.SelectedValueChanged += new System.EventHandler(combo_SelectedValueChanged);
			this.combo.KeyDown += new KeyEventHandler(this.combo_KeyDown);
			this.combo.KeyUp += new KeyEventHandler(this.ElementKeyUp);
		}
		/// <summary>
		/// Paint the cell
		/// </summary>
		public override void Paint(Graphics gc, bool focus, Rectangle rect, object content, int col, int row)
		{
			this.DrawBackground(gc, focus, rect, col, row);
			if(content != null)
			{
				Color c = Color.Empty;
				if(content.GetType() == typeof(Color))
					c = (Color)content;
				else if(content.GetType() == typeof(string))
					c = Color.FromName((string)content);
				if(c == Color.Empty) return;
				Rectangle aRect = new Rectangle(rect.Left + 1 + Offset.Width, rect.Top + 1 + Offset.Height, rect.Height - 3, rect.Height - 3);
				using(SolidBrush brush = new SolidBrush(c))
					gc.FillRectangle(brush,aRect);
				gc.DrawRectangle(Pens.Black,aRect);
				rect.X = rect.X + (rect.Height + Offset.Width);
				rect.Width = rect.Width - (rect.Height + Offset.Width);
				if(c.IsKnownColor)
					this.DrawString(gc, focus, rect, c.Name , col, row);
				else
					this.DrawString(gc, focus, rect, c.R.ToString()+ "; " + c.G.ToString()+ "; " + c.B.ToString() , col, row);
			}			
		}
		/// <summary>
		/// Open the editor
		/// </summary>
		/// <param name="content">Content of the cell</param>
		/// <param name="rect">Cell bounds</param>
		public override void OpenEditor(object content, Rectangle rect, int col, int row)
		{
			if(!readOnly)
			{
				this.combo.Hide();
				this.combo.SetBounds(rect);
				this.combo.Parent = (System.Windows.Forms.Control)this.Parent;
				this.combo.Offset = Offset;
				this.combo.Value = content;				
				this.combo.SelectionStart = 0;
				if(this.combo.Value != null)
					this.combo.SelectionLength = this.combo.Value.ToString().Length;
				this.combo.Show();
				this.combo.Focus();
				this.Editor = this.combo;
				this.Editor.BackColor = (row%2 == 0) ? this.BackColor : this.AlternateColor;
				base.OpenEditor(content, rect, col, row);
			}
		}
		private void combo_SelectedValueChanged(object sender, System.EventArgs e)
		{
			if(this.IsOpen)
				this.Parent.CloseEditor(this.combo.Value, this.col, this.row);
		}
		private void combo_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
			{
				e.Handled = true;
				this.CloseEditor(this.combo.Value, this.col, this.row);
			}
			else
				this.OnKeyDown(e);
		}
		/// <summary>
		/// Close the editor and save its value
		/// </summary>
		public override void CloseEditor()
		{
			if(this.combo == null) return;
				this.CloseEditor(this.combo.Value, this.col, this.row);
		}
	}
}
