/*
 * Checks a typed password against the data layer, which returns an element category or -1. A valid
 * category is stored globally and the element data is reloaded with it, while an invalid one keeps
 * the dialog open for another try.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AppUI.Data;

namespace AppUI
{
    /// <summary>
    /// Loads an additional element category: the password names the category, and the element
    /// list is reloaded with it.
    /// </summary>
    public partial class Login : Form
    {
        public Login()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // OK is set first so the dialog closes on success; the failure branch sets None so the
            // form stays open.
            DialogResult = DialogResult.OK;
            // -1 means the password is not valid.
            int category = new DAL().CheckMembranePwd(txtPassword.Text);
            if (category == -1)
            {
                MessageBox.Show("The password is not valid.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                DialogResult = DialogResult.None;
                // Selecting the text lets the next typing replace the rejected password.
                txtPassword.SelectAll();
                txtPassword.Focus();
                return;
            }
            Globals.Catgegory = category;
            MasterData.LoadElementData(Globals.Catgegory);
        }

        private void Form_Paint(object sender, PaintEventArgs e)
        {
            // The gradient runs top to bottom over the full window size, not just the client area.
            System.Drawing.Drawing2D.LinearGradientBrush brushformback =
                new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, Width, Height),
                Color.AliceBlue, Color.LightSteelBlue, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(brushformback, 0, 0, this.Width, this.Height);
        }
    }
}
