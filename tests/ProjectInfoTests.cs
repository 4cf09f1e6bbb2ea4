/*
 * Drives the project information dialog as a user would and reads the shared WinflowsData tables
 * afterwards. One test fills the name and engineer, adds an attachment and presses OK. It then
 * checks that the ProjectInfo and Attachments rows hold those values. The other presses OK with no
 * name and expects one message box titled Winflows, a dialog result of None and no ProjectInfo
 * row.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using AppUI;
using AppUI.Data;
using Xunit;

public class ProjectInfoTests
{
	[Fact]
	public void WritesTheHeaderAndAttachments()
	{
		Designs.New();
		ProjectInfo form = new ProjectInfo(0, true, true);
		form.Show();
		Dialogs.Find<TextBox>(form, "txtProjectName").Text = "Plant A";
		Dialogs.Find<TextBox>(form, "txtEngineer").Text = "J. Doe";
		Dialogs.Find<ListBox>(form, "lstAttachments").Items.Add("spec.pdf");
		Dialogs.Find<Button>(form, "btnOK").PerformClick();
		form.Close();

		Assert.Equal("Plant A", WinflowsData.ProjectInfo.Rows[0]["ProjectName"]);
		Assert.Equal("J. Doe", WinflowsData.ProjectInfo.Rows[0]["Engineer"]);
		Assert.Equal("spec.pdf", WinflowsData.Attachments.Rows[0]["Attachment"]);
	}

	[Fact]
	public void AnEmptyProjectNameIsRefused()
	{
		Designs.New();
		ProjectInfo form = new ProjectInfo(0, true, true);
		form.Show();
		// CloseMessageBoxes is called before the click and its list is read only afterwards, so it
		// collects the titles of the boxes the click raises.
		List<string> shown = Dialogs.CloseMessageBoxes();
		Dialogs.Find<Button>(form, "btnOK").PerformClick();
		form.Close();

		Assert.Equal(new[] { "Winflows" }, shown);
		Assert.Equal(DialogResult.None, form.DialogResult);
		Assert.Equal(0, WinflowsData.ProjectInfo.Rows.Count);
	}
}
