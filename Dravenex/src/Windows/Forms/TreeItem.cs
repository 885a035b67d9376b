/*
 * Plain data holder for one TreeList entry. The constructor sets a white background, black text,
 * no indent, no mark and selectable, and ToString returns Value for display.
 */
namespace Dravenex.Windows.Forms
{
	using System.Drawing;

	/// <summary>
	/// Item for TreeList
	/// </summary>
	public class TreeItem
	{
		#region Item
		public string	Value;
		public bool		Mark;
		public Icon		Icon;
		public int		Indent;
		public Color	ForeColor;
		public Color	ForeColorEnd;
		public Color	BackColor;
		public Color	BackColorEnd;
		public object	Associate;
		public bool		IsSelectionable;

		public TreeItem()
		{
			this.Mark = false;
			this.Indent = 0;
			this.BackColor = Color.White;
			this.ForeColor = Color.Black;
			this.Associate = null;
			this.IsSelectionable = true;
		}

		public override string ToString()
		{
			return this.Value;
		}
		#endregion
	}
}
