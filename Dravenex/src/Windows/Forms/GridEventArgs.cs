namespace Dravenex.Windows.Forms
{
	/// <summary>
	/// Grid event arguments
	/// </summary>
	public class GridEventArgs 
	{
		/// <summary>
		/// Grid header
		/// </summary>
		public GridElement Header;
		/// <summary>
		/// Column
		/// </summary>
		public int Col;
		/// <summary>
		/// Row
		/// </summary>
		public int Row;
		/// <summary>
		/// Value
		/// </summary>
		public object Value;
		/// <summary>
		/// Previous value
		/// </summary>
		public object PreviousValue;

		/// <summary>
		/// Constructor
		/// </summary>
		public GridEventArgs()
		{
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="header">Grid element</param>
		/// <param name="col">Column</param>
		/// <param name="row">Row</param>
		/// <param name="val">Value</param>
		/// <param name="previousVal">Previous value</param>
		public GridEventArgs(GridElement header, int col, int row, object val, object previousVal)
		{
			Header = header;
			Col = col;
			Row = row;
			Value = val;
			PreviousValue = previousVal;
		}
	}
}
