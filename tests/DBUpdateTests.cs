/*
 * Drives the menu command that checks for a newer database. Check writes the version on offer into
 * the update folder, then clicks the menu. A timer closes the modal message box that appears and
 * keeps its text. The test puts a fake xdg-open first on PATH that records the location it is
 * asked to open. That shows whether the program opened the update folder after Yes. Without a
 * network the expected answer is a connection error, and the test ends there.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AppUI;
using Xunit;

public class DBUpdateTests
{
	/// <summary>
	/// File > Check Web for New Database with the update location (Update/ beside the executable)
	/// offering this version; gives back the message shown, answered Yes.
	/// </summary>
	static string Check(MDIParentForm main, string offered)
	{
		File.WriteAllText(Path.Combine(Application.StartupPath, "Update", "DBVersion.txt"), offered + "\n");
		string message = null;
		// The menu click blocks in the modal box, so only a timer running inside its message loop
		// can answer it.
		System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
		timer.Tick += (s, e) =>
		{
			Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox"));
			if (box == null) return;
			timer.Stop();
			// The box exposes its text only through this private field, so it is read by
			// reflection.
			message = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
			box.Controls.OfType<Button>().First(b => b.Text == "Yes" || b.Text == "OK").PerformClick();
		};
		timer.Start();
		MDIParentFormTests.Field<ToolStripMenuItem>(main, "checkWebForNewDatabaseToolStripMenuItem").PerformClick();
		// Pumps events for up to 100 × 50 ms = 5 s. If no box appears, message stays null.
		for (int i = 0; i < 100 && message == null; i++)
		{
			Application.DoEvents();
			Thread.Sleep(50);
		}
		timer.Dispose();
		return message;
	}

	[Fact]
	public void ANewerDatabaseIsOfferedAndAnOlderOneIsUpToDate()
	{
		string update = Path.Combine(Application.StartupPath, "Update");
		string bin = Path.Combine(Path.GetTempPath(), "WinflowsUpdateBin"), opened = Path.Combine(bin, "opened");
		Directory.CreateDirectory(update);
		Directory.CreateDirectory(bin);
		// The script writes its first argument, the location given to it, into the file opened.
		File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + opened + "\n");
		// Removes the record of an earlier run so that only this run's open can pass.
		File.Delete(opened);
		Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
		// Prepending makes this script win over any real xdg-open on PATH.
		Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
		MDIParentForm main = MDIParentFormTests.Start();
		// The database here is version 1.00.
		string newer = Check(main, "1.10"), older = Check(main, "0.90");
		MDIParentFormTests.Close(main);
		Directory.Delete(update, true);

		if (!NetworkInterface.GetIsNetworkAvailable())
		{
			Assert.StartsWith("Connection Error", newer);
			return;
		}
		Assert.StartsWith("A new version of Winflows database is available.", newer);
		for (int i = 0; i < 100 && !File.Exists(opened); i++)
			Thread.Sleep(100);
		Assert.Equal(new Uri(update + "/").AbsoluteUri, File.ReadAllText(opened).Trim());
		Assert.Equal("Winflows Database is up to date.", older);
	}
}
