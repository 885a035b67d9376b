/*
 * Behaves like the combo column but uses a drop-down list, so only entries from the column's
 * associative list can be chosen. The stored key is drawn as its display text. Editing ends when
 * the selection changes or focus leaves, and the chosen text is turned back into its key unless
 * the list's first value is null. base.OpenEditor runs even for read-only columns; in that case it
 * records col and row, but IsOpen stays false.
 */
namespace Dravenex.Windows.Forms
{
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using Dravenex.Util;

	/// <summary>
	/// Summary description for ListGridElement.
	/// </summary>
	public class ListGridElement : GridElement
	{
		private Combo combo;

		public ListGridElement(Grid Parent) : base(Parent)
		{		
			this.combo = new Combo();
			this.combo.SelectedValueChanged += new System.EventHandler(this.combo_SelectedValueChanged);
			// Every key, Return included, is forwarded to the grid; no key closes this editor.
			this.combo.KeyDown += new KeyEventHandler(this.ElementKeyDown);	
			this.combo.KeyUp += new KeyEventHandler(this.ElementKeyUp);	
		}
		public override void Paint(System.Drawing.Graphics gc, bool focus, System.Drawing.Rectangle rect, object content, int col, int row)
		{
			this.DrawBackground(gc, focus, rect, col, row);

			// A null lookup result falls back to the raw content; for example, an unmapped key 7
			// is drawn as "7".
			object val = this.List[content];
			if(val == null) val = content;
			this.DrawString(gc, focus, rect, val, col, row);
		}
		public override void OpenEditor(object content, System.Drawing.Rectangle rect, int col, int row)
		{
			if(!readOnly )
			{
				this.combo.Hide();
				this.combo.Parent = (System.Windows.Forms.Control)this.Parent;
				// DropDownList forbids free text, so the combo value is always one of the loaded
				// items or the initial content.
				this.combo.DropDownStyle = ComboBoxStyle.DropDownList;
				this.combo.SetBounds(rect);
				this.combo.Offset = this.Offset;
				this.combo.TextAlign = this.TextAlign;				
				this.combo.Items.Clear();
				this.combo.Value = this.List[content];
				// An empty or null display text falls back to the stored content.
				if(this.combo.Value == null || (this.combo.Value != null && this.combo.Value.ToString() == ""))
					this.combo.Value = content;
				
				// Entries with a null value contribute their key, so key-only lists are offered as
				// keys.
				HashTable ht = this.Parent.Headers[col].List;
				for(int i = 0; i< ht.Count; i++)
					if(ht[i] != null)
						this.combo.Items.Add(ht[i]);
					else
						this.combo.Items.Add(ht.GetKey(i));
				this.combo.SelectionStart = 0;
				if(this.combo.Value != null)
					this.combo.SelectionLength = this.combo.Value.ToString().Length;
				this.combo.Show();
				this.combo.Focus();
				this.Editor = this.combo;
				this.Editor.BackColor = (row%2 == 0) ? this.BackColor : this.AlternateColor;
			}
			// This runs outside the readOnly check, so col and row are updated even when no editor
			// opens.
			base.OpenEditor(content, rect, col, row);
		}
		private void combo_SelectedValueChanged(object sender, System.EventArgs e)
		{
			if(this.IsOpen)
			{			
				// A null first value means the items are keys, so no GetKey conversion is needed.
				if(this.List.Count > 0 && this.List[0] == null)
					this.Parent.CloseEditor(this.combo.Value, this.col, this.row);
				else
					this.Parent.CloseEditor(this.List.GetKey(this.combo.Value), this.col, this.row);
			}
		}
		public override void CloseEditor()
		{
			if(this.combo == null) 
				return;
			if(this.List.Count > 0 && this.List[0] == null)
				this.CloseEditor(this.combo.Value, this.col, this.row);
			else
				this.CloseEditor(this.List.GetKey(this.combo.Value), this.col, this.row);
		}
	}
}
