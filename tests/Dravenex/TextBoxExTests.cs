using System.Windows.Forms;
using Dravenex.Windows.Forms;
using Xunit;

namespace Tests
{
	public class TextBoxExTests
	{
		class MaskBox : TextBoxEx
		{
			// Each key goes through the box's key handling, then in at the caret unless handled,
			// as the keyboard hands it to the box
			public void Type(string keys)
			{
				foreach (char key in keys)
				{
					KeyPressEventArgs e=new KeyPressEventArgs(key);
					OnKeyPress(e);
					if (!e.Handled)
						SelectedText=key.ToString();
				}
			}
		}

		[Theory]
		[InlineData("##/##/####","12a3","123")]
		[InlineData("@@","1a2b","ab")]
		[InlineData("!!","a.b,",".,")]
		[InlineData("**","a.","a.")]
		[InlineData("\\#@","1a","a")]
		public void TheMaskLetsInOnlyTheCharactersItAllows(string mask,string keys,string text)
		{
			using (Form form=new Form())
			{
				MaskBox box=new MaskBox();
				box.InputMask=mask;
				form.Controls.Add(box);
				form.Show();

				box.Type(keys);

				Assert.Equal(text,box.Text);
			}
		}
	}
}
