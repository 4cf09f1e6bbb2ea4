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
	/// Chooses the streams blended into the mixed product (stream 55): 50 the first-pass split
	/// permeate, 53 the second-pass split permeate, 33 the product. A split permeate can be chosen
	/// only when its pass has a split flow. The order 50, 53, 33 is the one the flowsheet draws.
	/// </summary>
	public partial class MixStreams : Form
	{
		public MixStreams()
		{
			InitializeComponent();
		}

		private void MixStreams_Load(object sender, EventArgs e)
		{
			DataRow row = WinflowsData.ROData.Rows.Find(1);
			chkFirst.Enabled = row != null && Utilities.GetValue(row["SplitFlow"]) > 0f;
			row = WinflowsData.ROData.Rows.Find(2);
			chkSecond.Enabled = row != null && Utilities.GetValue(row["SplitFlow"]) > 0f;

			foreach (DataRow dr in WinflowsData.MixStreams.Rows)
			{
				int streamId = Convert.ToInt32(dr[0]);
				chkFirst.Checked |= streamId == 50 && chkFirst.Enabled;
				chkSecond.Checked |= streamId == 53 && chkSecond.Enabled;
				chkProduct.Checked |= streamId == 33;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			WinflowsData.MixStreams.Rows.Clear();
			Globals.streams.Clear();
			if (chkFirst.Checked)
				Globals.streams.Add(50);
			if (chkSecond.Checked)
				Globals.streams.Add(53);
			if (chkProduct.Checked)
				Globals.streams.Add(33);
			foreach (int streamId in Globals.streams)
				WinflowsData.MixStreams.Rows.Add(streamId);
		}

		private void Form_Paint(object sender, PaintEventArgs e)
		{
			LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), Color.AliceBlue, Color.LightSteelBlue, LinearGradientMode.Vertical);
			e.Graphics.FillRectangle(brush, 0, 0, this.Width, this.Height);
		}
	}
}
