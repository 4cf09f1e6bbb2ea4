using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using AppUI.Data;
using AppUI.Utility;

namespace AppUI
{
	/// <summary>
	/// Chooses the stream the EDI unit treats: 32 final permeate, 46 first-pass split permeate,
	/// 47 second-pass split permeate. A split permeate can be chosen only when its pass has a
	/// split flow.
	/// </summary>
	public partial class EDILocator : Form
	{
		public EDILocator()
		{
			InitializeComponent();
		}

		private void EDILocator_Load(object sender, EventArgs e)
		{
			DataRow row = WinflowsData.ROData.Rows.Find(1);
			optFirst.Enabled = row != null && Utilities.GetValue(row["SplitFlow"]) > 0f;
			row = WinflowsData.ROData.Rows.Find(2);
			optSecond.Enabled = row != null && Utilities.GetValue(row["SplitFlow"]) > 0f;

			// A saved choice is restored only while its option is enabled.
			optFinal.Checked = true;
			if (WinflowsData.EDILocator.Rows.Count > 0)
			{
				int streamId = Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]);
				if (streamId == 46 && optFirst.Enabled)
					optFirst.Checked = true;
				else if (streamId == 47 && optSecond.Enabled)
					optSecond.Checked = true;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			WinflowsData.EDILocator.Rows.Clear();
			WinflowsData.EDILocator.Rows.Add(optFirst.Checked ? 46 : optSecond.Checked ? 47 : 32);
		}

		private void Form_Paint(object sender, PaintEventArgs e)
		{
			LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), Color.AliceBlue, Color.LightSteelBlue, LinearGradientMode.Vertical);
			e.Graphics.FillRectangle(brush, 0, 0, this.Width, this.Height);
		}
	}
}
