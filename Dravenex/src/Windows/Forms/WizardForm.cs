/*
 * Hosts a series of wizard pages in a borderless window with its own title bar, header, side panel
 * and navigation bar. On load it builds tinted bitmaps from embedded images and gives them to the
 * panels. The first page opens when the form is first activated or shown. Each navigation button
 * goes through an overridable step method that sets CurrentPage, and that setter calls
 * OnCurrentPageChanged to swap the hosted page and refresh the header and buttons. Finish asks
 * every page to agree, and Cancel notifies every page. Mouse handlers on the outer panel and the
 * title bar drag and resize the window.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Dravenex.Windows.Forms
{
	public class WizardForm : Form
	{
		/// <summary>
		/// The constructor stores the form itself under the key "WizardForm", so code holding this
		/// dictionary can reach the form.
		/// </summary>
		protected ListDictionary objects;

		protected string title;

		protected WizardPageCollection pages;

		/// <summary>
		/// The page now hosted in panelPage. It stays null until the first successful page change,
		/// so the first change skips OnDeactivate.
		/// </summary>
		WizardPage Page;

		/// <summary>
		/// Index into Pages. OnLoad resets it to -1 so that the later assignment of 0 counts as a
		/// change and fires OnCurrentPageChanged.
		/// </summary>
		int currentPage;

		protected bool showFinishButton;

		protected bool showHelpButton;

		protected bool allowResizing;

		protected System.Resources.ResourceManager Rm;

		protected Bitmap bitmapTitle;

		protected Bitmap bitmapHeader;

		protected Bitmap bitmapSide;

		protected Bitmap bitmapNavigation;

		protected ToolTip toolTipPrevious;

		protected ToolTip toolTipNext;

		protected Color colorTitleText;

		protected Font fontTitle;

		protected Font fontHeader;

		/// <summary>
		/// Screen position of the mouse when a drag or resize started. The move handlers add the
		/// mouse's offset from it.
		/// </summary>
		Point ptInitMouse;

		Point ptInitLocation;

		/// <summary>
		/// Window size at the start of an edge resize. The new size is this plus the mouse delta.
		/// </summary>
		Size InitSize;

		/// <summary>
		/// Index into SizeStates, cycled by the restore button.
		/// </summary>
		WindowSizeState SizeState;

		Size[] SizeStates;

		/// <summary>
		/// Finished and Canceled are set before Close, so OnClosing does not run OnCancel a second
		/// time.
		/// </summary>
		bool Finished;

		bool Canceled;

		private System.ComponentModel.IContainer components;

		protected Panel panelForm;

		protected PanelBarTitle panelTitle;

		protected PanelBar panelHeader;

		protected PanelBar panelSide;

		protected PanelBar panelNavigation;

		protected Button buttonClose;

		protected Panel panelPageAddon;

		protected Panel panelPage;

		PictureBox pictureBoxHeaderLogo;

		private Panel panelFinish;

		private Button buttonFinish;

		private Panel panelNavigationBackNextCancel;

		protected Button buttonCancel;

		protected Button buttonBack;

		private Panel panelNavigationHelp;

		private Button buttonHelp;

		protected Button buttonRestore;

		protected Button buttonNext;


		/// <summary>
		/// Constructor
		/// </summary>
		public WizardForm()
		{
			Title=Resource.Wizard_Title;

			objects=new ListDictionary();

			objects["WizardForm"]=this;

			this.colorTitleText=Color.WhiteSmoke;

			showFinishButton=true;

			InitializeComponent();

			// Maximised size
			SizeState=WindowSizeState.Normal;
			// Built from the designer size, so it has to follow InitializeComponent. Big sits
			// halfway between that size and the primary screen: 600x400 on 1920x1080 gives
			// 1260x740.
			SizeStates=new Size[3];
			SizeStates[(int)WindowSizeState.Normal]=Size;
			SizeStates[(int)WindowSizeState.Big]=
				new Size((Size.Width+Screen.PrimaryScreen.Bounds.Width)/2,(Size.Height+Screen.PrimaryScreen.Bounds.Height)/2);
			SizeStates[(int)WindowSizeState.Maximised]=
				new Size(Screen.PrimaryScreen.Bounds.Width,Screen.PrimaryScreen.Bounds.Height);

			// Created after InitializeComponent, so pages can be added once the panels exist.
			Pages=new WizardPageCollection(this);
		}


		public ListDictionary Objects
		{
			get { return objects; }
			set { objects=value; }
		}


		[Localizable(true)]
		public string Title
		{
			get { return title; }
			set { title=value; }
		}


		public WizardPageCollection Pages
		{
			get { return pages; }
			set { pages=value; }
		}


		public Color ColorTitleText
		{
			get { return this.colorTitleText; }
			set { this.colorTitleText=value; }
		}

		public bool ShowFinishButton
		{
			get { return showFinishButton; }
			set
			{
				showFinishButton=value;
				// Touches buttonFinish, which exists only after InitializeComponent. That is why
				// the constructor sets the field directly.
				buttonFinish.Visible=showFinishButton;
			}
		}

		public bool ShowHelpButton
		{
			get { return showHelpButton; }
			set
			{
				showHelpButton=value;
				buttonHelp.Visible=showHelpButton;
			}
		}


		public int CurrentPage
		{
			get { return currentPage; }
			set
			{
				// Assigning the current index again does nothing, so no page is deactivated and
				// reactivated.
				if (value!=currentPage)
				{
					currentPage=value;
					OnCurrentPageChanged();
				}
			}
		}

		public PanelBar PanelHeader
		{
			get { return panelHeader; }
		}

		protected void CreateBitmaps()
		{
			CreateBitmapTitle();
			CreateBitmapHeader();
			CreateBitmapSide();
			CreateBitmapNavigation();
		}


		/// <summary>
		/// The order matters: the bitmaps must exist before the Prepare methods assign them as
		/// panel backgrounds.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			CreateBitmaps();
			CreateToolTips();

			PreparePanelTitle();
			PreparePanelHeader();
			PreparePanelSide();
			PreparePanelNavigation();

			DefineFonts();

			base.OnLoad(e);

			// Moving and resizing are wired here because the window has no system border or title
			// bar.
			panelForm.MouseMove+=panelForm_MouseMove;
			panelForm.MouseDown+=panelForm_MouseDown;
			panelForm.MouseLeave+=panelForm_MouseLeave;

			panelTitle.MouseDown+=panelFormTitle_MouseDown;
			panelTitle.MouseMove+=panelFormTitle_MouseMove;

			// Fix to the fact that the OnCurrentPageChanged is not fired the very first time
			currentPage=-1;

			buttonBack.MouseEnter+=buttonBack_MouseEnter;
			buttonNext.MouseEnter+=buttonNext_MouseEnter;
		}

		/// <summary>
		/// Indices outside 0..Count-1 leave the display unchanged. If the old page refuses to
		/// deactivate, currentPage is set back to that page's index, and no new page is shown.
		/// </summary>
		protected virtual void OnCurrentPageChanged()
		{
			if (currentPage>=0 && currentPage<Pages.Count)
			{
				bool ok=true;

				if (Page!=null)
				{
					ok=Page.OnDeactivate();
				}

				if (ok)
				{
					// Update the content panel with the new page
					Page=Pages[currentPage];
					// Clearing first ensures that only one page is hosted at a time.
					panelPage.Controls.Clear();
					panelPage.Controls.Add(Page);

					// Update the side panel
					panelSide.Visible=Page.AllowPanelSide;

					// Update the page add-on
					UserControl ucAddOn=Page.GetPageAddon();
					// A page without an add-on hides the add-on panel, so the previous page's
					// add-on stays hidden.
					if (ucAddOn!=null)
					{
						panelPageAddon.Controls.Clear();
						panelPageAddon.Controls.Add(ucAddOn);
						panelPageAddon.Visible=true;
					}
					else
					{
						panelPageAddon.Visible=false;
					}

					// Update the header
					panelHeader.Title=Page.Title;
					panelHeader.Text=Page.Description;
					panelHeader.Refresh();

					pictureBoxHeaderLogo.Visible=(Page.Logo!=null);
					pictureBoxHeaderLogo.Image=Page.Logo;

					// Update the buttons

					if (currentPage>0)
						buttonBack.Enabled=true;
					else
						buttonBack.Enabled=false;

					// With 3 pages, index 2 disables Next even if the page allows it. This branch
					// also puts back the Next caption that the Finish branch may have changed.
					if (Page.AllowNext && CurrentPage<(Pages.Count-1))
					{
						buttonNext.Enabled=true;
						buttonNext.Text=Resource.Wizard_Next;
					}
					else
						buttonNext.Enabled=false;

					// With the Finish button hidden, Next is enabled and relabelled as Finish.
					// buttonNext_Click checks the same condition to call OnFinishing.
					if (Page.AllowFinish)
					{
						if (showFinishButton)
							buttonFinish.Enabled=true;
						else
						{
							buttonNext.Enabled=true;
							buttonNext.Text=Resource.Wizard_Finish;
						}
					}
					else
						buttonFinish.Enabled=false;

					// Called after the UI is updated, so the page sees its final header and
					// buttons.
					Page.OnActivate();
				}
				else
				{
					currentPage=Pages.IndexOf(Page);
				}
			}
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			// A black outer line and two white inner lines frame the borderless window. OnResize
			// refreshes the form so this frame follows the new size.
			e.Graphics.DrawRectangle(Pens.Black,0,0,this.Width-1,this.Height-1);
			e.Graphics.DrawRectangle(Pens.White,1,1,this.Width-3,this.Height-3);
			e.Graphics.DrawRectangle(Pens.White,2,2,this.Width-5,this.Height-5);
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// Closes started from outside the wizard (for example Alt+F4) are treated as cancel.
			// OnCancel's own Close gets here with Canceled already true, so it does not loop.
			if (!Finished && !Canceled)
				OnCancel();

			base.OnClosing(e);
		}

		public virtual void DefineFonts()
		{
			fontTitle=
				new System.Drawing.Font("Arial",13,System.Drawing.FontStyle.Bold);
			fontHeader=
				new System.Drawing.Font("Arial",13,System.Drawing.FontStyle.Bold);
		}

		protected virtual void CreateToolTips()
		{
			toolTipPrevious=new ToolTip();
			toolTipPrevious.ToolTipTitle=Resource.Wizard_PreviousStep;
			toolTipPrevious.IsBalloon=true;
			toolTipPrevious.UseFading=true;
			toolTipPrevious.UseAnimation=true;
			// Delay in milliseconds before the balloon appears.
			toolTipPrevious.InitialDelay=400;
			toolTipPrevious.ToolTipIcon=ToolTipIcon.Info;

			toolTipNext=new ToolTip();
			toolTipNext.ToolTipTitle=Resource.Wizad_NextStep;
			toolTipNext.IsBalloon=true;
			toolTipNext.UseFading=true;
			toolTipNext.UseAnimation=true;
			toolTipNext.InitialDelay=400;
			toolTipNext.ToolTipIcon=ToolTipIcon.Info;
		}

		/// <summary>
		/// Loads the embedded title bar image and lightens its top third by averaging each colour
		/// channel with 255. A channel value of 100 becomes (100+255)/2 = 177.
		/// </summary>
		protected virtual void CreateBitmapTitle()
		{
			System.Reflection.Assembly ass=typeof(
				WizardForm).Assembly;
			bitmapTitle=new Bitmap(
				ass.GetManifestResourceStream(
				typeof(WizardForm),"Images.TitleBar.png"));

			// Tweak the title bar image

			System.Drawing.Imaging.BitmapData bitmapData=bitmapTitle.LockBits(new Rectangle(
				0,0,bitmapTitle.Width,bitmapTitle.Height),System.Drawing.Imaging.ImageLockMode.ReadWrite,
				bitmapTitle.PixelFormat);

			System.IntPtr Scan0=bitmapData.Scan0;
			int pos=0;
			// Bytes per pixel, taken from the row stride. A 100-pixel-wide 32-bit image has stride
			// 400, giving 4. Only 3 or 4 bytes per pixel are tinted; other formats are left
			// unchanged.
			int nBitsPerPixel=bitmapData.Stride/bitmapData.Width;
			int width=bitmapTitle.Width;
			int height=bitmapTitle.Height/3;	// We mix with the color only the first 1/3 of the image

			// Copy all the bits
			byte[] Values=new byte[height*bitmapData.Stride];
			// Only the first height rows are copied, tweaked and written back.
			System.Runtime.InteropServices.Marshal.Copy(Scan0,Values,0,height*bitmapData.Stride);

			// Tweak
			if (nBitsPerPixel==3 || nBitsPerPixel==4)				// Minimum 3 for GDI+ - Should be dividable by 3
			{
				// Not gray pixels

				for (int y=0;y<height;y++)
				{
					for (int x=0;x<width;x++)
					{
						Values[pos]=(byte)((Values[pos]+255)/2);		// Blue
						Values[pos+1]=(byte)((Values[pos+1]+255)/2);	// Green
						Values[pos+2]=(byte)((Values[pos+2]+255)/2);	// Red

						pos+=nBitsPerPixel;
					}
				}
			}

			// Copy data back to picture
			System.Runtime.InteropServices.Marshal.Copy(Values,0,Scan0,height*bitmapData.Stride);

			// Must run before the bitmap is used as a background.
			bitmapTitle.UnlockBits(bitmapData);
		}

		/// <summary>
		/// Loads the header image and halves the channels of its first and last rows only,
		/// darkening the top and bottom edges.
		/// </summary>
		protected virtual void CreateBitmapHeader()
		{
			System.Reflection.Assembly ass=typeof(
				WizardForm).Assembly;
			bitmapHeader=new Bitmap(
				ass.GetManifestResourceStream(
				typeof(WizardForm),"Images.HeaderBar.png"));
			System.Drawing.Imaging.BitmapData bitmapData=bitmapHeader.LockBits(new Rectangle(
				0,0,bitmapHeader.Width,bitmapHeader.Height),System.Drawing.Imaging.ImageLockMode.ReadWrite,
				bitmapHeader.PixelFormat);

			System.IntPtr Scan0=bitmapData.Scan0;
			int pos=0;
			int nBitsPerPixel=bitmapData.Stride/bitmapData.Width;
			int width=bitmapHeader.Width;
			int height=bitmapHeader.Height;

			// Copy all the bits
			byte[] Values=new byte[height*bitmapData.Stride];
			System.Runtime.InteropServices.Marshal.Copy(Scan0,Values,0,height*bitmapData.Stride);

			// Tweak
			if (nBitsPerPixel==3 || nBitsPerPixel==4)
			{
				// The step of height-1 visits only two rows: with height 60, y is 0 and then 59.
				for (int y=0;y<height;y+=(height-1))
				{
					// Each row starts at its own stride offset, because the loop skips the rows in
					// between.
					pos=y*bitmapData.Stride;

					for (int x=0;x<width;x++)
					{
						if (nBitsPerPixel==3 || nBitsPerPixel==4)				// Minimum 3 for GDI+ - Should be dividable by 3
						{
							Values[pos]=(byte)(Values[pos]/2);			// Blue
							Values[pos+1]=(byte)(Values[pos+1]/2);		// Green
							Values[pos+2]=(byte)(Values[pos+2]/2);		// Red

							pos+=nBitsPerPixel;
						}
					}
				}
			}


			// Copy data back to picture
			System.Runtime.InteropServices.Marshal.Copy(Values,0,Scan0,height*bitmapData.Stride);

			bitmapHeader.UnlockBits(bitmapData);
		}

		protected virtual void CreateBitmapSide()
		{

		}

		/// <summary>
		/// Loads the same header image and blends every pixel as 2/6 image, 3/6 system Control
		/// colour and 1/6 white. With image 0 and control 240 the result is (0+720+255)/6 = 162.
		/// </summary>
		protected virtual void CreateBitmapNavigation()
		{
			System.Reflection.Assembly ass=typeof(
				WizardForm).Assembly;
			bitmapNavigation=new Bitmap(
				ass.GetManifestResourceStream(
				typeof(WizardForm),"Images.HeaderBar.png"));
			System.Drawing.Imaging.BitmapData bitmapData=bitmapNavigation.LockBits(new Rectangle(
				0,0,bitmapNavigation.Width,bitmapNavigation.Height),System.Drawing.Imaging.ImageLockMode.ReadWrite,
				bitmapNavigation.PixelFormat);

			System.IntPtr Scan0=bitmapData.Scan0;
			int pos=0;
			int nBitsPerPixel=bitmapData.Stride/bitmapData.Width;
			int width=bitmapNavigation.Width;
			int height=bitmapNavigation.Height;

			// Copy all the bits
			byte[] Values=new byte[height*bitmapData.Stride];
			System.Runtime.InteropServices.Marshal.Copy(Scan0,Values,0,height*bitmapData.Stride);

			// Tweak
			if (nBitsPerPixel==3 || nBitsPerPixel==4)
			{
				for (int y=0;y<height;y++)
				{

					for (int x=0;x<width;x++)
					{
						if (nBitsPerPixel==3 || nBitsPerPixel==4)				// Minimum 3 for GDI+ - Should be dividable by 3
						{
							Values[pos]=(byte)((2*Values[pos]+3*SystemColors.Control.B+255)/6);			// Blue
							Values[pos+1]=(byte)((2*Values[pos+1]+3*SystemColors.Control.G+255)/6);		// Green
							Values[pos+2]=(byte)((2*Values[pos+2]+3*SystemColors.Control.R+255)/6);		// Red

							pos+=nBitsPerPixel;
						}
					}
				}
			}


			// Copy data back to picture
			System.Runtime.InteropServices.Marshal.Copy(Values,0,Scan0,height*bitmapData.Stride);

			bitmapNavigation.UnlockBits(bitmapData);
		}

		/// <summary>
		/// Uses bitmapTitle, so CreateBitmapTitle must have run first.
		/// </summary>
		protected virtual void PreparePanelTitle()
		{
			panelTitle.Text=Title;
			this.panelTitle.ColorTitle=ColorTitleText;
			panelTitle.Icon=this.Icon;
			panelTitle.BackgroundImage=bitmapTitle;
		}

		protected virtual void PreparePanelHeader()
		{
			panelHeader.ShowTopBorder=false;
			panelHeader.ShowBottomBorder=false;
			panelHeader.BackgroundImage=bitmapHeader;
		}


		protected virtual void PreparePanelSide()
		{
			panelSide.BackColor=Color.WhiteSmoke;
		}


		protected virtual void PreparePanelNavigation()
		{

		}

		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			base.OnHelpRequested(hevent);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			// Redraw
			this.Refresh();
		}

		/// <summary>
		/// Overriding GetPreviousPage or GetNextPage changes both the navigation target and the
		/// tooltip title shown on the button.
		/// </summary>
		protected virtual void OnPreviousPage()
		{
			CurrentPage=GetPreviousPage();
		}

		protected virtual int GetPreviousPage()
		{
			return CurrentPage-1;
		}

		protected virtual void OnNextPage()
		{
			CurrentPage=GetNextPage();
		}

		protected virtual int GetNextPage()
		{
			return CurrentPage+1;
		}


		/// <summary>
		/// Every page is told about the cancel before the result is set and the form closes. A form
		/// shown modelessly is disposed here as well.
		/// </summary>
		protected virtual void OnCancel()
		{
			// Cancel the wizard
			foreach (WizardPage p in Pages)
			{
				p.OnCancel();
			}

			Canceled=true;
			this.DialogResult=DialogResult.Cancel;

			Close();
			if (!Modal)
				base.Dispose();
		}

		/// <summary>
		/// The &amp;= operator does not short-circuit, so every page's OnFinish runs even after one
		/// returns false. The wizard finishes only if all of them return true.
		/// </summary>
		protected virtual void OnFinishing()
		{
			bool ok=true;

			foreach (WizardPage p in Pages)
			{
				ok&=p.OnFinish();
			}

			if (ok)
				OnFinished();
		}

		protected virtual void OnFinished()
		{
			Finished=true;
			this.DialogResult=DialogResult.OK;

			Close();
			if (!Modal)
				base.Dispose();
		}


		//
		// Events
		//

		private void panelForm_MouseDown(object sender,MouseEventArgs e)
		{
			// A resize starts only when MouseMove has already set a resize cursor near an edge.
			if (
				panelForm.Cursor==Cursors.SizeNWSE ||
				panelForm.Cursor==Cursors.SizeNS ||
				panelForm.Cursor==Cursors.SizeWE)
			{
				ptInitMouse=panelForm.PointToScreen(new Point(e.X,e.Y));
				ptInitLocation=Location;
				InitSize=Size;
			}
		}

		private void panelForm_MouseMove(object sender,MouseEventArgs e)
		{
			// Width in pixels of the grab zone along the right and bottom edges. On a
			// 600-pixel-wide panel, x = 590 gives the left-right resize cursor.
			const int VARIATION=16;

			// With the left button held, the size is InitSize plus the mouse movement since
			// MouseDown. Otherwise only the cursor is updated.
			if (e.Button==MouseButtons.Left)
			{
				Point ptMouse=new Point(e.X,e.Y);
				ptMouse=panelTitle.PointToScreen(ptMouse);

				if (panelForm.Cursor==Cursors.SizeNWSE)
				{
					Size=new Size(InitSize.Width+ptMouse.X-ptInitMouse.X,InitSize.Height+ptMouse.Y-ptInitMouse.Y);
				}
				else if (panelForm.Cursor==Cursors.SizeNS)
				{
					Size=new Size(InitSize.Width,InitSize.Height+ptMouse.Y-ptInitMouse.Y);
				}
				else if (panelForm.Cursor==Cursors.SizeWE)
				{
					Size=new Size(InitSize.Width+ptMouse.X-ptInitMouse.X,InitSize.Height);
				}
			}
			else
			{
				if (e.X>panelForm.Width-VARIATION && e.Y>panelForm.Height-VARIATION)
					panelForm.Cursor=Cursors.SizeNWSE;
				else if (e.X>panelForm.Width-VARIATION)
					panelForm.Cursor=Cursors.SizeWE;
				else if (e.Y>panelForm.Height-VARIATION)
					panelForm.Cursor=Cursors.SizeNS;
				else
					panelForm.Cursor=Cursors.Arrow;
			}
		}

		private void panelForm_MouseLeave(object sender,EventArgs e)
		{
			panelForm.Cursor=Cursors.Arrow;
		}


		private void panelFormTitle_MouseDown(object sender,MouseEventArgs e)
		{
			// Records the start point for dragging the window by its custom title bar.
			ptInitMouse=panelTitle.PointToScreen(new Point(e.X,e.Y));
			ptInitLocation=Location;
		}


		private void panelFormTitle_MouseMove(object sender,MouseEventArgs e)
		{
			if (e.Button==MouseButtons.Left)
			{
				Point ptMouse=new Point(e.X,e.Y);
				ptMouse=panelTitle.PointToScreen(ptMouse);

				// The window moves by the mouse's screen offset since MouseDown.
				Location=new Point(ptInitLocation.X+ptMouse.X-ptInitMouse.X,
					ptInitLocation.Y+ptMouse.Y-ptInitMouse.Y);
			}
		}


		void buttonBack_Click(object sender,EventArgs e)
		{
			// The page can veto going back by returning false from OnBack.
			if (Pages[currentPage].OnBack() && currentPage>0)
				OnPreviousPage();
		}

		private void buttonBack_MouseEnter(object sender,EventArgs e)
		{
			if (buttonBack.Enabled)
			{
				string toolTip=Pages[GetPreviousPage()].Title;
				this.toolTipPrevious.SetToolTip(buttonBack,toolTip);
			}
			else
				toolTipPrevious.RemoveAll();
		}

		private void buttonNext_MouseEnter(object sender,EventArgs e)
		{
			// Next can be enabled as Finish on the last page, so the bound check avoids reading
			// past the end of Pages.
			if (buttonNext.Enabled && GetNextPage()<Pages.Count)
			{
				string toolTip=Pages[GetNextPage()].Title;
				toolTipNext.SetToolTip(buttonNext,toolTip);
			}
			else
				toolTipNext.RemoveAll();
		}

		private void buttonNext_Click(object sender,EventArgs e)
		{
			// When Next stands in for Finish, it finishes instead of asking the page to advance.
			if (Pages[currentPage].AllowFinish && !showFinishButton)
			{
				OnFinishing();
			}
			else if (Pages[currentPage].OnNext() && currentPage<(Pages.Count-1))
				OnNextPage();
		}

		private void buttonFinish_Click(object sender,EventArgs e)
		{
			OnFinishing();
		}

		private void buttonClose_Click(object sender,EventArgs e)
		{
			OnCancel();
		}

		private void buttonCancel_Click(object sender,EventArgs e)
		{
			OnCancel();
		}

		private void buttonHelp_Click(object sender,EventArgs e)
		{
			OnHelpRequested(new HelpEventArgs(Cursor.Position));
		}

		private void buttonRestore_Click(object sender,EventArgs e)
		{
			// Switch size
			SizeState=(WindowSizeState)(((int)SizeState+1)%3);
			Size size=SizeStates[(int)SizeState];
			Location=new Point(
				(Screen.PrimaryScreen.Bounds.Width-size.Width)/2,
				(Screen.PrimaryScreen.Bounds.Height-size.Height)/2);
			Size=size;
		}





		void WizardForm_Activated(object sender,EventArgs e)
		{
			// Activated fires on every focus gain, but only the first one moves from -1 to page 0.
			if (CurrentPage==(-1))
				CurrentPage=0;
		}

		// A window that gets no focus (no window manager) is never activated: open the first page when shown
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			WizardForm_Activated(this,e);
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components!=null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);

			if (disposing)
			{
				// Pages not hosted in panelPage are not child controls, so base disposal does not
				// reach them. They are disposed here explicitly.
				foreach (WizardPage p in Pages)
				{
					p.Dispose();
				}
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Layout, text and positions come from the resource file through ApplyResources. Besides
		/// those, this method wires the button clicks and the Activated event.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources=new System.ComponentModel.ComponentResourceManager(typeof(WizardForm));
			this.panelForm=new System.Windows.Forms.Panel();
			this.panelPage=new System.Windows.Forms.Panel();
			this.panelPageAddon=new System.Windows.Forms.Panel();
			this.panelHeader=new PanelBar();
			this.pictureBoxHeaderLogo=new System.Windows.Forms.PictureBox();
			this.panelSide=new PanelBar();
			this.panelNavigation=new PanelBar();
			this.panelNavigationHelp=new System.Windows.Forms.Panel();
			this.buttonHelp=new System.Windows.Forms.Button();
			this.panelNavigationBackNextCancel=new System.Windows.Forms.Panel();
			this.buttonCancel=new System.Windows.Forms.Button();
			this.buttonBack=new System.Windows.Forms.Button();
			this.buttonNext=new System.Windows.Forms.Button();
			this.panelFinish=new System.Windows.Forms.Panel();
			this.buttonFinish=new System.Windows.Forms.Button();
			this.panelTitle=new PanelBarTitle();
			this.buttonRestore=new System.Windows.Forms.Button();
			this.buttonClose=new System.Windows.Forms.Button();
			this.panelForm.SuspendLayout();
			this.panelHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeaderLogo)).BeginInit();
			this.panelNavigation.SuspendLayout();
			this.panelNavigationHelp.SuspendLayout();
			this.panelNavigationBackNextCancel.SuspendLayout();
			this.panelFinish.SuspendLayout();
			this.panelTitle.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelForm
			// 
			this.panelForm.BackColor=System.Drawing.Color.Transparent;
			this.panelForm.Controls.Add(this.panelPage);
			this.panelForm.Controls.Add(this.panelPageAddon);
			this.panelForm.Controls.Add(this.panelHeader);
			this.panelForm.Controls.Add(this.panelSide);
			this.panelForm.Controls.Add(this.panelNavigation);
			this.panelForm.Controls.Add(this.panelTitle);
			resources.ApplyResources(this.panelForm,"panelForm");
			this.panelForm.Name="panelForm";
			// 
			// panelPage
			// 
			resources.ApplyResources(this.panelPage,"panelPage");
			this.panelPage.Name="panelPage";
			// 
			// panelPageAddon
			// 
			resources.ApplyResources(this.panelPageAddon,"panelPageAddon");
			this.panelPageAddon.Name="panelPageAddon";
			// 
			// panelHeader
			// 
			this.panelHeader.BackColor=System.Drawing.Color.White;
			resources.ApplyResources(this.panelHeader,"panelHeader");
			this.panelHeader.CausesValidation=false;
			this.panelHeader.ColorBorder=System.Drawing.Color.Empty;
			this.panelHeader.ColorTitle=System.Drawing.Color.Empty;
			this.panelHeader.Controls.Add(this.pictureBoxHeaderLogo);
			this.panelHeader.Name="panelHeader";
			this.panelHeader.ShowBottomBorder=false;
			this.panelHeader.ShowTopBorder=false;
			this.panelHeader.Title=null;
			// 
			// pictureBoxHeaderLogo
			// 
			this.pictureBoxHeaderLogo.BackColor=System.Drawing.Color.Transparent;
			resources.ApplyResources(this.pictureBoxHeaderLogo,"pictureBoxHeaderLogo");
			this.pictureBoxHeaderLogo.Name="pictureBoxHeaderLogo";
			this.pictureBoxHeaderLogo.TabStop=false;
			// 
			// panelSide
			// 
			this.panelSide.BackColor=System.Drawing.Color.Black;
			this.panelSide.ColorBorder=System.Drawing.Color.Empty;
			this.panelSide.ColorTitle=System.Drawing.Color.Empty;
			resources.ApplyResources(this.panelSide,"panelSide");
			this.panelSide.Name="panelSide";
			this.panelSide.ShowBottomBorder=false;
			this.panelSide.ShowTopBorder=false;
			this.panelSide.Title=null;
			// 
			// panelNavigation
			// 
			this.panelNavigation.BackColor=System.Drawing.SystemColors.Control;
			this.panelNavigation.BorderStyle=System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelNavigation.ColorBorder=System.Drawing.Color.Empty;
			this.panelNavigation.ColorTitle=System.Drawing.Color.Empty;
			this.panelNavigation.Controls.Add(this.panelNavigationHelp);
			this.panelNavigation.Controls.Add(this.panelNavigationBackNextCancel);
			this.panelNavigation.Controls.Add(this.panelFinish);
			resources.ApplyResources(this.panelNavigation,"panelNavigation");
			this.panelNavigation.Name="panelNavigation";
			this.panelNavigation.ShowBottomBorder=false;
			this.panelNavigation.ShowTopBorder=false;
			this.panelNavigation.Title=null;
			// 
			// panelNavigationHelp
			// 
			this.panelNavigationHelp.Controls.Add(this.buttonHelp);
			resources.ApplyResources(this.panelNavigationHelp,"panelNavigationHelp");
			this.panelNavigationHelp.Name="panelNavigationHelp";
			// 
			// buttonHelp
			// 
			this.buttonHelp.BackColor=System.Drawing.Color.Transparent;
			resources.ApplyResources(this.buttonHelp,"buttonHelp");
			this.buttonHelp.Name="buttonHelp";
			this.buttonHelp.UseVisualStyleBackColor=false;
			this.buttonHelp.Click+=new System.EventHandler(this.buttonHelp_Click);
			// 
			// panelNavigationBackNextCancel
			// 
			this.panelNavigationBackNextCancel.Controls.Add(this.buttonCancel);
			this.panelNavigationBackNextCancel.Controls.Add(this.buttonBack);
			this.panelNavigationBackNextCancel.Controls.Add(this.buttonNext);
			resources.ApplyResources(this.panelNavigationBackNextCancel,"panelNavigationBackNextCancel");
			this.panelNavigationBackNextCancel.Name="panelNavigationBackNextCancel";
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel,"buttonCancel");
			this.buttonCancel.BackColor=System.Drawing.Color.Transparent;
			this.buttonCancel.Name="buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor=false;
			this.buttonCancel.Click+=new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonBack
			// 
			resources.ApplyResources(this.buttonBack,"buttonBack");
			this.buttonBack.BackColor=System.Drawing.Color.Transparent;
			this.buttonBack.Name="buttonBack";
			this.buttonBack.UseVisualStyleBackColor=false;
			this.buttonBack.Click+=new System.EventHandler(this.buttonBack_Click);
			// 
			// buttonNext
			// 
			resources.ApplyResources(this.buttonNext,"buttonNext");
			this.buttonNext.BackColor=System.Drawing.Color.Transparent;
			this.buttonNext.Name="buttonNext";
			this.buttonNext.UseVisualStyleBackColor=false;
			this.buttonNext.Click+=new System.EventHandler(this.buttonNext_Click);
			// 
			// panelFinish
			// 
			this.panelFinish.Controls.Add(this.buttonFinish);
			resources.ApplyResources(this.panelFinish,"panelFinish");
			this.panelFinish.Name="panelFinish";
			// 
			// buttonFinish
			// 
			resources.ApplyResources(this.buttonFinish,"buttonFinish");
			this.buttonFinish.BackColor=System.Drawing.Color.Transparent;
			this.buttonFinish.Name="buttonFinish";
			this.buttonFinish.UseVisualStyleBackColor=false;
			this.buttonFinish.Click+=new System.EventHandler(this.buttonFinish_Click);
			// 
			// panelTitle
			// 
			this.panelTitle.BackColor=System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.panelTitle,"panelTitle");
			this.panelTitle.ColorTitle=System.Drawing.Color.Empty;
			this.panelTitle.Controls.Add(this.buttonRestore);
			this.panelTitle.Controls.Add(this.buttonClose);
			this.panelTitle.Icon=null;
			this.panelTitle.IconLocation=new System.Drawing.Point(4, 4);
			this.panelTitle.IconSize=new System.Drawing.Size(20, 20);
			this.panelTitle.Name="panelTitle";
			// 
			// buttonRestore
			// 
			resources.ApplyResources(this.buttonRestore,"buttonRestore");
			this.buttonRestore.BackColor=System.Drawing.Color.Transparent;
			this.buttonRestore.FlatAppearance.BorderSize=0;
			this.buttonRestore.Name="buttonRestore";
			this.buttonRestore.UseVisualStyleBackColor=false;
			this.buttonRestore.Click+=new System.EventHandler(this.buttonRestore_Click);
			// 
			// buttonClose
			// 
			resources.ApplyResources(this.buttonClose,"buttonClose");
			this.buttonClose.BackColor=System.Drawing.Color.Transparent;
			this.buttonClose.FlatAppearance.BorderSize=0;
			this.buttonClose.Name="buttonClose";
			this.buttonClose.UseVisualStyleBackColor=false;
			this.buttonClose.Click+=new System.EventHandler(this.buttonClose_Click);
			// 
			// $this
			// 
			resources.ApplyResources(this,"$this");
			this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor=System.Drawing.SystemColors.Control;
			this.Controls.Add(this.panelForm);
			this.DoubleBuffered=true;
			this.FormBorderStyle=System.Windows.Forms.FormBorderStyle.None;
			this.Name="WizardForm";
			this.ShowInTaskbar=false;
			this.Activated+=new System.EventHandler(this.WizardForm_Activated);
			this.panelForm.ResumeLayout(false);
			this.panelHeader.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeaderLogo)).EndInit();
			this.panelNavigation.ResumeLayout(false);
			this.panelNavigationHelp.ResumeLayout(false);
			this.panelNavigationBackNextCancel.ResumeLayout(false);
			this.panelFinish.ResumeLayout(false);
			this.panelTitle.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The values index SizeStates, and the restore button cycles them modulo 3, so their order
		/// and count matter.
		/// </summary>
		private enum WindowSizeState : int
		{
			Normal,
			Big,
			Maximised,
		}

		/// <summary>
		/// Gives direct access to the Next button.
		/// </summary>
		public Button ButtonNext
		{
			get { return buttonNext; }
			set { buttonNext=value; }
		}
	}
}
