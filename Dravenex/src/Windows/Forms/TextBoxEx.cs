/*
 * Extends RichTextBox into a single-line editor that, once InputMask is set, paints itself and
 * accepts only characters matching each placeholder: '#' digits, '@' letters, '!' punctuation and
 * '*' anything, with other mask characters shown as fixed literals and '\' escaping the next one.
 * CreateSubStrings rebuilds the layout, a list of placeholder and literal runs with measured
 * character regions, whenever the mask, text or font changes. Mouse, key and caret code map
 * between text positions and pixels through GetCharFromPoint and GetInfoFromPos. Painting goes to
 * an off-screen bitmap, including a caret that a 500 ms timer blinks, and is then copied to the
 * screen.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using System.Collections;

namespace Dravenex.Windows.Forms
{
	/// <summary>
	/// A Single line editing control that can replace the TextBox.
	/// It allows in place input mask editing.
	/// </summary>
	public class TextBoxEx : RichTextBox
	{
		#region Private variables
		/// <summary>
		/// Null or empty switches off all mask handling in the key, mouse, focus and message
		/// overrides below.
		/// </summary>
		private string inputMask;
		private bool showUnderlineMask;
		/// <summary>
		/// Keeps the value last given to ShowUnderlineMask, because losing focus clears
		/// showUnderlineMask and gaining focus restores it from here.
		/// </summary>
		private bool initShowUnderlineMask;
		private bool showCaretMask;

		private Timer Timer;
		/// <summary>
		/// Whether PaintControl draws the caret; the timer flips it, WndProc clears it while a key
		/// is down and sets it again on key-up.
		/// </summary>
		private bool IsCaretVisible;
		/// <summary>
		/// Maps each placeholder, as a one-character string, to the colour of its underline and of
		/// the caret standing on it.
		/// </summary>
		private Hashtable FormatColors;
		/// <summary>
		/// Horizontal scroll in pixels, zero or negative, recomputed on every paint; mouse handlers
		/// subtract it to turn client coordinates into layout coordinates.
		/// </summary>
		private int XOffset;
		/// <summary>
		/// Text position where the left button went down, used as the anchor for drag selection; -1
		/// until the first click.
		/// </summary>
		private int CharMouseDown;
		private Color TextColor;
		private SubStringCollection SubStrings;
		/// <summary>
		/// Drawing surface of the off-screen bitmap GraphicsImage; the Graphics property replaces
		/// both together when the control size changes.
		/// </summary>
		private Graphics graphics;
		private Image GraphicsImage;
		/// <summary>
		/// True when there is no mask or the mask has at least one placeholder; the timer blinks
		/// the caret only while this is true.
		/// </summary>
		private bool CanInputValue;
		/// <summary>
		/// True during base.OnTextChanged, so any paint raised there is skipped until the caret and
		/// layout have been restored.
		/// </summary>
		private bool TextChanging;
		private bool hideAlwaysSelection;
        #endregion

        #region Constructor
        public TextBoxEx()
        {
            this.XOffset = 0;
            this.TextChanging = false;

            this.SubStrings = new SubStringCollection();
            this.IsCaretVisible = false;

            this.AutoSize = true;
            this.Multiline = false;

            this.FormatColors = new Hashtable();
            // Placeholder colours: '*' black, '#' red, '@' blue, '!' yellow.
            this.FormatColors["*"] = Color.Black;
            this.FormatColors["#"] = Color.Red;
            this.FormatColors["@"] = Color.Blue;
            this.FormatColors["!"] = Color.Yellow;

            // Starts disabled; OnGotFocus enables it only when a mask is set.
            this.Timer = new Timer();
            this.Timer.Interval = 500;
            this.Timer.Tick += new EventHandler(Timer_Tick);
            this.Timer.Enabled = false;
            // Going through the property also stores the starting underline setting in
            // initShowUnderlineMask.
            this.ShowCaretMask = true;
            this.ShowUnderlineMask = true;
            this.CharMouseDown = -1;

            // With no mask and empty text this creates no runs but sets CanInputValue to true.
            this.CreateSubStrings();
        }
        #endregion

        #region Private properties
        private Graphics Graphics
        {
            // Keeps one bitmap the size of the control, disposing and recreating it only when
            // Width or Height differ and both are positive. At zero size the previous surface is
            // returned, or null if none was made yet, which is why PaintControl tests for null.
            get
            {
                // Create a memory Image each time Width or Height are modified
                if (GraphicsImage == null || GraphicsImage.Width != Width || GraphicsImage.Height != Height)
                {
                    if (Width > 0 && Height > 0)
                    {
                        if (graphics != null)
                            graphics.Dispose();
                        if (GraphicsImage != null)
                            GraphicsImage.Dispose();
                        GraphicsImage = new Bitmap(Width, Height);
                        graphics = Graphics.FromImage(GraphicsImage);
                    }
                }

                return graphics;
            }
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Input mask
        /// </summary>
        public string InputMask
        {
            get
            {
                return inputMask;
            }
            set
            {
                // Each assignment, even of the same value, turns on owner painting for a non-empty
                // mask and rebuilds the runs from the new mask and the current Text.
                inputMask = value;
                this.UpdateStyle();
                this.CreateSubStrings();
            }
        }

        /// <summary>
        /// Underline mask values or not
        /// </summary>
        public bool ShowUnderlineMask
        {
            get
            {
                return showUnderlineMask;
            }
            set
            {
                showUnderlineMask = value;
                initShowUnderlineMask = showUnderlineMask;
            }
        }

        /// <summary>
        /// Change caret size with mask or not
        /// </summary>
        public bool ShowCaretMask
        {
            get
            {
                return showCaretMask;
            }
            set
            {
                showCaretMask = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that always hides the selection
        /// </summary>
        public bool HideAlwaysSelection
        {
            get
            {
                return hideAlwaysSelection;
            }
            set
            {
                hideAlwaysSelection = value;
            }
        }
        #endregion

        #region Event handlers
        private void UpdateStyle()
        {
            if (InputMask != null && InputMask != string.Empty)
            {
                // With these styles set, OnPaint draws the control and WndProc hides the native
                // caret on every message.
                SetStyle(ControlStyles.UserPaint | ControlStyles.UserMouse | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            }
        }
        #endregion

        #region Protected virtual event handlers

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Draws everything through PaintControl after the base paint event.
            PaintControl(e.Graphics);
        }
		
		/// <summary>
		/// Handle text changes, keeping the caret position
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
		{
			// The caret position is read before the base event so it can be put back afterwards.
			int pos = SelectionStart;
	
			TextChanging = true;		
			base.OnTextChanged(e);
			TextChanging = false;
			
			// Any selection is dropped after a text change.
			SelectionStart = pos;
			SelectionLength = 0;
			
			// Rebuilds the runs so the masked display shows the new characters; OnKeyPress relies
			// on this after it assigns Text.
			CreateSubStrings();

		}

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (InputMask != null && InputMask != string.Empty)
            {
                if (e.Button == MouseButtons.Left)
                {
                    Point position = new Point(e.X, e.Y);
                    // GetCharFromPoint works in layout coordinates, so the scroll offset is
                    // removed: with XOffset -200 a click at x = 30 becomes 230.
                    position.X -= XOffset;
                    // The clicked position becomes both the caret and the anchor for a following
                    // drag.
                    this.CharMouseDown = this.SelectionStart = this.GetCharFromPoint(position);
                    this.SelectionLength = 0;
                    this.Invalidate();
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (InputMask != null && InputMask != string.Empty)
            {
                if (e.Button == MouseButtons.Left)
                {
                    Point position = new Point(e.X, e.Y);
                    position.X -= XOffset;
                    int pos = this.GetCharFromPoint(position);
                    // The selection starts at the smaller of anchor and current position and spans
                    // their distance; Max clamps the start at 0 when the anchor is still -1.
                    this.SelectionStart = Math.Max(0, Math.Min(pos, this.CharMouseDown));
                    this.SelectionLength = Math.Abs(pos - this.CharMouseDown);
                }
            }
        }


        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // Character widths depend on the font, so every region is measured again.
            this.CreateSubStrings();
        }
		
		/// <summary>
		/// Handle Input focus arrival
		/// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
			
            if (InputMask != null && InputMask != string.Empty)
            {
                // Starts blinking, shows the caret at once and restores the underline setting the
                // caller chose.
                this.Timer.Enabled = true;
                this.IsCaretVisible = true;
                showUnderlineMask = initShowUnderlineMask;
                this.Invalidate();
            }
        }
		
		/// <summary>
		/// Handle Input focus departure
		/// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
			
            if (InputMask != null && InputMask != string.Empty)
            {
                // While unfocused: no blinking, no caret, no underlines and no selection.
                this.Timer.Enabled = false;
                this.IsCaretVisible = false;
                showUnderlineMask = false;
                this.SelectionLength = 0;
                this.Invalidate();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Shows the caret after a key press; with a mask, WndProc sets it back to false for
            // WM_KEYDOWN once this has run.
            this.IsCaretVisible = true;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
			if (InputMask != null && InputMask != string.Empty)
            {
                int pos = this.SelectionStart;
                SubString CurSubString = null;
                int nRegion = -1;
                int xPos = 0;

                // Finds the run and the character index within it under the caret, so posKey
                // becomes the index in InputMask of the placeholder being typed over.
                this.GetInfoFromPos(pos, ref CurSubString, ref nRegion, ref xPos);

                // E.g. mask "##-##", caret at text position 3: the second placeholder run starts
                // at mask index 3 and nRegion is 1, so posKey is 4, a '#'.
                int posKey = CurSubString.BeginInputMask + nRegion;

                // A position beyond the end of the mask rejects the key.
                if (posKey < InputMask.Length)
                {
                    // Setting Handled stops the native control from inserting the character.
                    // Control characters such as backspace fail the digit, letter and punctuation
                    // tests, so '#', '@' and '!' slots reject them too; '*' accepts any key.
                    switch (InputMask[posKey])
                    {
                        case '#':
                            e.Handled = !Char.IsDigit(e.KeyChar);
                            break;
                        case '@':
                            e.Handled = !Char.IsLetter(e.KeyChar);
                            break;
                        case '!':
                            e.Handled = !Char.IsPunctuation(e.KeyChar);
                            break;
                        case '*':
                            break;
                    }
                }
                else
                {
                    e.Handled = true;
                }
                base.OnKeyPress(e);

				// Overwrite mode: the character under the caret is removed before the native
				// control inserts the typed one, so the length stays the same except at the end.
				// Assigning Text runs OnTextChanged, which rebuilds the runs, and the caret is
				// then put back for the insertion.
				if (!e.Handled)
                {
                    if (this.SelectionStart < Text.Length)
                    {
                        int save = SelectionStart;
						Text = Text.Remove(SelectionStart, 1);
						SelectionStart = save;
                    }
                    this.Invalidate();
                }
            }
            else
            {
                base.OnKeyPress(e);
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Returning false for these four keys with a mask routes them to ProcessDialogKey,
            // which moves through text positions itself.
            if (InputMask != null && InputMask != string.Empty)
            {
                if (keyData == Keys.Left ||
                    keyData == Keys.Right ||
                    keyData == Keys.Home ||
                    keyData == Keys.End)
                    return false;
            }

            return base.IsInputKey(keyData);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (InputMask != null && InputMask != string.Empty)
            {
                if (keyData == Keys.Left)
                {
                    // Left with no selection steps back one position, stopping at 0; with a
                    // selection it only collapses it at its start.
                    if (SelectionLength == 0)
                    {
                        if (SelectionStart > 0)
                            SelectionStart--;
                    }
                    else
                    {
                        SelectionLength = 0;
                    }

                    this.IsCaretVisible = true;
                    this.Invalidate();
                    return true;
                }
                else if (keyData == Keys.Right)
                {
                    // Right with no selection advances up to Text.Length; with a selection it
                    // collapses it at its end.
                    if (SelectionLength == 0)
                    {
                        if (SelectionStart < this.Text.Length)
                            this.SelectionStart++;
                    }
                    else
                    {
                        SelectionStart = SelectionStart + SelectionLength;
                        SelectionLength = 0;
                    }

                    this.IsCaretVisible = true;
                    this.Invalidate();
                    return true;
                }
                else if (keyData == Keys.Home)
                {
                    // Home and End jump to 0 and Text.Length; GetCaretInfo later pulls a position
                    // past the last placeholder back onto it.
                    SelectionStart = 0;
                    return true;
                }
                else if (keyData == Keys.End)
                {
                    SelectionStart = Text.Length;
                    return true;
                }
            }

            // Other keys, and every key when there is no mask, go to the base handling.
            return base.ProcessDialogKey(keyData);
        }


        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            // Undoes every selection change, keeping the caret at the start with nothing selected.
            if (this.hideAlwaysSelection)
            {
                this.SelectionStart = 0;
                this.SelectionLength = 0;
            }
        }

        #endregion

        #region OverRide Window Proc
        protected override void WndProc(ref Message m)
        {
            // The control paints its own caret when owner-drawing or when hideAlwaysSelection is
            // set, so the native caret is hidden before each message is handled.
            if (this.GetStyle(ControlStyles.UserPaint) || this.hideAlwaysSelection)
            {
                win32.HideCaret(this.Handle);
            }

            if (InputMask != null && InputMask != string.Empty)
            {
                switch (m.Msg)
                {
                    case win32.WM_LBUTTONDBLCLK:
                        base.WndProc(ref m);
                        this.SelectionStart = 0;
                        // Selects the whole text, replacing whatever selection the native
                        // double-click made.
                        this.SelectionLength = this.Text.Length;
                        this.Invalidate();
                        break;

                    case win32.WM_KEYDOWN:
                        base.WndProc(ref m);
                        // Set after base.WndProc, which raises OnKeyDown and sets the flag true,
                        // so the caret stays hidden until key-up.
                        this.IsCaretVisible = false;
                        break;

                    case win32.WM_KEYUP:
                        base.WndProc(ref m);
                        // Key-up shows the caret again and repaints it at its new position.
                        this.IsCaretVisible = true;
                        this.Invalidate();
                        break;

                    default:
                        base.WndProc(ref m);
                        break;
                }
            }
            else
            {
                base.WndProc(ref m);
            }
        }
        #endregion

        #region Helper functions
        /// <summary>
        /// Function GetCharFromPoint() Return int value. 
        /// </summary>
        private int GetCharFromPoint(Point Point)
        {
            // Counts the placeholder characters to the left of the point. For each Value run it
            // walks the regions and stops at the first character whose right edge lies past the
            // point, counting that character only when the point is beyond its middle. Later runs
            // then add nothing, because their first character already lies past the point. E.g.
            // regions 0–8 and 8–16 with x = 10: the first adds 1, and the second has its middle at
            // 12, so the result is 1.
            int n = 0;

            foreach (SubString sub in this.SubStrings)
            {
                if (sub.Type == SubString.enumType.Value)
                {
                    foreach (Region region in sub.Regions)
                    {
                        int left = sub.Location.X + (int)region.GetBounds(Graphics).Left;
                        int right = sub.Location.X + (int)region.GetBounds(Graphics).Right;
                        if ((Point.X < left) || (Point.X < right))
                        {
                            if (Point.X <= (left + right) / 2)
                                break;

                            n++;
                            break;
                        }

                        n++;
                    }
                }
            }

            return n;
        }

        /// <summary>
        /// Helper function create sub strings to display and update regions
        /// </summary>
        private void CreateSubStrings()
        {
            // Cuts the mask into maximal runs that are either all placeholders or all literals.
            // Each placeholder run takes the next unused Text characters in order. E.g. "##-##"
            // with Text "12" gives a Value run "12", a Mask run "-" and a Value run with empty
            // text but two slots.
            string CharsMask = "*#@!";
            int i = 0;
            int posVal = 0;
            int xPos = 0;
            int BeginInputMask = -1;
            int EndInputMask = -1;

            CanInputValue = false;
            this.SubStrings.Clear();

            if (InputMask != null && InputMask != string.Empty)
            {
                while (i < InputMask.Length)
                {
                    bool IsMask;
                    string strTmpMask = string.Empty;
                    string strTmpValue = string.Empty;
                    SubString CurSubString;

                    IsMask = (CharsMask.IndexOf(InputMask[i]) != -1);
                    int lgVal = 0;
                    BeginInputMask = i;
                    while (i < InputMask.Length && IsMask == (CharsMask.IndexOf(InputMask[i]) != -1))
                    {
                        if (IsMask)
                        {
                            // When Text runs out the displayed value gets nothing, but an 'X' is
                            // measured instead, so empty slots still have a width for their
                            // underline and the caret.
                            if (posVal < this.Text.Length)
                            {
                                strTmpMask += this.Text[posVal];
                                strTmpValue += this.Text[posVal];
                                posVal++;
                            }
                            else
                            {
                                strTmpValue += 'X';
                            }

                            lgVal++;
                        }
                        else //!IsMask
                        {
                            // The backslash is dropped and the next mask character is copied as a
                            // literal, even if it is a placeholder, because the run test is not
                            // applied to it; a trailing backslash adds nothing.
                            if (InputMask[i] == '\\')
                            {
                                if (++i < InputMask.Length)
                                    strTmpMask += InputMask[i];
                            }
                            else
                            {
                                strTmpMask += InputMask[i];
                            }
                        }

                        i++;
                    }

                    // Inclusive; for an escape it covers both the backslash and the escaped
                    // character.
                    EndInputMask = i - 1;

                    CurSubString = new SubString();
                    CurSubString.Value = strTmpMask;

                    string stringToMeassure = string.Empty;

                    // Placeholder runs are measured over typed text plus 'X' fillers; literal runs
                    // are measured over their own text.
                    if (IsMask)
                    {
                        CanInputValue = true;
                        stringToMeassure = strTmpValue;
                        CurSubString.Length = lgVal;
                        CurSubString.Type = SubString.enumType.Value;
                    }
                    else
                    {
                        stringToMeassure = strTmpMask;
                        CurSubString.Length = strTmpMask.Length;
                        CurSubString.Type = SubString.enumType.Mask;
                    }

                    CurSubString.BeginInputMask = BeginInputMask;
                    CurSubString.EndInputMask = EndInputMask;
                    CurSubString.VisibleValue = true;
                    CurSubString.Location = new Point(xPos, 0);

                    StringFormat StringFormat = new StringFormat();
                    StringFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                    StringFormat.Trimming = StringTrimming.None;
                    // One region per measured character, indexed by position within the run in
                    // GetInfoFromPos, GetCaretInfo and PaintMaskedText.
                    CurSubString.Regions = new Region[stringToMeassure.Length];

                    int current = 0;
                    int currentCharacter = 0;

                    while (current < stringToMeassure.Length)
                    {
                        // process by block of 30 characters
                        int ThirtyCharacters = 0;

                        // Blocks of at most 30 keep each measuring call under GDI+'s limit of 32
                        // measurable character ranges.
                        if (stringToMeassure.Length - current > 30)
                        {
                            ThirtyCharacters = 30;
                        }
                        else
                        {
                            ThirtyCharacters = stringToMeassure.Length - current;
                        }

                        CharacterRange[] CharacterRanges = new CharacterRange[ThirtyCharacters];
                        for (int j = 0; j < ThirtyCharacters; j++)
                        {
                            // Each range is one character at its absolute index, so the regions
                            // come back in string order and currentCharacter fills Regions in
                            // sequence: 45 characters take ranges 0–29 in the first call and 30–44
                            // in the second.
                            CharacterRanges[j] = new CharacterRange(current, 1);
                            current++;
                        }

                        StringFormat.SetMeasurableCharacterRanges(CharacterRanges);

                        if (stringToMeassure != string.Empty)
                        {
                            Rectangle Rectangle = ClientRectangle;
                            // Widened so that runs longer than the control are still laid out on
                            // one line and every character gets bounds.
                            Rectangle.Width += 1000;

                            // The appended 'X' gets no region of its own, since only the ranges
                            // set above are returned.
                            foreach (Region CurRegion in this.Graphics.MeasureCharacterRanges(stringToMeassure + "X", this.Font, Rectangle, StringFormat))
                            {
                                CurSubString.Regions[currentCharacter] = CurRegion;
                                currentCharacter++;
                            }
                        }
                    }

                    // The next run starts at this run's right edge: if the last character here
                    // ends at 17 px, the following run's Location.X is 17 plus this run's own
                    // Location.X.
                    xPos += (int)CurSubString.Regions[CurSubString.Regions.GetLength(0) - 1].GetBounds(Graphics).Right;

                    SubStrings.Add(CurSubString);
                }
            }
            else
            {
                // Without a mask every key is allowed and the whole Text becomes a single Value
                // run at x = 0; empty Text creates no run.
                CanInputValue = true;
                if (this.Text != null && this.Text != string.Empty)
                {
                    SubString CurSubString = new SubString();
                    CurSubString.Value = this.Text;
                    CurSubString.Length = this.Text.Length;
                    CurSubString.Type = SubString.enumType.Value;
                    CurSubString.VisibleValue = true;
                    CurSubString.Location = new Point(0, 0);

                    StringFormat StringFormat = new StringFormat();
                    StringFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                    StringFormat.Trimming = StringTrimming.None;
                    CurSubString.Regions = new Region[CurSubString.Value.Length];

                    int current = 0;
                    int currentCharacter = 0;
                    while (current < CurSubString.Value.Length)
                    {
                        // process by block of 30 characters
                        int ThirtyCharacters = 0;
                        if (CurSubString.Value.Length - current > 30)
                        {
                            ThirtyCharacters = 30;
                        }
                        else
                        {
                            ThirtyCharacters = CurSubString.Value.Length - current;
                        }

                        CharacterRange[] CharacterRanges = new CharacterRange[ThirtyCharacters];
                        for (int j = 0; j < ThirtyCharacters; j++)
                        {
                            CharacterRanges[j] = new CharacterRange(current, 1);
                            current++;
                        }

                        StringFormat.SetMeasurableCharacterRanges(CharacterRanges);

                        if (CurSubString.Value != string.Empty)
                        {
                            Rectangle Rectangle = this.ClientRectangle;
                            // Widened by 10000 pixels here, so longer unmasked text is still
                            // measured on one line.
                            Rectangle.Width += 10000;
                            foreach (Region CurRegion in this.Graphics.MeasureCharacterRanges(CurSubString.Value + "X", this.Font, Rectangle, StringFormat))
                            {
                                CurSubString.Regions[currentCharacter] = CurRegion;
                                currentCharacter++;
                            }
                        }
                    }

                    SubStrings.Add(CurSubString);
                }
            }
        }

        /// <summary>
        /// Function GetInfoFromPos() return info from a pos.
        /// </summary>
        private void GetInfoFromPos(int Pos, ref SubString SubString, ref int nRegion, ref int XPos)
        {
            // Adds up the lengths of Value runs until the total passes Pos, so literal runs never
            // hold a text position. That run gives the index within it and the left pixel edge of
            // the character. E.g. mask "##-##", Pos 3: totals 2 then 4, giving the second
            // placeholder run and index 3 − (4 − 2) = 1.
            int Len = 0;

            foreach (SubString sub in this.SubStrings)
            {
                if (sub.Type == SubString.enumType.Value)
                {
                    Len += sub.Length;

                    if (Len > Pos)
                    {
                        SubString = sub;
                        nRegion = Pos - (Len - SubString.Length);
                        XPos = SubString.Location.X + (int)SubString.Regions[nRegion].GetBounds(Graphics).Left;
                        break;
                    }
                }
            }

            // Pos at or past the last placeholder lands on the right edge of the last run, of
            // whichever type; with no runs the results are null, -1 and x = 1.
            if (Len <= Pos)
            {
                if (SubStrings.Count > 0)
                {
                    SubString = SubStrings[SubStrings.Count - 1];
                    nRegion = SubString.Regions.GetLength(0) - 1;
                    XPos = SubString.Location.X + (int)SubString.Regions[nRegion].GetBounds(Graphics).Right;
                }
                else
                {
                    SubString = null;
                    nRegion = -1;
                    XPos = 1;
                }
            }
        }

        /// <summary>
        /// Function GetPointFromPos() get point from pos.
        /// </summary>
        private Point GetPointFromPos(int Pos)
        {
            SubString SubString = null;
            int nRegion = -1;
            int XPos = 0;
            this.GetInfoFromPos(Pos, ref SubString, ref nRegion, ref XPos);
            // Layout-space point for a text position, with y fixed at 0.
            return new Point(XPos, 0);
        }

        /// <summary>
        /// Function GetCaretInfo() get info caret.
        /// </summary>
        private void GetCaretInfo(ref int XPos, ref int Width, ref Color Color)
        {
            if (InputMask != null && InputMask != string.Empty)
            {
                // With a mask the caret stays on the last placeholder rather than after it: the
                // placeholder count is summed and SelectionStart is clamped to count − 1, which
                // moves the real selection and not just the painted caret.
                int Len = 0;
                foreach (SubString sub in this.SubStrings)
                {
                    if (sub.Type == Dravenex.Windows.Forms.SubString.enumType.Value)
                    {
                        Len += sub.Length;
                    }
                }

                if (this.SelectionStart >= Len && Len > 0)
                {
                    this.SelectionStart = Len - 1;
                }

            }

            SubString SubString = null;
            int nRegion = -1;
            this.GetInfoFromPos(SelectionStart, ref SubString, ref nRegion, ref XPos);

            if (SubString != null && SubString.Type == SubString.enumType.Value)
            {
                // With a mask the caret covers the whole character cell, in the colour of its
                // placeholder found at the same mask index OnKeyPress uses; otherwise it is a
                // 1-pixel black bar.
                if (this.showCaretMask && InputMask != null && InputMask != string.Empty)
                {
                    Width = (int)SubString.Regions[nRegion].GetBounds(Graphics).Width;
                    Color = (Color)this.FormatColors[InputMask[SubString.BeginInputMask + nRegion].ToString()];
                }
                else
                {
                    Width = 1;
                    Color = Color.Black;
                }
            }
            else
            {
                Width = 1;
                Color = Color.Black;
            }
        }

        private int GetAvgCharWidth()
        {
            // Width of 'X' in the current font, truncated to whole pixels.
            return (int)this.Graphics.MeasureString("X", this.Font).Width;
        }

        private int GetCharWidth(char Character)
        {
            // Width of one character in whole pixels, minus one.
            return (int)this.Graphics.MeasureString(Character.ToString(), this.Font).Width - 1;
        }

        /// <summary>
        /// Function PaintControl() for the paint operations.
        /// </summary>
        private void PaintControl(Graphics ControlGraphics)
        {
			// Skipped while base.OnTextChanged is running.
			if (!TextChanging)
			{
	            int XPos = -1;
	            int Width = -1;
	            Color Color = Color.Empty;

	            this.GetCaretInfo(ref XPos, ref Width, ref Color);

	            // Scrolls by whole client widths so the caret lands in the visible area: width 100
	            // and caret at x = 250 give XOffset −200, so the caret is drawn at 50.
	            this.XOffset = -(XPos / this.ClientRectangle.Width) * this.ClientRectangle.Width;

	            if (Graphics != null)
	            {
	                // Everything is drawn to the off-screen bitmap and copied to the screen in one
	                // DrawImage at the end.
	                this.TextColor = this.ForeColor;

	                // Gets background color
	                using (SolidBrush BackBrush = new SolidBrush(this.BackColor))
	                    this.Graphics.FillRectangle(BackBrush, ClientRectangle);

	                //draw the selection
	                if (this.ReadOnly == false && this.SelectionLength > 0)
	                { 

	                    // A selection highlight is drawn only when there is no mask, between the
	                    // pixel positions of its two ends.
	                    if (InputMask == null || InputMask == string.Empty)
	                    {
	                        Point p1 = this.GetPointFromPos(this.SelectionStart);
	                        Point p2 = this.GetPointFromPos(this.SelectionStart + this.SelectionLength);

	                        Rectangle rect = new Rectangle(p1.X, 1, p2.X - p1.X, this.ClientRectangle.Height - 2);
	                        this.Graphics.FillRectangle(Brushes.CornflowerBlue, rect);			
	                    }
	                }

	                if (InputMask != null && InputMask != string.Empty)
	                {
	                    this.PaintMaskedText(this.XOffset);
	                }
	                else
	                {
	                    using (SolidBrush TextBrush = new SolidBrush(this.TextColor))
	                        this.Graphics.DrawString(this.Text, Font, TextBrush, new Point(this.XOffset, 1));
	                }
	                // draw the caret
	                if (this.ReadOnly == false && this.IsCaretVisible)
	                {
	                    // The caret is shifted by the same scroll offset as the text.
	                    using (SolidBrush CaretBrush = new SolidBrush(Color))
	                        this.Graphics.FillRectangle(CaretBrush, XPos + XOffset, 1, Width, ClientRectangle.Height - 3);
	                }

	                // Displays content in the TextBoxEx object
	                ControlGraphics.DrawImage(GraphicsImage, new Point(0, 0));

	            }
			}
        }

        /// <summary>
        /// Helper function
        /// </summary>
        private void PaintMaskedText(int XOffset)
        {
            // Text is drawn 1 pixel from the top and underlines go on the last client row, with
            // 1-pixel ticks rising at both ends of each cell.
            int YPos = 1;
            int YPosLines = ClientRectangle.Bottom - 1;

            foreach (SubString CurSubString in SubStrings)
            {
                if (CurSubString.Type == SubString.enumType.Value)
                {
                    if (this.showUnderlineMask)
                    {
                        // Steps through the mask alongside the regions, so each slot is underlined
                        // in the colour of its own placeholder.
                        int BeginSubstring = CurSubString.BeginInputMask;

                        foreach (Region CurRegion in CurSubString.Regions)
                        {
                            int XPosLinesLeft = XOffset + (int)CurRegion.GetBounds(Graphics).Left + CurSubString.Location.X;
                            int XPosLinesRight = XOffset + (int)CurRegion.GetBounds(Graphics).Right + CurSubString.Location.X;

                            //Painting border of the rectangle
                            using (Pen LinePen = new Pen((Color)this.FormatColors[this.InputMask[BeginSubstring].ToString()], 1))
                            {
                                this.Graphics.DrawLine(LinePen, new Point(XPosLinesLeft, YPosLines), new Point(XPosLinesRight, YPosLines));
                                this.Graphics.DrawLine(LinePen, new Point(XPosLinesLeft, YPosLines), new Point(XPosLinesLeft, YPosLines - 1));
                                this.Graphics.DrawLine(LinePen, new Point(XPosLinesRight, YPosLines), new Point(XPosLinesRight, YPosLines - 1));
                            }
                            BeginSubstring++;
                        }
                    }

                    // The value holds only typed characters, so empty slots show just their
                    // underline.
                    using (SolidBrush TextBrush = new SolidBrush(this.TextColor))
                        this.Graphics.DrawString(CurSubString.Value, Font, TextBrush, (XOffset + CurSubString.Location.X), YPos);
                }
                else
                {
                    Font MyFont = new Font(Font.FontFamily, Font.Size, FontStyle.Bold);
                    // Literal runs are drawn bold in a colour halfway between ForeColor and
                    // BackColor: black on white gives (127, 127, 127).
                    Color MyColor = Color.FromArgb((ForeColor.R + this.BackColor.R) / 2, (ForeColor.G + this.BackColor.G) / 2, (ForeColor.B + this.BackColor.B) / 2);
                    using (SolidBrush MyBrush = new SolidBrush(MyColor))
                        this.Graphics.DrawString(CurSubString.Value, MyFont, MyBrush, (XOffset + CurSubString.Location.X), YPos);
                    MyFont.Dispose();
                }
            }
        }
		
        /// <summary>
        /// Returns the value with mask
        /// </summary>
        private string GetMaskedValue(string Value, bool Pad)
        {
            // Walks the mask, putting the next Value character into each placeholder whose class
            // it matches and copying literals and escaped characters unchanged. A missing or
            // unmatched character leaves the slot as a tab when Pad is true, or empty otherwise,
            // and is not consumed, so it is tried again at the next placeholder. E.g. mask
            // "##-##": "1234" gives "12-34", and "12" with Pad gives "12-" and two tabs. Without a
            // mask Value is returned as it is.
            int posVal = 0;
            char PadChar = '\t';
            string TmpValue = string.Empty;

            if (inputMask != null && inputMask != string.Empty)
            {
                for (int i = 0; i < inputMask.Length; i++)
                {
                    switch (inputMask[i])
                    {
                        case '#':
                            {
                                if (posVal < Value.Length && Char.IsDigit(Value[posVal]))
                                {
                                    TmpValue += Value[posVal++];
                                }
                                else
                                {
                                    if (Pad)
                                        TmpValue += PadChar;
                                }
                                break;
                            }
                        case '@':
                            {
                                if (posVal < Value.Length && Char.IsLetter(Value[posVal]))
                                {
                                    TmpValue += Value[posVal++];
                                }
                                else
                                {
                                    if (Pad)
                                        TmpValue += PadChar;
                                }
                                break;
                            }
                        case '!':
                            {
                                if (posVal < Value.Length && Char.IsPunctuation(Value[posVal]))
                                {
                                    TmpValue += Value[posVal++];
                                }
                                else
                                {
                                    if (Pad)
                                        TmpValue += PadChar;
                                }
                                break;
                            }
                        case '*':
                            {
                                if (posVal < Value.Length)
                                {
                                    TmpValue += Value[posVal++];
                                }
                                else
                                {
                                    if (Pad)
                                        TmpValue += PadChar;
                                }
                                break;
                            }
                        case '\\':
                            {
                                if (++i < inputMask.Length)
                                    TmpValue += inputMask[i];
                                break;
                            }
                        default:
                            {
                                TmpValue += inputMask[i];
                                break;
                            }
                    }
                }
            }
            else
            {
                TmpValue = Value;
            }

            return TmpValue;
        }
        
        /// <summary>
        /// Event Timer_Tick
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            // Blinks only when something can be typed, so a mask made only of literals keeps the
            // caret hidden; every tick repaints either way.
            if (CanInputValue)
            {
                this.IsCaretVisible = !this.IsCaretVisible;
            }
            else
            {
                this.IsCaretVisible = false;
            }

            Invalidate();
        }
        #endregion
    }
}
