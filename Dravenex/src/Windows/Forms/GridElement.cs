namespace Dravenex.Windows.Forms
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using Dravenex.Util;
	
	/// <summary>
	/// Summary description for GridElement.
	/// </summary>
	public class GridElement
	{
		private bool clickCaption = false;
		/// <summary>
		/// Indicates if the cell editor is open
		/// </summary>
		public bool IsOpen = false;
		private Grid grid;
		protected bool readOnly = false;
		private int width;
		private Type type = null;
		private bool resizable;
		private Color backColor;
		private Color alternateColor;
		private Color foreColor;
		private Color captionColor;
		private Color highLightColor;
		private Color highLightColorText;
		private Font font;
		private string name;
		private string caption;
		private object valeur;
		private double min;
		private double max;
		private double step;		
		private int interval;
		private string mask;
		private HashTable list;
		private CustomHandler custom;
		private Image captionImage;
		private Size offset;
		private ContentAlignment textAlign;
		private ContentAlignment captionAlign;
		private float fontHeight;
		/// <summary>
		/// Column
		/// </summary>
		protected int col;
		/// <summary>
		/// Row
		/// </summary>
		protected int row;
		private System.Windows.Forms.Control editor;
		private bool showFocused = true;
		#region Properties
		/// <summary>
		/// Gets or sets whether the caption can be clicked
		/// </summary>
		public bool ClickCaption
		{
			get{return this.clickCaption;}
			set{this.clickCaption = value;}
		}
		/// <summary>
		/// Gets or sets the Grid parent of this element
		/// </summary>		
		public Grid Parent
		{
			get{return this.grid;}
			set{this.grid = value; this.changeParent();}
		}

		/// <summary>
		/// Gets or sets whether the editor is enable
		/// </summary>
		public bool ReadOnly
		{
			get{return this.readOnly;}
			set{this.readOnly = value;}
		}

		/// <summary>
		///  Gets or sets the width of the column
		/// </summary>
		public int Width
		{
			get{return this.width;}
			set{this.width = value;}
		}

		/// <summary>
		/// Gets or sets the type of the value entered in the column
		/// </summary>
		/// <remarks>Null in undefined for custom treatment</remarks>
		public Type Type
		{
			get{return this.type;}
			set{this.type = value;}
		}

		/// <summary>
		/// Gets or sets wether this column is resizable
		/// </summary>
		public bool Resizable
		{
			get{return this.resizable;}
			set{this.resizable = value;}
		}

		/// <summary>
		/// Gets or sets the background color
		/// </summary>
		public System.Drawing.Color BackColor
		{
			get{return this.backColor;}
			set{this.backColor = value;}
		}

		/// <summary>
		/// Gets or sets the background color of the alternate row 
		/// </summary>
		public System.Drawing.Color AlternateColor
		{
			get{return this.alternateColor;}
			set{this.alternateColor = value;}
		}

		/// <summary>
		/// Gets or sets the foreground color
		/// </summary>
		public System.Drawing.Color ForeColor
		{
			get{return this.foreColor;}
			set{this.foreColor = value;}
		}

		/// <summary>
		/// Gets or sets the backround color of the caption
		/// </summary>
		public Color CaptionColor
		{
			get{return this.captionColor;}
			set{this.captionColor = value;}
		}

		/// <summary>
		/// Gets or sets the backround color of the selected area
		/// </summary>
		public Color HighLightColor
		{
			get{return this.highLightColor;}
			set{this.highLightColor = value;}
		}

		/// <summary>
		/// Gets or sets the color of the selected area
		/// </summary>
		public Color HighLightColorText
		{
			get{return this.highLightColorText;}
			set{this.highLightColorText = value;}
		}

		/// <summary>
		/// Gets or sets the font
		/// </summary>
		public Font Font
		{
			get{return this.font;}
			set
			{
				this.font = value; 
				if(this.font != null && this.grid != null)
					using(Graphics gc = this.grid.CreateGraphics())
						this.fontHeight = Graphic.GetFontHeight(gc, this.font);
			}			
		}

		/// <summary>
		/// Gets or sets the name
		/// </summary>
		public string Name
		{
			get{return this.name;}
			set{this.name = value;}
		}

		/// <summary>
		/// Gets or sets the name displayed in the caption
		/// </summary>
		public string Caption
		{
			get{return this.caption;}
			set{this.caption = value;}
		}

		/// <summary>
		/// Gets or sets the value
		/// </summary>
		public object Value
		{
			get{return this.valeur;}
			set{this.valeur = value; 
				if(this.grid != null)
					this.grid.InvalidateCell(this.grid.Headers.IndexOf(this),0);}
		}

		/// <summary>
		/// Gets or sets the minimal value
		/// </summary>
		/// <remarks>TIP: To force a minimal value of zero use the int type</remarks>
		public double Min
		{
			get{return this.min;}
			set{this.min = value;}
		}

		/// <summary>
		/// Gets or sets the maximal value
		/// </summary>
		public double Max
		{
			get{return this.max;}
			set{this.max = value;}
		}
		/// <summary>
		/// Gets or sets the step value
		/// </summary>
		public double Step
		{
			get{return this.step;}
			set{this.step = value;}
		}

		/// <summary>
		/// Gets or sets the interval
		/// </summary>
		public int Interval
		{
			get{return this.interval;}
			set{this.interval = value;}
		}

		/// <summary>
		/// Gets or sets the editing mask
		/// </summary>
		public string Mask
		{
			get{return this.mask;}
			set{this.mask = value;}
		}

		/// <summary>
		/// Gets or sets the associative list
		/// </summary>
		public HashTable List
		{
			get{return this.list;}
			set{this.list = value;}
		}
		/// <summary>
		/// Gets or sets the custom handler
		/// </summary>
		public CustomHandler Custom
		{
			get{return this.custom;}
			set{this.custom = value;}
		}
		/// <summary>
		/// Invoke custom event
		/// </summary>
		public void CallCustom()
		{
			this.custom(this, new EventArgs());
		}
		/// <summary>
		/// Gets or sets the caption image
		/// </summary>
		public Image CaptionImage
		{
			get{return this.captionImage;}
			set{this.captionImage = value;}
		}

		/// <summary>
		/// Gets or sets the offset for the caption		 
		/// </summary>
		public Size Offset
		{
			get{return this.offset;}
			set{this.offset = value;}
		}

		/// <summary>
		/// Gets or sets the alignment of the text
		/// </summary>
		public ContentAlignment TextAlign
		{
			get{return this.textAlign;}
			set
			{
				this.textAlign = value;
				this.OnTextAlignChanged();
			}			
		}

		/// <summary>
		/// Fired when the text alignment change
		/// </summary>
		public event EventHandler TextAlignChanged;
		protected void OnTextAlignChanged()
		{
			if(TextAlignChanged != null)
				TextAlignChanged(this, new EventArgs());
		}
	
		/// <summary>
		/// Gets or sets the alignment of the caption
		/// </summary>
		public ContentAlignment CaptionAlign
		{
			get{return this.captionAlign;}
			set
			{
				this.captionAlign = value;
				this.OnCaptionAlignChanged();
			}			
		}

		/// <summary>
		/// Fired when the caption alignment change
		/// </summary>
		public event EventHandler CaptionAlignChanged;
		protected void OnCaptionAlignChanged()
		{
			if(CaptionAlignChanged != null)
				CaptionAlignChanged(this, new EventArgs());
		}
		/// <summary>
		/// Gets the font height
		/// </summary>
		public float FontHeigh{get{return this.fontHeight;}}

		/// <summary>
		/// Gest or sets the cell editor
		/// </summary>
		public System.Windows.Forms.Control Editor
		{
			get{return this.editor;}
			set
			{
				this.editor = value; 
				if(this.editor != null)
					this.editor.LostFocus += new EventHandler(editor_LostFocus);}
		}
		/// <summary>
		/// Indicates whether tha the cell must be highlighted when the cell is selected
		/// </summary>
		public bool ShowFocused
		{
			get{return showFocused;}
			set{showFocused = value;}
		}
		#endregion
		/// <summary>
		/// Creates a new Grid element
		/// </summary>
		/// <param name="Parent">Parent Grid</param>
		public GridElement(Grid Parent)
		{
			initialize();
			this.grid = Parent;
			this.changeParent();
		}
		/// <summary>
		/// Creates a new Grid element
		/// </summary>
		public GridElement(Grid Parent, string nam, string cap, System.Drawing.ContentAlignment cal, System.Drawing.Size off)
		{
			initialize();
			this.grid = Parent;
			this.Name = nam;
			this.Caption = cap;
			this.CaptionAlign = cal;
			this.Offset = off;		
			this.changeParent();		
		}
		private void initialize()
		{
			this.list = new HashTable();
			this.min = this.max = this.step = 0;							
			this.width = 150;
			this.min = int.MinValue;
			this.max = int.MaxValue;
			this.step = 1;
			this.interval = 290;
			this.textAlign = ContentAlignment.MiddleLeft;
			this.captionAlign = ContentAlignment.MiddleCenter;
			this.offset = new Size(0,0);
			this.resizable = true;
			this.type = null;
			this.showFocused = true;
		}

		private void changeParent()
		{
			if(this.Parent != null)
			{
				this.backColor = this.grid.BackColor;
				this.alternateColor = this.grid.AlternateColor;
				this.foreColor = this.grid.ForeColor;
				this.highLightColor = this.grid.HighLightColor;
				this.highLightColorText = this.grid.HighLightColorText;
				this.captionColor = this.grid.CaptionColor;
				this.Font = this.grid.Font;
			}
		}

		public virtual void Dispose(bool disposing)
		{
			if(disposing && editor != null && !editor.IsDisposed)
				editor.Dispose();
		}
		#region Methods
		/// <summary>
		/// Handle a click on the header
		/// </summary>
		/// <returns>True to force to select all rows</returns>
		public virtual bool HeaderClicked()
		{
			return false;
		}

		public virtual void ResetCaptionClick(){}

		/// <summary>
		/// Open the editor
		/// </summary>
		/// <param name="content">Content of the cell</param>
		/// <param name="rect">Position of the editor</param>
		public virtual void OpenEditor(object content, Rectangle rect, int col, int row)
		{			
			this.col = col;
			this.row = row;
			if(!this.readOnly)
				this.IsOpen = true;
		}
		/// <summary>
		/// Close without saving the editor
		/// </summary>
		public virtual void CloseEditor()
		{
			if(!IsOpen)
				return;
			if(this.editor != null)
			{
				this.editor.Hide();
				this.editor = null;
			}
			this.IsOpen = false;
		}
		/// <summary>
		/// Close the editor
		/// </summary>
		/// <param name="val">Value to save</param>
		public virtual void CloseEditor(object val, int col, int row)
		{
			if(!IsOpen)
				return;
			if(this.editor != null)
			{
				this.editor.LostFocus -= new EventHandler(editor_LostFocus);
				this.editor.Hide();
				this.editor = null;
			}
			if(Parent.IsEdited || IsOpen)
				Parent.CloseEditor(val, col, row);						
			this.IsOpen = false;
		}
		/// <summary>
		/// Process the key down events
		/// </summary>
		protected virtual void OnKeyDown(KeyEventArgs e)
		{
			this.Parent.PressKeyDown(e);
		}
		protected void ElementKeyDown(object sender, KeyEventArgs e)
		{this.OnKeyDown(e);}
		/// <summary>
		/// Process the key up events
		/// </summary>
		protected virtual void OnKeyUp(KeyEventArgs e)
		{
			this.Parent.PressKeyUp(e);
		}
		protected void ElementKeyUp(object sender, KeyEventArgs e)
		{this.OnKeyUp(e);}
		/// <summary>
		/// Paint the caption of the column
		/// </summary>
		public virtual void PaintCaption(Graphics gc, Rectangle rect, Size offset)
		{
			this.DrawCaptionBackground(gc, rect);
			if(this.captionImage != null)
				this.DrawImage(gc, rect, this.captionImage, ContentAlignment.MiddleCenter);
			else if(this.caption != null)
			{				
				RectangleF lastClip = gc.ClipBounds;				
				gc.SetClip(new Rectangle(rect.Left, rect.Top, rect.Width + 1 , rect.Height + 1));
				Point p = Graphic.GetAlignPos(gc, rect, this.captionAlign, offset, Graphic.GetTextSize(gc, this.font,this.caption));
				if(p.X < (rect.Left + 2))
					p.X = rect.X + 2;
				using(SolidBrush brush = new SolidBrush(this.foreColor))
					gc.DrawString(this.caption,this.font, brush, p.X, p.Y);
				gc.SetClip(lastClip);
			}
		}

		/// <summary>
		/// Draw the background of the caption using a 3D effect
		/// </summary>
		public void DrawCaptionBackground(Graphics gc, Rectangle rect)
		{
			if(this.grid.Flat)
			{
				Pen p = new Pen(this.grid.GridColor);
				using(SolidBrush brush = new SolidBrush(this.captionColor))
					gc.FillRectangle(brush, rect);
				gc.DrawLine(p, rect.Right, rect.Top, rect.Right, rect.Bottom);
				gc.DrawLine(p, rect.Right, rect.Bottom, rect.Left, rect.Bottom);
				p.Dispose();
			}
			else
				Dravenex.Util.Graphic.Draw3D(gc, rect, this.captionColor);
		}
		/// <summary>
		/// Draw the cell accordingly to its content type
		/// </summary>
		public virtual void Paint(System.Drawing.Graphics gc, bool focus, System.Drawing.Rectangle rect, object content, int col, int row)
		{
			this.DrawBackground(gc, focus, rect, col, row);
			this.DrawString(gc, focus, rect, content, col, row);			
		}
		/// <summary>
		/// Draw the background of the cell
		/// </summary>
		public void DrawBackground(Graphics gc, bool focus, Rectangle rect, int col, int row)
		{
			if(!this.Parent.VerticalGrid) rect.Width++;
			if(!this.Parent.HorizontalGrid) rect.Height++;

			Color c = (focus && this.showFocused) ? this.highLightColor : ((row%2 == 0) ? this.backColor : this.alternateColor);
			if(c == Color.Empty) c = this.backColor;
			if(focus)
				gc.FillRectangle(SystemBrushes.Window, rect);
			using(SolidBrush brush = new SolidBrush(c))
				gc.FillRectangle(brush, rect);
			Pen p = new Pen(this.grid.GridColor);
			if(this.grid.VerticalGrid)
				gc.DrawLine(p, rect.Right, rect.Top, rect.Right, rect.Bottom);
			if(this.grid.HorizontalGrid)
				gc.DrawLine(p, rect.Right, rect.Bottom, rect.Left, rect.Bottom);
			p.Dispose();
		}
		/// <summary>
		/// Draw the content of the cell
		/// </summary>
		public void DrawString(Graphics gc, bool focus, Rectangle rect, object content, int col, int row)
		{
			if(content != null)
			{				
				string s;
				if(Mask != null && Mask != "")
					s = String.Format(this.Mask, content);
				else
					s = content.ToString();
				Color color = (focus && this.showFocused) ? this.highLightColorText : this.foreColor;
				rect.X-=2;
				rect.Width-=1;
				if(s != "")
				{
					RectangleF lastClip = gc.ClipBounds;				
					gc.SetClip(new Rectangle(rect.Left + 2, rect.Top, rect.Width + 1 , rect.Height + 1));
					using(SolidBrush brush = new SolidBrush(color))
						gc.DrawString(s,
							this.font, brush, this.GetAlignPos(gc, rect, this.textAlign, s));												
					gc.SetClip(lastClip);
				}
			}
		}
		/// <summary>
		/// Calculate the position of the text according to the alignment, the offset and the bounds
		/// </summary>
		public System.Drawing.Point GetAlignPos(Graphics gc, Rectangle rect, ContentAlignment align, string text)
		{
			return Graphic.GetAlignPos(gc, rect, align, offset, new SizeF(Graphic.GetTextWidth(gc, this.font, text), this.fontHeight));
		}
		/// <summary>
		/// Draw an Image in a rectangle according to the alignment and the offset
		/// </summary>
		public void DrawImage(Graphics gc, Rectangle rect, Image image, ContentAlignment align)
		{
			gc.DrawImage(image, Graphic.GetAlignPos(gc, rect, align, this.offset, new SizeF(image.Width, image.Height)));
		}
		/// <summary>
		/// Draw an Image in a rectangle according to the alignment and the offset
		/// </summary>
		public static void DrawImage(Graphics gc, Rectangle rect, Image image, ContentAlignment align, Size offset)
		{
			gc.DrawImageUnscaled(image, Graphic.GetAlignPos(gc, rect, align, offset, new SizeF(image.Width, image.Height)));
		}
		#endregion

		protected void editor_LostFocus(object sender, EventArgs e)
		{
			this.CloseEditor();
		}
	}
}
