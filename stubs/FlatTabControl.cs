// Stand-in for the FlatTabControl control library: a TabControl with the three colour properties
// the forms set, its tabs drawn flat on a gradient from myBackColor to myGradientColor.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FlatTabControl
{
	public class FlatTabControl : TabControl
	{
		public FlatTabControl()
		{
			DrawMode = TabDrawMode.OwnerDrawFixed;
		}

		public Color myBackColor { get; set; } = SystemColors.Control;

		public Color myGradientColor { get; set; } = SystemColors.Control;

		public LinearGradientMode myGradientAngle { get; set; } = LinearGradientMode.Vertical;

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			Rectangle bounds = GetTabRect(e.Index);
			using (LinearGradientBrush brush = new LinearGradientBrush(bounds, myBackColor, myGradientColor, myGradientAngle))
				e.Graphics.FillRectangle(brush, bounds);
			TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, bounds, ForeColor);
		}
	}
}
