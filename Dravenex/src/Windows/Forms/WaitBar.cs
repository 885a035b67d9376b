/*
 * Shows a borderless, topmost progress popup whose animation is a gradient band that sweeps back
 * and forth across a sunken inset. A System.Timers timer with an 8 ms interval drives each frame
 * and runs only while the form is visible. The form is set as the timer's SynchronizingObject, so
 * frames run on the form's thread. Frames draw through a Graphics kept from CreateGraphics rather
 * than through Paint, while OnPaintBackground draws the raised outer frame and the inset border.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Threading;
using System.Timers;

namespace Dravenex.Windows.Forms
{
	/// <summary>
	/// Provides a simple popup with operation in progress box
	/// </summary>
	public class WaitBar : Form
	{
		System.Timers.Timer timer;
		Graphics gc;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// n is the band's left edge in pixels and starts off to the left, so the band slides in; w
		/// is the band's width.
		/// </summary>
		private int n = -80, w = 100;
		private bool forward = true;

		private Color c1 = SystemColors.Control, c2 = SystemColors.ActiveCaption;

		/// <summary>
		/// Default constructor
		/// </summary>
		public WaitBar()
		{
			InitializeComponent();
			timer = new System.Timers.Timer(8);
			timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
			timer.SynchronizingObject = this;
			gc = CreateGraphics();
			gc.CompositingMode = CompositingMode.SourceOver;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			timer.Stop ();
			if( disposing && components != null )
				components.Dispose();
			if( disposing )
			{
				timer.Dispose ();
				gc.Dispose ();
			}
			
			base.Dispose( disposing );
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			timer.Stop ();
			base.OnClosing(e);
		}

		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 14);
			this.BackColor = Color.White;
			this.ClientSize = new System.Drawing.Size(315, 17);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "WaitBar";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			base.OnPaintBackground(pevent);
			try
			{
				// The incoming clip is saved here and restored after the border is drawn.
				RectangleF r = pevent.Graphics.ClipBounds;
				pevent.Graphics.SetClip (pevent.ClipRectangle);
				pevent.Graphics.DrawLine (SystemPens.ControlLightLight, 0, this.Height - 2, 0, 0);
				pevent.Graphics.DrawLine (SystemPens.ControlLightLight, 1, 0, this.Width - 2, 0);
				pevent.Graphics.DrawLine (SystemPens.ControlDarkDark, this.Width - 1, 1, this.Width - 1, this.Height - 1);
				pevent.Graphics.DrawLine (SystemPens.ControlDarkDark, 1, this.Height - 1, this.Width - 2, this.Height - 1);
				pevent.Graphics.FillRectangle (SystemBrushes.Control, 1, 1, this.Width - 2, this.Height - 2);

				pevent.Graphics.DrawLine (SystemPens.ControlDark, 4, this.Height - 6, 4, 4);
				pevent.Graphics.DrawLine (SystemPens.ControlDark, 5, 4, this.Width - 6, 4);
				pevent.Graphics.DrawLine (SystemPens.ControlLightLight, this.Width - 5, 5, this.Width - 5, this.Height - 5);
				pevent.Graphics.DrawLine (SystemPens.ControlLightLight, 5, this.Height - 5, this.Width - 6, this.Height - 5);
				pevent.Graphics.SetClip (r);
			}
			catch
			{}
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (this.Visible)
			{
				timer.Start ();
				BringToFront();
			}
			else
				timer.Stop ();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
		}

		void timer_Elapsed(object sender, ElapsedEventArgs e)
		{
			// Stopping the timer for the frame keeps ticks from piling up while DoEvents pumps
			// messages.
			timer.Stop ();
			Application.DoEvents ();
			// Going forward, r1 is the w-wide band and r2 an 8-pixel edge after it; going back,
			// the widths swap.
			Rectangle r1 = new Rectangle (n, 5, forward ? w : 8, this.Height - 10);
			Rectangle r2 = new Rectangle (r1.Right, 5, forward ? 8 : w, this.Height - 10);
			LinearGradientBrush brsh1 = new LinearGradientBrush (r1, c1, c2, LinearGradientMode.Horizontal);
			LinearGradientBrush brsh2 = new LinearGradientBrush (r2, c2, c1, LinearGradientMode.Horizontal);
			// The clip keeps the band inside the inset: with Width 315 and n = 300, the width
			// becomes min(108, 10) = 10.
			gc.SetClip (new Rectangle (Math.Max (5, r1.Left), r1.Top, Math.Min (r1.Width + r2.Width, Width - 5 - r1.Left), r1.Height));
			gc.FillRectangle (brsh1, r1);
			gc.FillRectangle (brsh2, r2);
			brsh1.Dispose ();
			brsh2.Dispose ();
			if (forward)
				n += 2;
			else
				n -= 2;
            // The band turns back once n passes Width - 5 (n = 312 for Width 315) and turns
            // forward again below -w.
            if (forward){
				if (n > this.Width - 5)
					forward = false;
			}
            else if (n < -w)
				forward = true;
			timer.Start ();
		}
	}
}
