using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using AppUI.Data;

namespace AppUI
{
	/// <summary>
	/// Chooses the energy recovery device: 1 work exchanger (WeX), 2 pressure exchanger (PeX).
	/// </summary>
	public partial class ERDLocator : Form
	{
		public ERDLocator()
		{
			InitializeComponent();
		}

		private void ERDLocator_Load(object sender, EventArgs e)
		{
			if (WinflowsData.ERDLocator.Rows.Count > 0 && Convert.ToInt32(WinflowsData.ERDLocator.Rows[0][0]) == 2)
				optPressureExchanger.Checked = true;
			else
				optWorkExchanger.Checked = true;
		}

		/// <summary>
		/// The device's settings are seeded with defaults of its own type, so they are dropped
		/// when the type changes.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			int type = optWorkExchanger.Checked ? 1 : 2;
			if (WinflowsData.ERDLocator.Rows.Count > 0 && Convert.ToInt32(WinflowsData.ERDLocator.Rows[0][0]) != type)
				WinflowsData.WorkExchanger.Rows.Clear();
			WinflowsData.ERDLocator.Rows.Clear();
			WinflowsData.ERDLocator.Rows.Add(type);
		}

		private void Form_Paint(object sender, PaintEventArgs e)
		{
			LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), Color.AliceBlue, Color.LightSteelBlue, LinearGradientMode.Vertical);
			e.Graphics.FillRectangle(brush, 0, 0, this.Width, this.Height);
		}
	}
}
