using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// Drives a dialog as its user does: shown, so its Load runs; its controls found by name; its
/// entries made; OK clicked; a message box closed.
/// </summary>
static class Dialogs
{
	public static T Open<T>(T form) where T : Form
	{
		form.Show();
		Application.DoEvents();
		return form;
	}

	public static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

	/// <summary>Clicks OK and gives back the dialog's result; the form is closed afterwards.</summary>
	public static DialogResult Ok(Form form)
	{
		Find<Button>(form, "btnOK").PerformClick();
		DialogResult result = form.DialogResult;
		form.Close();
		return result;
	}

	/// <summary>The stages of the RO array dialog's current pass: vessels, elements per vessel, model.</summary>
	public static void Stages(Form form, params string[] vesselsElementsModel)
	{
		Find<NumericUpDown>(form, "nudBanks").Value = vesselsElementsModel.Length / 3;
		DataGridView grid = Find<DataGridView>(form, "dgvStages");
		for (int i = 0; i < vesselsElementsModel.Length; i++)
			grid.Rows[i / 3].Cells[i % 3 + 1].Value = vesselsElementsModel[i];
	}

	/// <summary>
	/// Closes the next message box as a user would, and gives back the captions shown.
	/// </summary>
	public static List<string> CloseMessageBoxes()
	{
		List<string> captions = new List<string>();
		Timer timer = new Timer { Interval = 100 };
		timer.Tick += (s, e) =>
		{
			foreach (Form box in Application.OpenForms)
				if (box.GetType().Name.Contains("MessageBox"))
				{
					captions.Add(box.Text);
					box.Close();
					timer.Stop();
					return;
				}
		};
		timer.Start();
		return captions;
	}
}
