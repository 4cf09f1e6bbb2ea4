/*
 * Edits a project header (name, location, engineer, e-mail, phone, notes) and a list of attachment
 * file paths. On load, a nonzero project number fills the fields from the project database;
 * otherwise they come from the first row of the in-memory ProjectInfo table and from the
 * Attachments table. OK writes the trimmed values back to that first row and rebuilds Attachments
 * from the list. For a numbered project, OK also sends the values to DAL.UpdateProjectInfo. In
 * wizard mode, OK and Cancel are relabelled as Next and Back, and the hidden Exit button, which
 * returns Abort, is shown.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AppUI.Data;

namespace AppUI
{
    /// <summary>
    /// The project header and its attachments, kept in the project's ProjectInfo and Attachments
    /// tables. A project with a number is also read from and saved to the project database.
    /// </summary>
    public partial class ProjectInfo : Form
    {
        /// <summary>
        /// Zero means no database project. Any other value makes both load and OK use the DAL path
        /// as well.
        /// </summary>
        private int m_ProjectNum = 0;
        private bool m_isNew = false;
        private bool m_isWizard = false;

        public ProjectInfo()
        {
            InitializeComponent();
        }

        public ProjectInfo(int projectNum, bool isNew, bool isWizard)
        {
            InitializeComponent();
            m_ProjectNum = projectNum;
            m_isNew = isNew;
            m_isWizard = isWizard;
        }

        private void ProjectInfo_Load(object sender, EventArgs e)
        {
            if (m_isWizard)
            {
                btnOK.Text = "Next >>";
                btnCancel.Text = "<< Back";
                btnExit.Visible = true;
            }

            if (m_ProjectNum != 0)
            {
                // The database names the fields Country, Attention, Telephone and Special
                // Instruction; they are the project's Location, Engineer, Phone and Notes.
                DAL dal = new DAL();
                DataTable project = dal.GetProjectInfo(m_ProjectNum).Tables[0];
                // Only the first row of the result is read. An empty result leaves the fields
                // blank, but the project's attachments are still listed.
                if (project.Rows.Count > 0)
                {
                    txtProjectName.Text = project.Rows[0]["ProjectName"].ToString();
                    txtLocation.Text = project.Rows[0]["ProjectCountry"].ToString();
                    txtEngineer.Text = project.Rows[0]["Attention"].ToString();
                    txtEMail.Text = project.Rows[0]["Email"].ToString();
                    txtPhone.Text = project.Rows[0]["Telephone"].ToString();
                    txtNotes.Text = project.Rows[0]["Special Instruction"].ToString();
                }
                foreach (DataRow row in dal.GetAttachment(m_ProjectNum).Tables[0].Rows)
                    lstAttachments.Items.Add(row["Attachment"].ToString());
            }
            else if (WinflowsData.ProjectInfo.Rows.Count > 0)
            {
                DataRow row = WinflowsData.ProjectInfo.Rows[0];
                txtProjectName.Text = row["ProjectName"].ToString();
                txtLocation.Text = row["Location"].ToString();
                txtEngineer.Text = row["Engineer"].ToString();
                txtEMail.Text = row["EMail"].ToString();
                txtPhone.Text = row["Phone"].ToString();
                txtNotes.Text = row["Notes"].ToString();
                foreach (DataRow attachment in WinflowsData.Attachments.Rows)
                    lstAttachments.Items.Add(attachment["Attachment"].ToString());
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            if (ofd.ShowDialog(this) == DialogResult.OK)
                lstAttachments.Items.Add(ofd.FileName);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, so the click then does nothing.
            if (lstAttachments.SelectedIndex >= 0)
                lstAttachments.Items.RemoveAt(lstAttachments.SelectedIndex);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // This is set first so a modal dialog closes with OK. The empty-name branch resets it
            // to None, which keeps the form open.
            DialogResult = DialogResult.OK;
            if (txtProjectName.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Please enter the project name.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                DialogResult = DialogResult.None;
                txtProjectName.Focus();
                return;
            }

            // The row is created only when the table is empty, with the untrimmed name and five
            // blanks. It is then overwritten field by field with trimmed values. When the table
            // has several rows, only the first is edited.
            if (WinflowsData.ProjectInfo.Rows.Count == 0)
                WinflowsData.ProjectInfo.Rows.Add(txtProjectName.Text, "", "", "", "", "");
            DataRow row = WinflowsData.ProjectInfo.Rows[0];
            row["ProjectName"] = txtProjectName.Text.Trim();
            row["Location"] = txtLocation.Text.Trim();
            row["Engineer"] = txtEngineer.Text.Trim();
            row["EMail"] = txtEMail.Text.Trim();
            row["Phone"] = txtPhone.Text.Trim();
            row["Notes"] = txtNotes.Text.Trim();
            // All existing attachment rows are dropped and re-added from the list, so removals
            // made in the list take effect here.
            WinflowsData.Attachments.Clear();
            foreach (string attachment in lstAttachments.Items)
                WinflowsData.Attachments.Rows.Add(attachment);

            if (m_ProjectNum != 0)
            {
                // The values go in this order: project number, name, location, engineer, e-mail,
                // phone, notes, each trimmed like the table row.
                ArrayList arr = new ArrayList(new object[] { m_ProjectNum, txtProjectName.Text.Trim(), txtLocation.Text.Trim(),
                    txtEngineer.Text.Trim(), txtEMail.Text.Trim(), txtPhone.Text.Trim(), txtNotes.Text.Trim() });
                new DAL().UpdateProjectInfo(m_ProjectNum, arr, new ArrayList(lstAttachments.Items));
            }

            // Opened from the menu the form is not modal, and the result alone does not close it.
            if (!Modal)
                Close();
        }

        /// <summary>
        /// The designer gives this button DialogResult.Cancel, so a modal form closes on its own.
        /// Only the modeless case needs an explicit Close.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (!Modal)
                Close();
        }

        private void Form_Paint(object sender, PaintEventArgs e)
        {
            // The gradient spans the full form size, from AliceBlue at the top to LightSteelBlue
            // at the bottom.
            System.Drawing.Drawing2D.LinearGradientBrush brushformback =
                new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, Width, Height),
                Color.AliceBlue, Color.LightSteelBlue, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(brushformback, 0, 0, this.Width, this.Height);
        }
    }
}
