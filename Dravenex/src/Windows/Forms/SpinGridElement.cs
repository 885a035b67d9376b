/*
 * Numeric cells are drawn as formatted text and edited with a SpinBox. Each opening copies the
 * column's Min, Max, Step and Mask into the spin box. A value change while open, Return, or loss
 * of focus passes the spin box's Value to the grid.
 */
namespace Dravenex.Windows.Forms
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;

	/// <summary>
	/// Cell using a spinbox as editor
	/// </summary>
	public class SpinGridElement : GridElement
	{
		private SpinBox spin;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="Parent">Parent Grid</param>
		public SpinGridElement(Grid Parent) : base(Parent)
		{
			this.spin = new SpinBox();
			this.spin.ValueChange += new System.EventHandler(spin_ValueChanged);
			this.spin.KeyDown += new KeyEventHandler(this.spin_KeyDown);			
			this.spin.KeyUp += new KeyEventHandler(this.ElementKeyUp);
		}
		/// <summary>
		/// Paint the cell		
		/// </summary>
		public override void Paint(Graphics gc, bool focus, Rectangle rect, object content, int col, int row)
		{
			this.DrawBackground(gc, focus, rect, col, row);			
			// Focused cells use HighLightColorText whatever ShowFocused says, and the text is
			// drawn without the clipping that DrawString applies.
			Color color = (focus) ? this.HighLightColorText : this.ForeColor;			
			string s = "";
			if(content != null)
			{
				// Mask is wrapped as a format item: Mask "0.00" with content 3.5 gives "3.50". The
				// base DrawString instead treats Mask as the whole format string.
				if(this.Mask != null && this.Mask != "")
					s = String.Format("{0:" + this.Mask + "}", content);
				else
					s = content.ToString();			
			}
			using(SolidBrush brush = new SolidBrush(color))
				gc.DrawString(s, this.Font, brush, this.GetAlignPos(gc, rect, this.TextAlign, s));
		}
		/// <summary>
		/// OpenEditor the editor
		/// </summary>
		/// <param name="content">Cell content</param>
		/// <param name="rect">Editor bounds</param>
		public override void OpenEditor(object content, Rectangle rect, int col, int row)
		{
			if(!readOnly )
			{
				this.spin.Hide();
				this.spin.Parent = (System.Windows.Forms.Control)this.Parent;
				this.spin.Offset = Offset;
				this.spin.SetBounds(rect);
				// Unless they are set, these come from the base defaults: int.MinValue to
				// int.MaxValue with step 1.
				this.spin.Min = this.Min;
				this.spin.Max = this.Max;
				this.spin.Step = this.Step;
				this.spin.Mask = this.Mask;
				this.spin.Value = content;
				this.spin.Show();
				this.spin.Focus();
				this.Editor = this.spin;
				this.Editor.BackColor = (row%2 == 0) ? this.BackColor : this.AlternateColor;
				base.OpenEditor(content, rect, col, row);
			}
		}
		private void spin_ValueChanged(object sender, System.EventArgs e)
		{
			// The guard ignores the change caused by setting Value in OpenEditor, since IsOpen is
			// set only in base.OpenEditor.
			if(this.IsOpen)
				this.Parent.CloseEditor(this.spin.Value, this.col, this.row);
		}
		private void spin_KeyDown(object sender, KeyEventArgs e)
		{
			// Return stores the spin box value and marks the key handled; other keys go to the
			// grid.
			if(e.KeyCode == Keys.Return || e.KeyCode == Keys.Return )
			{
				e.Handled = true;
				this.CloseEditor(this.spin.Value, this.col, this.row);
			}
			else
				this.OnKeyDown(e);
		}
		/// <summary>
		/// Close the editor and save its value
		/// </summary>
		public override void CloseEditor()
		{
			// Loss of focus reaches this method through the base editor_LostFocus handler, so
			// leaving the spin box also stores its value.
			if(this.spin == null) return;
			this.CloseEditor(this.spin.Value, this.col, this.row);
		}		
	}
}
