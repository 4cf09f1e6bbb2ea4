using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace AppUI
{
    /// <summary>
    /// Asks for a name, prefilled with the current one when given. OK raises Rename_OnClose with
    /// the typed name before the dialog returns, so the caller has it when ShowDialog ends.
    /// </summary>
    public partial class RenameForm : Form
    {
        public event RenameCloseHandler Rename_OnClose;

        public RenameForm()
        {
            InitializeComponent();
        }

        public RenameForm(string currentName)
        {
            InitializeComponent();
            txtName.Text = currentName;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Rename_OnClose != null)
            {
                Rename_OnClose(txtName.Text.Trim());
            }
        }

        private void RenameForm_Paint(object sender, PaintEventArgs e)
        {
            LinearGradientBrush lgb = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), Color.AliceBlue, Color.LightSteelBlue, LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(lgb, 0, 0, this.Width, this.Height);
        }
    }
}
