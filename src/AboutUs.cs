using System;
using System.Windows.Forms;
using AppUI.Utility;

namespace AppUI
{
    public partial class AboutUs : Form
    {
        public AboutUs()
        {
            InitializeComponent();
        }

        private void AboutUs_Load(object sender, EventArgs e)
        {
            string dbVersion;
            // Version also fills dbVersion, so it must run before the next line reads it.
            lblVersion.Text = "Version: " + Utilities.Version(out dbVersion);
            lblDBVersion.Text = "Database Version: " + dbVersion;
        }
    }
}
