/*
 * Checks the recent-files list under a separate test registry key, and that clicking an entry
 * raises MruOpenEvent with its path.
 */
using System.Linq;
using System.Windows.Forms;
using AppUI.Utility;
using Microsoft.Win32;
using Xunit;

public class MRUManagerTests
{
	[Fact]
	public void KeepsTheTenNewestFilesFirstAndOpensTheOneClicked()
	{
		const string key = @"Software\WinflowsTests\MRU";
		MRUManager mru = new MRUManager();
		mru.Initialize(null, new ToolStripMenuItem(), key);
		for (int i = 1; i <= 12; i++)
			mru.Add("f" + i + ".win");
		mru.Add("f5.win");
		mru.Remove("f12.win");

		ToolStripMenuItem recent = new ToolStripMenuItem();
		MRUManager again = new MRUManager();
		again.Initialize(null, recent, key);
		string opened = null;
		again.MruOpenEvent += (s, e) => opened = e.FileName;
		// Twelve adds keep f12 down to f3. Re-adding f5 moves it to the top without a duplicate,
		// and removing f12 leaves nine entries, each holding its path in Tag.
		Assert.Equal(new[] { "f5.win", "f11.win", "f10.win", "f9.win", "f8.win", "f7.win", "f6.win", "f4.win", "f3.win" },
			recent.DropDownItems.Cast<ToolStripItem>().Select(item => (string)item.Tag));
		recent.DropDownItems[1].PerformClick();
		Assert.Equal("f11.win", opened);
		// Deletes the test key tree so that the next run starts empty.
		Registry.CurrentUser.DeleteSubKeyTree(@"Software\WinflowsTests");
	}
}
