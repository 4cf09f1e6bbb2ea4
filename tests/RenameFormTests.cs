/*
 * Checks that the rename dialog opens showing the name it was given and, on OK, passes the typed
 * text to its Rename_OnClose handler with the surrounding spaces trimmed.
 */
using System.Windows.Forms;
using AppUI;
using Xunit;

public class RenameFormTests
{
	[Fact]
	public void OkHandsTheTypedNameToTheCaller()
	{
		string newName = null;
		using (RenameForm rename = new RenameForm("Sea Water"))
		{
			rename.Rename_OnClose += name => newName = name;
			rename.Show();
			TextBox box = Dialogs.Find<TextBox>(rename, "txtName");
			Assert.Equal("Sea Water", box.Text);
			box.Text = " Sea Water 2 ";
			Dialogs.Find<Button>(rename, "btnOK").PerformClick();
		}
		Assert.Equal("Sea Water 2", newName);
	}
}
