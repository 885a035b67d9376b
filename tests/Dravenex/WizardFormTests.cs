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

		static WizardPage Page(string title)
		{
			WizardPage page=new WizardPage();
			page.Title=title;
			return page;
		}

		[Fact]
		public void NextBackAndCancelMoveThroughThePages()
		{
			Wizard wizard=new Wizard();
			WizardPage first=Page("First"),second=Page("Second");
			wizard.Pages.Add(first);
			wizard.Pages.Add(second);
			wizard.Show();
			Application.DoEvents();

			Assert.Equal("First",wizard.Header.Title);
			Assert.False(wizard.Back.Enabled);

			wizard.ButtonNext.PerformClick();
			Assert.Equal(1,wizard.CurrentPage);
			Assert.Same(second,wizard.Controls.Find("panelPage",true)[0].Controls[0]);
			Assert.True(wizard.Back.Enabled);
			Assert.False(wizard.ButtonNext.Enabled);

			wizard.Back.PerformClick();
			Assert.Equal(0,wizard.CurrentPage);
			Assert.Equal("First",wizard.Header.Title);

			wizard.Cancel.PerformClick();
			Assert.Equal(DialogResult.Cancel,wizard.DialogResult);
			Assert.False(wizard.Visible);
		}
	}
}
