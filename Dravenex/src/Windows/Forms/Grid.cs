using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Dravenex.Util;

namespace Dravenex.Windows.Forms
{

	/// <summary>
	/// Base grid control: draws cells, borders and scroll bars, and manages row selection and column resizing.
	/// </summary>
	public class Grid : System.Windows.Forms.UserControl
	{
		#region variables

		private BorderStyle borderStyle;

		///<summary>Color of the default cell content.</summary>
		protected Color foreColor;

		///<summary>Color for alternate rows.</summary>
		protected Color alternateColor;

		///<summary>Color grid background.</summary>
		protected Color backgroundColor;

		/// <summary> Color for selected cells. </summary>
		protected Color highLightColor;

		/// <summary> Color for selected cells.(text part). </summary>
		protected Color highLightColorText;

		/// <summary> Color for grid lines. </summary>
		protected Color gridColor;

		/// <summary> Color for caption. </summary>
		protected Color captionColor;

		/// <summary>Indicates caption height and header visibility. </summary>
		protected bool useCaption;

		/// <summary>Height of a row (excludind grid and caption).</summary>
		protected int rowHeight;

		/// <summary> Index of the first visible row.</summary>
		protected int topRow;

		/// <summary> Index of the first visible column.</summary>
		protected int leftCol;

		/// <summary> Column index of the Cell in focus. -1 if no focus present.</summary>
		protected int d;

		///<summary>Row index of the Cell in focus. -1 if no focus present.</summary>
		protected int f;

		/// <summary>Number of rows. </summary>
		protected int rowCount;

		/// <summary> Use to control the selections of rows. </summary>
		protected bool rowSelection;

		/// <summary> display vertical grid lines. </summary>
		protected bool verticalGrid;

		/// <summary> display horizontal grid lines. </summary>
		protected bool horizontalGrid;

		/// <summary> Collections of GridElement, for each columns.	</summary>
		protected GridElementCollection headers;

		/// <summary> Last selected rows. </summary>
		protected ArrayList unselectedRows;

		/// <summary> Current selected rows. </summary>
		protected ArrayList selectedRows;

		/// <summary> Current edited header. </summary>
		protected GridElement currentHeader;

		/// <summary> Draw caption and header with pressed effects when mouse is down if false. </summary>
		protected bool flat;

		/// <summary> Display vertical scroll bar.</summary>
		private bool useVScrollBar;

		///<summary> Display horizontal scroll bar.</summary>
		private bool useHScrollBar;

		///<summary> Index of the column currently resized.</summary>
		protected int columnResizing = -1;

		/// <summary> Used by keyboard control. </summary>
		private bool alt;

		/// <summary> Used by keyboard control.	</summary>
		private bool shift;

		/// <summary> Used by keyboard control.	</summary>
		private bool control;

		protected ArrayList columnWidths;

		private PictureBox LeftArrow;
		private PictureBox RightArrow;
		private System.Windows.Forms.HScrollBar HScrollBar;
		private System.Windows.Forms.VScrollBar VScrollBar;
		private Control ScrollsCross;
		private System.Windows.Forms.PictureBox CheckOk;
		private PictureBox CheckNok;

		private bool isEdited;
		protected MouseEventArgs mouse;
		protected Rectangle oldGridRect;
		private Rectangle oldResize;
		#endregion //<variables>

		#region properties
		/// <summary> Border style used to paint the grid. </summary>
		public new BorderStyle BorderStyle
		{
			set { borderStyle = value; }
			get { return borderStyle; }
		}

		/// <summary>Color of the default cell content. </summary>
		public new Color ForeColor
		{
			get { return foreColor; }
			set {
				foreColor = value;
				//<Update GridElement>
				if (headers != null)
				{
					foreach(GridElement t in headers)
					{
						t.ForeColor = value;
					}
				}
				//</Update GridElement>
			}
		}

		/// <summary> Color for alternate rows. </summary>
		public Color AlternateColor
		{
			get { return alternateColor; }
			set {
				alternateColor = value;
				//<Update GridElement>
				foreach(GridElement t in headers)
				{
					t.AlternateColor = value;
				}
				//</Update GridElement>
			}
		}
		
		public Color BackgroundColor
		{
			set { backgroundColor = value; }
			get { return backgroundColor; }
		}

		/// <summary> Color for selected cells. </summary>
		public Color HighLightColor
		{
			get { return highLightColor; }
			set {
				highLightColor = value;
				//<Update GridElement>
				foreach(GridElement t in headers)
				{
					t.HighLightColor = value;
				}
				//</Update GridElement>
			}
		}

		/// <summary> Color for selected cells.(text part). </summary>
		public Color HighLightColorText
		{
			get { return highLightColorText; }
			set {
				highLightColorText = value;
				//<Update GridElement>
				foreach(GridElement t in headers)
				{
					t.HighLightColorText = value;
				}
				//</Update GridElement>
			}
		}

