using System.Windows.Forms;

/// <summary>
/// Drives a dialog as its user does: shown, so its Load runs; its controls found by name; OK
/// clicked. The result is read before the form is closed.
/// </summary>
static class UnitOpDialogs
{
	public static T Open<T>(T form) where T : Form
	{
		form.Show();
		Application.DoEvents();
		return form;
	}

	public static T Get<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

	public static DialogResult Ok(Form form)
	{
		Get<Button>(form, "btnOK").PerformClick();
		DialogResult result = form.DialogResult;
		form.Close();
		return result;
	}
}
