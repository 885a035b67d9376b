/*
 * A date typed in a masked box, and a button that shows the wait bar while it works.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Dravenex.Windows.Forms;

namespace MaskExample
{
	class Program : Form
	{
		TextBoxEx date=new TextBoxEx();
		Button work=new Button();

		Program()
		{
			Text="Dravenex";
			ClientSize=new Size(300,90);
			date.InputMask="##/##/####";
			date.Location=new Point(12,12);
			date.Width=200;
			work.Text="Work";
			work.Location=new Point(12,50);
			work.Click+=new EventHandler(work_Click);
			Controls.Add(date);
			Controls.Add(work);
		}

		void work_Click(object sender,EventArgs e)
		{
			WaitBar wait=new WaitBar();
			wait.Show();
			for (int i=0;i<20;i++)
			{
				Thread.Sleep(100);
				Application.DoEvents();
			}
			wait.Close();
		}

		[STAThread]
		static void Main()
		{
			Application.Run(new Program());
		}
	}
}
