namespace Dravenex.Windows.Forms
{
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;

	/// <summary>
	/// Cell using a TextBox as editor
	/// </summary>
	public class EditorGridElement : GridElement
	{
		private EditBox edit;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="Parent">Grid parent</param>
		public EditorGridElement(Grid Parent) : base(Parent)
		{		
			this.edit = new EditBox();
			this.edit.KeyDown += new KeyEventHandler(this.edit_KeyDown);			
			this.edit.KeyUp += new KeyEventHandler(this.ElementKeyUp);
		}
		/// <summary>
		/// OpenEditor the editor
		/// </summary>
		/// <param name="content">Cell content</param>
		/// <param name="rect">Cell bounds</param>
		public override void OpenEditor(object content, System.Drawing.Rectangle rect, int col, int row)
		{
			if(!readOnly)
			{
				this.edit.Hide();
				this.edit.Parent = (System.Windows.Forms.Control)this.Parent;
				this.edit.SetBounds(rect);
				this.edit.Offset = this.Offset;
				this.edit.TextAlign = this.TextAlign;
				this.edit.Value = content;
				this.edit.SelectionStart = 0;
				this.edit.SelectionLength = this.edit.Text.Length;
				this.edit.Show();
				this.edit.Focus();
				this.Editor = this.edit;
				this.Editor.BackColor = (row%2 == 0) ? this.BackColor : this.AlternateColor;
				base.OpenEditor(content, rect, col, row);
			}
		}
		/// <summary>
		/// Close the editor and save its value
		/// </summary>
		public override void CloseEditor()
		{
			if(this.edit == null) return;
			this.CloseEditor(this.edit.Value, this.col, this.row);
		}

		private void edit_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
			{
				e.Handled = true;
				this.CloseEditor(this.edit.Value, this.col, this.row);
			}
			else
				this.OnKeyDown(e);
		}		
	}
}
