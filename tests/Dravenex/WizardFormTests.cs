/*
 * Tests WizardForm's page handling. A Wizard subclass exposes the form's back and cancel buttons
 * and header bar, pages go into Pages in order, and each fact drives the form with PerformClick,
 * then checks the current page, the enabled buttons, the header title and the dialog result.
 * CountingPage counts the OnFinish and OnCancel calls made on each page, and ThreePages builds a
 * three-page wizard with the finish button hidden, in which only the last page allows finishing.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Dravenex.Windows.Forms;
using Xunit;

namespace Tests
{
	public class WizardFormTests
	{
		class Wizard : WizardForm
		{
			public Button Back { get { return buttonBack; } }
			public Button Cancel { get { return buttonCancel; } }
			public PanelBar Header { get { return panelHeader; } }
		}

		class CountingPage : WizardPage
		{
			/// <summary>
			/// Both overrides return true, so no page ever refuses to finish or cancel.
			/// </summary>
			public int Finishes,Cancels;
			public override bool OnFinish() { Finishes++; return true; }
			public override bool OnCancel() { Cancels++; return true; }
		}

		static WizardPage Page(string title)
		{
			WizardPage page=new WizardPage();
			page.Title=title;
			return page;
		}

		static Wizard ThreePages(out CountingPage[] pages)
		{
			Wizard wizard=new Wizard();
			// With the finish button hidden and only the last page allowing finish, Next on that
			// page ends the wizard, as the two tests below rely on.
			wizard.ShowFinishButton=false;
			pages=new CountingPage[] { new CountingPage(),new CountingPage(),new CountingPage() };
			pages[2].AllowFinish=true;
			foreach (CountingPage page in pages)
				wizard.Pages.Add(page);
			return wizard;
		}

		[Fact]
		public void NextBackAndCancelMoveThroughThePages()
		{
			Wizard wizard=new Wizard();
			WizardPage first=Page("First"),second=Page("Second");
			first.AllowFinish=true;
			wizard.Pages.Add(first);
			wizard.Pages.Add(second);
			int closed=0;
			wizard.FormClosed+=(s,e) => closed++;
			wizard.Show();
			// DoEvents lets the Show handling run before any state is read.
			Application.DoEvents();
			// Controls.Find searches nested controls, so the first match is taken from the whole
			// form.
			Control finish=wizard.Controls.Find("buttonFinish",true)[0];

			Assert.Equal("First",wizard.Header.Title);
			Assert.False(wizard.Back.Enabled);
			Assert.True(finish.Enabled);

			wizard.ButtonNext.PerformClick();
			Assert.Equal(1,wizard.CurrentPage);
			// The current page is hosted as the first child of panelPage.
			Assert.Same(second,wizard.Controls.Find("panelPage",true)[0].Controls[0]);
			Assert.True(wizard.Back.Enabled);
			// The second page does not allow finish and is the last one, so both Next and finish
			// are disabled.
			Assert.False(wizard.ButtonNext.Enabled);
			Assert.False(finish.Enabled);

			wizard.Back.PerformClick();
			Assert.Equal(0,wizard.CurrentPage);
			Assert.Equal("First",wizard.Header.Title);

			wizard.Cancel.PerformClick();
			Assert.Equal(DialogResult.Cancel,wizard.DialogResult);
			Assert.False(wizard.Visible);
			// Cancel hides the form and raises FormClosed exactly once.
			Assert.Equal(1,closed);
		}

		[Fact]
		public void TheMouseOnFinishRaisesNothingAndFinishGivesOk()
		{
			CountingPage[] pages;
			Wizard wizard=ThreePages(out pages);
			wizard.Show();
			Application.DoEvents();
			wizard.ButtonNext.PerformClick();
			wizard.ButtonNext.PerformClick();

			// OnMouseEnter is protected on Control, so it is invoked by reflection to put the
			// mouse over Next just before the finishing click.
			typeof(Control).GetMethod("OnMouseEnter",BindingFlags.Instance|BindingFlags.NonPublic)
				.Invoke(wizard.ButtonNext,new object[] { EventArgs.Empty });
			wizard.ButtonNext.PerformClick();

			Assert.Equal(DialogResult.OK,wizard.DialogResult);
			Assert.All(pages,p => Assert.Equal(0,p.Cancels));
		}

		[Fact]
		public void AModalWizardFinishesWithOkAndCancelsOnce()
		{
			CountingPage[] pages;
			Wizard wizard=ThreePages(out pages);
			// BeginInvoke queues the clicks until ShowDialog's message loop is running: two clicks
			// move to the last page and the third finishes.
			wizard.Shown+=(s,e) => wizard.BeginInvoke(new MethodInvoker(() =>
			{
				for (int i=0;i<3;i++)
					wizard.ButtonNext.PerformClick();
			}));
			Assert.Equal(DialogResult.OK,wizard.ShowDialog());
			Assert.False(wizard.IsDisposed);
			// Finishing calls OnFinish on every page, not just the current one.
			Assert.All(pages,p => Assert.Equal(1,p.Finishes));
			Assert.All(pages,p => Assert.Equal(0,p.Cancels));
			wizard.Dispose();

			wizard=ThreePages(out pages);
			wizard.Shown+=(s,e) => wizard.BeginInvoke(new MethodInvoker(wizard.Cancel.PerformClick));
			Assert.Equal(DialogResult.Cancel,wizard.ShowDialog());
			Assert.All(pages,p => Assert.Equal(1,p.Cancels));
		}
	}
}