		/// <summary> Color for grid lines. </summary>
		public Color GridColor
		{
			get { return gridColor; }
			set { gridColor = value; }
		}

		/// <summary> Color for caption. </summary>
		public Color CaptionColor
		{
			get { return captionColor; }
			set {
				captionColor = value;
				//<Update GridElement>
				foreach(GridElement t in headers)
				{
					t.CaptionColor = value;
				}
				//</Update GridElement>
			}
		}
		/// <summary>Indicates caption height and header visibility. </summary>
		public bool UseCaption
		{
			get { return useCaption; }
			set { useCaption = value; }
		}


		/// <summary>Height of a row (excludind grid and caption).</summary>
		public int RowHeight
		{
			get { return rowHeight; }
			set {
				rowHeight = value;
				computeVScrollBar();
				computeHScrollBar();
			}
		}
		/// <summary> column index of the Cell in focus. -1 if no focus present.</summary>
		public int Col
		{
			get { return d; }
			set {
				if (value >= -1 && value < headers.Count)
				{
					d = value;
				}
			}
		}

		/// <summary>Line index of the Cell in focus. -1 if no focus present.</summary>
		public int Row
		{
			get { return f; }
			set {
				if (value >= -1 && value < rowCount)
				{
					f = value;
					Invalidate();
				}
			}
		}

		/// <summary>Number of rows. </summary>
		public int RowCount
		{
			get { return rowCount; }
			set {
				rowCount = value;
				//<Clear selections>
				d = f = -1;
				selectedRows.Clear();
				unselectedRows.Clear();
				if (topRow > rowCount - 1) topRow = 0;
				//</Clear selections>
				computeHScrollBar();
				OnResize(new EventArgs());
				Invalidate();
			}
		}

		/// <summary> Use to control the selections of rows. </summary>
		public bool RowSelection
		{
			get { return rowSelection; }
			set { rowSelection = value; }
		}

		/// <summary> display vertical grid lines. </summary>
		public bool VerticalGrid
		{
			get { return verticalGrid; }
			set { verticalGrid = value; }
		}
		
		/// <summary> display horizontal grid lines. </summary>
		public bool HorizontalGrid
		{
			get { return horizontalGrid; }
			set { horizontalGrid = value; }
		}

		/// <summary> Collections of GridElement, for each columns.	</summary>
		public GridElementCollection Headers
		{
			get { return headers; }
		}

		/// <summary> Array describing currents selected rows. </summary>
		public ArrayList SelectedRows
		{
			get { return selectedRows; }
		}

		/// <summary> Indicates whether a column is currently being resized. </summary>
		public bool ColumnResizing
		{
			get { return this.Cursor == Cursors.VSplit; }
		}
		#endregion //<Properties>

		#region events implementation(public)
		/// <summary> Event occured when a Edited value has been modified.</summary>
		public event GridEventHandler ValueChanged;
		protected virtual void OnChangeValue(object newVal, object oldVal, int col, int row)
		{
			if (ValueChanged != null)
				ValueChanged(this, new GridEventArgs((GridElement)headers[col], col, row, newVal, oldVal));
		}
		
		/// <summary> Event occured when a cell is clicked.</summary>
		public event GridEventHandler CellClick;
		protected virtual void OnCellClick(object value, int col, int row)
		{
			if (CellClick != null)
				CellClick(this, new GridEventArgs((GridElement)headers[col], col, row, value, value));
		}

		/// <summary> Event occured when a column is resized. Raised once when resizing is complete. </summary>
		public event EventHandler ColumnResized;

		/// <summary> Event occured when Editor is opened for Edition.</summary>
		public event System.EventHandler BeginEditing;

		/// <summary> Event occured when Editor is closed.</summary>
		public event System.EventHandler EndEditing;
		#endregion //<events>

		#region Properties
		/// <summary> If false, Header and caption are drawn with hilight effects when mouse is down. </summary>
		public bool Flat
		{
			set { flat = value; }
			get { return flat; }
		}

		public bool UseVScrollBar
		{
			get { return useVScrollBar; }
			set { useVScrollBar = value; }
		}

		public bool UseHScrollBar
		{
			get { return useHScrollBar; }
			set { useHScrollBar = value; }
		}

		public ArrayList ColumnWidths
		{
			get { return columnWidths; }
		}

		public HScrollBar HorizontalScrollBar
		{
			get { return HScrollBar; }
		}
		
		public VScrollBar VerticalScrollBar
		{
			get { return VScrollBar; }
		}

		/// <summary>
		/// Returns wether an Editor is open or not.
		/// </summary>
		public bool IsEdited
		{
			get { return isEdited; }
			set { isEdited = value; }
		}
		#endregion

