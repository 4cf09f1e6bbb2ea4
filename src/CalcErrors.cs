using System;
using System.Drawing;
using System.Windows.Forms;
using AppUI.Data;

namespace AppUI
{
    /// <summary>
    /// Lists the errors and warnings flagged by the last calculation.
    /// </summary>
    public partial class CalcErrors : Form
    {
        private bool m_isEDI;

        public CalcErrors()
        {
            InitializeComponent();
        }

        /// <summary>
        /// From the EDI unit only the warnings of the EDI calculation are listed.
        /// </summary>
        public CalcErrors(bool isEDI)
        {
            m_isEDI = isEDI;
            InitializeComponent();
        }

        private static bool IsEDIError(short error)
        {
            return (error >= ErrorHelper.ERROR_HI_HARDNESS_EDI && error <= ErrorHelper.ERROR_HI_INLET_FLOW_EDI) || error == ErrorHelper.ERROR_ZERO_FLOW_EDI_PROD
                || (error >= ErrorHelper.ERROR_HI_TEA_EDI && error <= ErrorHelper.ERROR_HI_CONDUCTIVITY_EDI) || error == ErrorHelper.ERROR_LOW_TEMP_EDI
                || error == ErrorHelper.ERROR_HIGH_TEMP_EDI || error == ErrorHelper.ERROR_GUARANTEE_SILICA;
        }

        private void CalcErrors_Load(object sender, EventArgs e)
        {
            // The master flag only tells that another one is set, and ERROR_RESET only that the
            // feed was balanced, so neither is listed.
            for (short error = 1; error < ErrorHelper.MAX_ERRORS; error++)
            {
                if (error == ErrorHelper.ERROR_RESET || !ErrorHelper.TestError(error) || (m_isEDI && !IsEDIError(error)))
                {
                    continue;
                }
                // The Product1 codes have no text, and GetErrorMessage throws on a missing one.
                if (ErrorHelper.strErrorMsg[error] == null)
                    txtErrors.AppendText("Error code " + error + "\r\n\r\n");
                else
                    txtErrors.AppendText(ErrorHelper.GetErrorMessage(error).Replace("\n", "\r\n") + "\r\n\r\n");
            }
            if (txtErrors.TextLength == 0)
            {
                txtErrors.Text = "No errors or warnings.";
            }
            txtErrors.Select(0, 0);
        }

        private void CalcErrors_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Drawing2D.LinearGradientBrush brushformback =
                new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, Width, Height),
                Color.AliceBlue, Color.LightSteelBlue, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(brushformback, 0, 0, this.Width, this.Height);
        }
    }
}
