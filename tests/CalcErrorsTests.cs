/*
 * Flags three errors and reads the error dialog's text, in full and in its EDI-only mode. Once the
 * errors are cleared, the dialog must show its empty message.
 */
using System.Windows.Forms;
using AppUI;
using AppUI.Data;
using Xunit;

public class CalcErrorsTests
{
	/// <summary>
	/// Showing the form runs its Load, which fills txtErrors. The using block disposes the form
	/// after the text is read.
	/// </summary>
	static string Listed(CalcErrors form)
	{
		using (form)
		{
			form.Show();
			return form.Controls["txtErrors"].Text;
		}
	}

	[Fact]
	public void ListsTheFlaggedErrorsAndFromEDIOnlyItsOwn()
	{
		Designs.New();
		ErrorHelper.ClearAllErrors();
		ErrorHelper.SetError(ErrorHelper.ERROR_HI_LSI);
		ErrorHelper.SetError(ErrorHelper.ERROR_HI_TEA_EDI);
		ErrorHelper.SetError(ErrorHelper.ERROR_LOW_PH_Product1);

		string all = Listed(new CalcErrors());
		Assert.Contains("High LSI", all);
		Assert.Contains("High TEA in EDI Feed", all);
		Assert.Contains("122", all);

		string edi = Listed(new CalcErrors(true));
		Assert.DoesNotContain("High LSI", edi);
		Assert.Contains("High TEA in EDI Feed", edi);

		ErrorHelper.ClearAllErrors();
		Assert.Equal("No errors or warnings.", Listed(new CalcErrors()));
	}
}