		#region methods definition(private)
		/// <summary>Initialization of some components</summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Grid));
			this.LeftArrow = new System.Windows.Forms.PictureBox();
			this.RightArrow = new System.Windows.Forms.PictureBox();
			this.CheckOk = new System.Windows.Forms.PictureBox();
			this.CheckNok = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// LeftArrow
			// 
			this.LeftArrow.AccessibleDescription = resources.GetString("LeftArrow.AccessibleDescription");
			this.LeftArrow.AccessibleName = resources.GetString("LeftArrow.AccessibleName");
			this.LeftArrow.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("LeftArrow.Anchor")));
			this.LeftArrow.BackColor = System.Drawing.Color.White;
			this.LeftArrow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("LeftArrow.BackgroundImage")));
			this.LeftArrow.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("LeftArrow.Dock")));
			this.LeftArrow.Enabled = ((bool)(resources.GetObject("LeftArrow.Enabled")));
			this.LeftArrow.Font = ((System.Drawing.Font)(resources.GetObject("LeftArrow.Font")));
			this.LeftArrow.Image = ((System.Drawing.Image)(resources.GetObject("LeftArrow.Image")));
			this.LeftArrow.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("LeftArrow.ImeMode")));
			this.LeftArrow.Location = ((System.Drawing.Point)(resources.GetObject("LeftArrow.Location")));
			this.LeftArrow.Name = "LeftArrow";
			this.LeftArrow.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("LeftArrow.RightToLeft")));
			this.LeftArrow.Size = ((System.Drawing.Size)(resources.GetObject("LeftArrow.Size")));
			this.LeftArrow.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("LeftArrow.SizeMode")));
			this.LeftArrow.TabIndex = ((int)(resources.GetObject("LeftArrow.TabIndex")));
			this.LeftArrow.TabStop = false;
			this.LeftArrow.Text = resources.GetString("LeftArrow.Text");
			this.LeftArrow.Visible = ((bool)(resources.GetObject("LeftArrow.Visible")));
			// 
			// RightArrow
			// 
			this.RightArrow.AccessibleDescription = resources.GetString("RightArrow.AccessibleDescription");
			this.RightArrow.AccessibleName = resources.GetString("RightArrow.AccessibleName");
			this.RightArrow.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("RightArrow.Anchor")));
			this.RightArrow.BackColor = System.Drawing.Color.White;
			this.RightArrow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("RightArrow.BackgroundImage")));
			this.RightArrow.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("RightArrow.Dock")));
			this.RightArrow.Enabled = ((bool)(resources.GetObject("RightArrow.Enabled")));
			this.RightArrow.Font = ((System.Drawing.Font)(resources.GetObject("RightArrow.Font")));
			this.RightArrow.Image = ((System.Drawing.Image)(resources.GetObject("RightArrow.Image")));
			this.RightArrow.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("RightArrow.ImeMode")));
			this.RightArrow.Location = ((System.Drawing.Point)(resources.GetObject("RightArrow.Location")));
			this.RightArrow.Name = "RightArrow";
			this.RightArrow.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("RightArrow.RightToLeft")));
			this.RightArrow.Size = ((System.Drawing.Size)(resources.GetObject("RightArrow.Size")));
			this.RightArrow.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("RightArrow.SizeMode")));
			this.RightArrow.TabIndex = ((int)(resources.GetObject("RightArrow.TabIndex")));
			this.RightArrow.TabStop = false;
			this.RightArrow.Text = resources.GetString("RightArrow.Text");
			this.RightArrow.Visible = ((bool)(resources.GetObject("RightArrow.Visible")));
			// 
			// CheckOk
			// 
			this.CheckOk.AccessibleDescription = resources.GetString("CheckOk.AccessibleDescription");
			this.CheckOk.AccessibleName = resources.GetString("CheckOk.AccessibleName");
			this.CheckOk.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CheckOk.Anchor")));
			this.CheckOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CheckOk.BackgroundImage")));
			this.CheckOk.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CheckOk.Dock")));
			this.CheckOk.Enabled = ((bool)(resources.GetObject("CheckOk.Enabled")));
			this.CheckOk.Font = ((System.Drawing.Font)(resources.GetObject("CheckOk.Font")));
			this.CheckOk.Image = ((System.Drawing.Image)(resources.GetObject("CheckOk.Image")));
			this.CheckOk.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CheckOk.ImeMode")));
			this.CheckOk.Location = ((System.Drawing.Point)(resources.GetObject("CheckOk.Location")));
			this.CheckOk.Name = "CheckOk";
			this.CheckOk.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CheckOk.RightToLeft")));
			this.CheckOk.Size = ((System.Drawing.Size)(resources.GetObject("CheckOk.Size")));
			this.CheckOk.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("CheckOk.SizeMode")));
			this.CheckOk.TabIndex = ((int)(resources.GetObject("CheckOk.TabIndex")));
			this.CheckOk.TabStop = false;
			this.CheckOk.Text = resources.GetString("CheckOk.Text");
			this.CheckOk.Visible = ((bool)(resources.GetObject("CheckOk.Visible")));
			// 
			// CheckNok
			// 
			this.CheckNok.AccessibleDescription = resources.GetString("CheckNok.AccessibleDescription");
			this.CheckNok.AccessibleName = resources.GetString("CheckNok.AccessibleName");
			this.CheckNok.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CheckNok.Anchor")));
			this.CheckNok.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CheckNok.BackgroundImage")));
			this.CheckNok.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CheckNok.Dock")));
			this.CheckNok.Enabled = ((bool)(resources.GetObject("CheckNok.Enabled")));
			this.CheckNok.Font = ((System.Drawing.Font)(resources.GetObject("CheckNok.Font")));
			this.CheckNok.Image = ((System.Drawing.Image)(resources.GetObject("CheckNok.Image")));
			this.CheckNok.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CheckNok.ImeMode")));
			this.CheckNok.Location = ((System.Drawing.Point)(resources.GetObject("CheckNok.Location")));
			this.CheckNok.Name = "CheckNok";
			this.CheckNok.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CheckNok.RightToLeft")));
			this.CheckNok.Size = ((System.Drawing.Size)(resources.GetObject("CheckNok.Size")));
			this.CheckNok.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("CheckNok.SizeMode")));
			this.CheckNok.TabIndex = ((int)(resources.GetObject("CheckNok.TabIndex")));
			this.CheckNok.TabStop = false;
			this.CheckNok.Text = resources.GetString("CheckNok.Text");
			this.CheckNok.Visible = ((bool)(resources.GetObject("CheckNok.Visible")));
			// 
			// Grid
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.CheckNok);
			this.Controls.Add(this.CheckOk);
			this.Controls.Add(this.RightArrow);
			this.Controls.Add(this.LeftArrow);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "Grid";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}

		/// <summary>Initialization of ScrollBars.</summary>
		private void InitializeScrollBars()
		{
			//<Create>
			HScrollBar = new System.Windows.Forms.HScrollBar();
			VScrollBar = new System.Windows.Forms.VScrollBar();
			ScrollsCross = new Control();
			//</Create>
			
			//<HScrollBar Event handeled>
			HScrollBar.Location	= new Point(0, 0);
			HScrollBar.Visible	= false;
			HScrollBar.Left		= 0;
			HScrollBar.Name		= "HScrollBar";
			HScrollBar.TabIndex = 0;
			HScrollBar.Scroll +=new ScrollEventHandler(HScrollBar_Scroll);
			//</HScrollBar Event>
			
			//<VScrollBar Event handeled>
			VScrollBar.Location = new Point(118, 17);
			VScrollBar.Visible	= false;
			VScrollBar.Name		= "VScrollBar";
			VScrollBar.Top		= 1;
			VScrollBar.TabIndex	= 0;
			VScrollBar.Scroll	+=new ScrollEventHandler(VScrollBar_Scroll);
			//</VScrollBar Event>

			//<ScrollsCross>
			ScrollsCross.Visible		= true;
			ScrollsCross.BackColor		= SystemColors.ControlLight;
			ScrollsCross.Width			= VScrollBar.Width;
			ScrollsCross.Height			= HScrollBar.Height;
			ScrollsCross.Location		= new Point(this.Width - ScrollsCross.Width, this.Height - ScrollsCross.Height);
			ScrollsCross.Anchor			= AnchorStyles.Bottom | AnchorStyles.Right;
			//<ScrollsCross>

			this.Controls.Add(VScrollBar);
			this.Controls.Add(HScrollBar);
			this.Controls.Add(ScrollsCross);
		}
		#endregion // <methods definitions(private)>
		
		#region Constructor/destructor

		/// <summary> Constructor </summary>
		public Grid() : base()
		{
			//<Default Value>
			highLightColor		= SystemColors.Highlight;
			highLightColorText	= SystemColors.ControlText;
			alternateColor		= SystemColors.Window;
			backgroundColor		= SystemColors.Window;
			ForeColor			= SystemColors.ControlText;
			gridColor			= SystemColors.ControlLight;
			captionColor		= SystemColors.ControlLight;
			BackColor			= SystemColors.Window;

			headers				= new GridElementCollection();
			headers.AddElement += new System.EventHandler(headers_AddElement);
			selectedRows		= new ArrayList();
			unselectedRows		= new ArrayList();
			columnWidths		= new ArrayList();
			using (Graphics gc = CreateGraphics())
				rowHeight		= (int)Graphic.GetFontHeight(gc, Font) + 4;
			useVScrollBar		= useHScrollBar = true;
			InitializeScrollBars();
			borderStyle		= BorderStyle.None;
			this.AutoScroll		= false;
			currentHeader		= null;
			verticalGrid		= horizontalGrid = true;
			//</Default Value>
		}

		/// <summary> free used ressources.</summary>
		protected override void Dispose(bool disposing)
		{  
			base.Dispose(disposing);
			foreach(GridElement o in headers)
			{
				o.Dispose(disposing);
			}
		}
		#endregion

		#region Properties
		/// <summary> Return coordinate and dimension of the Grid clients-area.</summary>
		public new Rectangle ClientRectangle
		{
			get
			{
				if(borderStyle == BorderStyle.Top)
					return new Rectangle(0, 1, Width, Height - 1);
				else if(borderStyle == BorderStyle.FixedSingle)
					return new Rectangle(1, 1, Width - 2, Height - 2);
				else if(borderStyle == BorderStyle.Fixed3D)
					return new Rectangle(2, 2, Width - 4, Height - 4);
				else
					return new Rectangle(0, 0, Width, Height);
			}
		}
		#endregion

		#region methods definition(public)
		/// <summary> Invalidate the region contained in the Cell[col, row].</summary>
		public virtual void InvalidateCell(int col, int row)
		{
			if (col < headers.Count && row < rowCount)
				using (Graphics gc = this.CreateGraphics())
					DrawCell(gc, CellRect(col, row), col, row);
		}
		#endregion

		#region methods overrides(protected)

		/// <summary> Paint the control. </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			RectangleF clip = e.Graphics.ClipBounds;
			e.Graphics.SetClip(e.ClipRectangle);
			using (SolidBrush brush = new SolidBrush(Enabled ? backgroundColor : SystemColors.Control))
				e.Graphics.FillRectangle(brush, e.ClipRectangle);
			DrawBorders(e.Graphics, e.ClipRectangle);
			e.Graphics.SetClip(clip);
		}

		/// <summary>Draw border around the clients-area. </summary>
		protected void DrawBorders(Graphics gc, Rectangle rect)
		{	
			//<Clear unexposed area>
			RectangleF clip = gc.ClipBounds;
			gc.SetClip(rect);
			//</Clear unexposed area>

			//<Border Style rendering>
			if(borderStyle == BorderStyle.Top)
			{
				gc.DrawLine(SystemPens.WindowFrame, 0, 0, this.Width, 0);
			}
			else if(borderStyle == BorderStyle.FixedSingle)
			{
				gc.DrawRectangle(SystemPens.WindowFrame, 0, 0, this.Width - 1, this.Height - 1);
			}
			else if(borderStyle == BorderStyle.Fixed3D)
			{
				gc.DrawLines(SystemPens.ControlDark, new Point[]{new Point(0, this.Height - 1),
					new Point(0, 0),new Point(0, 0), new Point(this.Width - 1, 0)});
				gc.DrawLines(SystemPens.ControlDarkDark, new Point[]{new Point(1, this.Height - 2),
					new Point(1, 1),new Point(1, 1), new Point(this.Width - 2, 1)});
				gc.DrawLines(SystemPens.ControlLight, new Point[]{new Point(this.Width - 2,
					1),new Point(this.Width - 2, this.Height - 2), new Point(this.Width - 2, this.Height - 2), new Point(1, this.Height - 2)});
				gc.DrawLines(SystemPens.ControlLightLight, new Point[]{new Point(this.Width - 1,
					0),new Point(this.Width - 1, this.Height - 1), new Point(this.Width - 1, this.Height - 1), new Point(0, this.Height -
					1)});
			}
			else if(DesignMode)
			{
				Pen dashedPen = new Pen(SystemColors.ControlText);
				dashedPen.DashPattern = new float[]{5,5};
				gc.DrawRectangle(dashedPen, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
			}
			//</Rendering>

			//<Reset old clippingRectangle>
			gc.SetClip(clip);
			//</Reset>
		}
		
		/// <summary> Draw a grid cell.</summary>
		protected virtual void DrawCell(Graphics gc, Rectangle rect, int col, int row)
		{
			Pen p = new Pen(gridColor);
			
			//<Draw grid color lines>
			if(verticalGrid)
				gc.DrawLine(p, rect.Right, rect.Top, rect.Right, rect.Bottom);
			if(horizontalGrid)
				gc.DrawLine(p, rect.Right, rect.Bottom, rect.Left, rect.Bottom);
			p.Dispose();
			//</Draw grid color lines>
		}
		
		/// <summary>Return coordinate and dimension of a cell(without grid lines).</summary>
		public Rectangle CellRect(int col, int row)
		{
			if (col == -1 || col >= columnWidths.Count)
				return new Rectangle(0, 0, 0, 0);

			Rectangle clientRectangle = ClientRectangle;
			int x = clientRectangle.Left,y = (row - topRow) * rowHeight + clientRectangle.Top;
			int height;
			for(int i = leftCol ; i < col && i < columnWidths.Count ; i++){
				x += ((int)columnWidths[i]);
			}
			if (row == -1) 
			{ 
				y = height = 0; 
			}
			else
			{
				height = rowHeight - 1;
			}
			
			if(x == clientRectangle.Left)
			{
				return new Rectangle(x, y, (int)columnWidths[col], height);
			}
			else
			{
				return new Rectangle(x + 1, y, (int)columnWidths[col] - 1, height);
			}
		}
		
		/// <summary>Return Cell index where point is located. </summary>
		public Point PointToCell(int x, int y)
		{
			Point p = new Point(-1, -1);

			for(int i = topRow ; i < rowCount ; i++)
			{
				for(int j = leftCol ; j < columnWidths.Count ; j++)
				{
					Rectangle r = CellRect(j, i);
					if(r.Left <= x && r.Top <= y && r.Right >= x && r.Bottom >= y)
					{
						p.X =j;
						p.Y =i;
						return p;
					}
				}
			}
			return p;
		}
		#endregion

		#region methods overrides(protected)

		/// <summary> Clear Focus, Selected Rows and force new paint.</summary>
		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus (e);
			ClearFocus();
			Invalidate();
		}

		/// <summary> Used by keyboard control. </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			alt = e.Alt;
			control = e.Control;
			shift = e.Shift;
			base.OnKeyDown (e);
		}

		/// <summary> Used by keyboard control. </summary>
		public void PressKeyDown(KeyEventArgs e)
		{
			OnKeyDown(e);
		}
		
		/// <summary> Used by keyboard control. </summary>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			alt = false;
			control = false;
			shift = false;
			base.OnKeyUp (e);
		}
		
		/// <summary> Used by keyboard control. </summary>
		public void PressKeyUp(KeyEventArgs e)
		{
			OnKeyUp(e);
		}

		/// <summary> Manage mouse down event on ColumnsResize, Rows selection.</summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			if (e.Button == MouseButtons.Left)
			{
				Point point = PointToCell(e.X, e.Y);
				
				if(control && point.Y >= 0)
				{
					if(!selectedRows.Contains(point.Y)) selectedRows.Add(point.Y);
					else
					{
						unselectedRows.Add(point.Y);
						selectedRows.Remove(point.Y);
					}
				}
				else if(shift && point.Y >= 0)
				{
					unselectedRows.Clear();
					unselectedRows.AddRange(selectedRows);
					if(selectedRows.Count == 0) selectedRows.Add(point.Y);
					selectedRows.RemoveRange(1, selectedRows.Count - 1);
					if(point.Y > (int)selectedRows[0])
						for(int i = (int)selectedRows[0] ; i <= point.Y ; i++)
						{
							if(!selectedRows.Contains(i))
								selectedRows.Add(i);
						}
					else
						for(int i = (int)selectedRows[0] ; i >= point.Y ; i--)
						{
							if(!selectedRows.Contains(i))
								selectedRows.Add(i);
						}
					for(int i = 0 ; i < unselectedRows.Count ; i++)
					{
						if(selectedRows.Contains(unselectedRows[i])) unselectedRows.RemoveAt(i--);
					}
					
				}
				else
				{
					unselectedRows.Clear();
					unselectedRows.AddRange(selectedRows);
					selectedRows.Clear();
					if(unselectedRows.Contains(point.Y)) unselectedRows.Remove(point.Y);
					selectedRows.Add(point.Y);
				}
			}
		}

		/// <summary>Manage double-click to initiate column resizing.</summary>
		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick (e);
			Point point	= PointToCell(mouse.X, mouse.Y);
			if (point.X >= 0) 
			{ 
				Rectangle cellRect = CellRect(point.X, point.Y);
				if(mouse.X < cellRect.Left + 4 && point.X > 0 && headers[point.X - 1].Resizable)
				{
					columnResizing = point.X - 1;
				}
				else if(mouse.X > cellRect.Left + cellRect.Width - 4 && headers[point.X].Resizable)
				{
					columnResizing = point.X;
				}
			}
		}

		/// <summary> Used by keyboard control. </summary>
		protected void ThrowDoubleClick(EventArgs e)
		{
			base.OnDoubleClick (e);
		}

		/// <summary> Used by keyboard control. </summary>
		protected void ThrowMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
		}

		/// <summary> Raises LostFocus without the grid's own clearing and repaint. </summary>
		protected void ThrowLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
		}
		
		/// <summary> Used by keyboard control. </summary>
		public void ClickMouseDown(MouseEventArgs e)
		{
			OnMouseDown(e);
		}

		/// <summary> Begin/End column resizing, change mouse cursor when necessary.</summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);
			Point point	= PointToCell(e.X, e.Y);
			if(columnResizing > -1 && columnResizing < ColumnWidths.Count)
			{
				//<Column Resizing>
				Cursor = Cursors.VSplit;
				Rectangle cellRect = CellRect(columnResizing, point.Y);
				columnWidths[columnResizing] = e.X - cellRect.X - (e.X - mouse.X);
				if((int)columnWidths[columnResizing] < 4) columnWidths[columnResizing] = 4;
				for(int i = columnResizing ; i < headers.Count ; i++)
				{
					for(int j = 0 ; j < rowCount ; j++)
					{
						InvalidateCell(i, j);
					}
				}
				if(oldGridRect.Width >= gridWidth) Invalidate(new Rectangle(gridWidth + ClientRectangle.Left, 0, Width - gridWidth, rowHeight * rowCount + ClientRectangle.Top));
				oldGridRect = new Rectangle(0, 0, gridWidth + ClientRectangle.Left, rowHeight * rowCount + ClientRectangle.Top);
				//</Column Resizing>
			}
			else
			{
				if (point.X >= 0) 
				{ 
					//<Cursor check status>
					Rectangle cellRect = CellRect(point.X, point.Y);
					if(e.X < cellRect.Left + 4 && point.X > 0 && headers[point.X - 1] != null && headers[point.X - 1].Resizable)
					{
						Cursor = Cursors.VSplit;
						if(e.Button == MouseButtons.Left) columnResizing = point.X - 1;
					}
					else if(e.X > cellRect.Left + cellRect.Width - 4 && headers[point.X] != null && headers[point.X].Resizable)
					{
						Cursor = Cursors.VSplit;
						if(e.Button == MouseButtons.Left) columnResizing = point.X;
					}
					else
					{
						Cursor = Cursors.Arrow;
					}
					//</Cursor check status>
				}
				else
				{
					Cursor = Cursors.Arrow;
				}
			}
			mouse = e;
		}

		/// <summary> End resizing process.</summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);
			if(columnResizing > -1)
			{
				OnResize(new EventArgs());
				if(ColumnResized != null) ColumnResized(this, new EventArgs());
			}
			columnResizing = -1;
		}
		
		/// <summary> Used by keyboard control. </summary>
		public void ClickMouseUp(MouseEventArgs e)
		{
			OnMouseUp(e);
		}

		/// <summary> request closing of the current Editor.</summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			if(d >= 0 && d < headers.Count) headers[d].CloseEditor();
			computeVScrollBar();
			d = f = -1;

			Rectangle clientRect;
			if(useVScrollBar)
			{
				clientRect = ClientRectangle;
				if(clientRect.Height < VScrollBar.Maximum)
				{
					ScrollsCross.Visible		= HScrollBar.Visible;
					VScrollBar.Left				= this.Width - VScrollBar.Width;
					VScrollBar.Height			= this.Height - (HScrollBar.Visible ? HScrollBar.Height : 0);
					VScrollBar.Visible				= true;
				}
				else
				{
					topRow					= 0;
					if(VScrollBar.Visible) Invalidate();
					ScrollsCross.Visible	= VScrollBar.Visible = false;
					VScrollBar.Value			= VScrollBar.Minimum;
				}
			}
			if(useHScrollBar)
			{
				clientRect = ClientRectangle;
				if(clientRect.Width < gridWidth)
				{
					ScrollsCross.Visible		= VScrollBar.Visible;
					HScrollBar.Top				= this.Height - HScrollBar.Height;
					HScrollBar.Width			= this.Width - (VScrollBar.Visible ? VScrollBar.Width : 0);
					HScrollBar.Visible				= true;
				}
				else
				{
					leftCol					= 0;
					if(HScrollBar.Visible) Invalidate();
					ScrollsCross.Visible	= HScrollBar.Visible = false;
					HScrollBar.Value		= HScrollBar.Minimum;
				}
			}
			if(oldResize.Width < Width)
			{
				//<When resizing Width, the triangular clip Rectangle is divided in two rectangle (up and right)>
				
				//<Clip Right rectangle>
				Invalidate(new Rectangle(oldResize.Width - 2, 0,
														Width - oldResize.Width + ClientRectangle.Left, Height));
				//</Clip Right rectangle>
			}
			else
			{
				//<Clip Right rectangle>
				Invalidate(new Rectangle(Width - ClientRectangle.Left, 0, ClientRectangle.Left, Height));
				//</Clip Right rectangle>
			}
			if(oldResize.Height < Height)
			{
				//<Clip Bottom rectangle>
				Invalidate(new Rectangle(0, oldResize.Height - 2, Width,
														Height - oldResize.Height + ClientRectangle.Top));
				//</Clip Bottom rectangle>
			}
			else
			{
				//<Clip Bottom rectangle>
				Invalidate(new Rectangle(0, Height - ClientRectangle.Top, Width, ClientRectangle.Top));
				//</Clip Bottom rectangle>
			}
			oldResize	= new Rectangle(0, 0, Width, Height);
		}
		#endregion

		#region methods definitions(public)
		/// <summary>Clear current Focus and current selectedRows.</summary>
		public virtual void ClearFocus()
		{
			unselectedRows.Clear();
			unselectedRows.AddRange(selectedRows);
			selectedRows.Clear();
		}

		/// <summary>Select all rows in the Grid.</summary>
		public virtual void SelectAllRows()
		{
			unselectedRows.Clear();
			for(int i = (useCaption == true ? 1 : 0) ; i < rowCount ; i++) if(!selectedRows.Contains(i)) selectedRows.Add(i);
		}
		#endregion

		#region properties
		/// <summary> Return total width in pixels of the grid content.</summary>
		protected int gridWidth
		{
			get {
				int i = 0;
				for (int j = 0 ; j < columnWidths.Count ; j++){
					i += (int)columnWidths[j];
				}
				return i;
			}
		}
		#endregion

		#region methods definition(public)

		/// <summary> Called to open a Editor for Edition.</summary>
		public virtual void OpenEditor(object val, Rectangle rect, int col, int row)
		{
			isEdited = true;
			OnBeginEditing();
			if(currentHeader != null)
			{
				currentHeader.CloseEditor();
				currentHeader = null;
			}

			currentHeader = (GridElement)headers[col];
			if(currentHeader != null)
			{
				currentHeader.OpenEditor(val, rect, col, row);
				OnCellClick(val, col, row);
			}
		}

		/// <summary> Called to close current editor. </summary>
		public virtual void CloseEditor(object val, int col, int row)
		{
			currentHeader = null;
			isEdited = false;
			OnEndEditing();
		}

		/// <summary> Called to force current Editor to save the content internally. </summary>
		public virtual void SaveValue(object val, int col, int row)
		{
		}
		#endregion

		#region event handeling(private)
		/// <summary> Performs required initialization when a new GridElement is added to the Collection.</summary>
		private void headers_AddElement(object sender, System.EventArgs e)
		{
			columnWidths.Add(headers[headers.Count - 1].Width);
			computeHScrollBar();
		}
		#endregion

		#region events declaration for the Application layer(private)
		/// <summary> Raise BeginEditing event. </summary>
		protected void OnBeginEditing()
		{
			if(BeginEditing != null) BeginEditing(this, System.EventArgs.Empty);
		}

		/// <summary> Raise EndEditing event. </summary>
		protected void OnEndEditing()
		{
			if(EndEditing != null) EndEditing(this, System.EventArgs.Empty);
		}
		#endregion

		#region methods definition(private)
		/// <summary> Calculate all parameters of the vertical ScrollBar.</summary>
		private void computeVScrollBar()
		{
			if (!useVScrollBar) return;
			if (ClientRectangle.Height == 0 || rowCount == 0) return;
			
			VScrollBar.Minimum		= 0;
			VScrollBar.Maximum		= (rowCount + (HScrollBar.Visible ? 1 : 0)) * rowHeight;
			VScrollBar.SmallChange	= rowHeight;
			if (rowHeight != 0) 
			{ 
				int i = rowHeight * (int)(ClientRectangle.Height / rowHeight) - 1;
				VScrollBar.LargeChange = i > rowHeight ? i : rowHeight;
				if (VScrollBar.LargeChange > VScrollBar.Maximum)
					VScrollBar.LargeChange = VScrollBar.Maximum;
			}
			VScrollBar.Value = Math.Min(topRow * rowHeight, VScrollBar.Maximum);
		}

		/// <summary> Calculate all parameters of the horizontal ScrollBar.</summary>
		private void computeHScrollBar()
		{
			if (!useHScrollBar) return;
			if (ClientRectangle.Width == 0) return;
			
			HScrollBar.Minimum		= 0;
			HScrollBar.Maximum		= columnWidths.Count > 0 ? columnWidths.Count - 1 : 0;
			HScrollBar.SmallChange	= 1;
			HScrollBar.LargeChange	= 1;
			if (HScrollBar.LargeChange > HScrollBar.Maximum)
				HScrollBar.LargeChange = HScrollBar.Maximum;
			HScrollBar.Value = 0;
		}

		private void VScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			//<Close Editor>
			foreach(GridElement gridElement in headers)
			{
				gridElement.CloseEditor();
			}
			//</Close Editor>
			
			int oldTopRow = topRow;
			topRow = e.NewValue / rowHeight;
			if(oldTopRow != topRow) Invalidate();
		}

		private void HScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			//<Close Editor>
			foreach(GridElement gridElement in headers)
			{
				gridElement.CloseEditor();
			}
			//</Close Editor>
			
			int oldLeftCol = leftCol;
			if(e.NewValue > leftCol)
			{
				if(leftCol < headers.Count) leftCol = e.NewValue;
			}
			else if(e.NewValue < leftCol && leftCol > 0)
			{
				leftCol = e.NewValue;
			}
			if(oldLeftCol != leftCol) Invalidate();
		}
		#endregion
	}
}
