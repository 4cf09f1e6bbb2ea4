/*
 * Checks that a wrong password brings up one message, keeps the login dialog open, leaves
 * Globals.Catgegory at 0 and loads no elements into the master data.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using AppUI;
using AppUI.Data;
using Xunit;

public class LoginTests
{
	[Fact]
	public void AWrongPasswordLoadsNothing()
	{
		// The element count beforehand, so that any load shows as a change.
		int elements = MasterData.Elements.Rows.Count;
		Login form = new Login();
		form.Show();
		Dialogs.Find<TextBox>(form, "txtPassword").Text = "guess";
		List<string> shown = Dialogs.CloseMessageBoxes();
		Dialogs.Find<Button>(form, "btnOK").PerformClick();
		form.Close();

		Assert.Equal(new[] { "Winflows" }, shown);
		Assert.Equal(DialogResult.None, form.DialogResult);
		Assert.Equal(0, Globals.Catgegory);
		Assert.Equal(elements, MasterData.Elements.Rows.Count);
	}
}
