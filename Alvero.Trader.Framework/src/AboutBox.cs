/*
 * Builds the dialog once, in the constructor, from the executing assembly's name and version and
 * the serial held by LicenseManagerV2.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Alvero.Trader.Framework
{
    /// <summary>
    /// Shows the program's title and version (from the assembly) and its licence serial.
    /// </summary>
    public class AboutBox : XtraForm
    {
        public AboutBox()
        {
            // GetExecutingAssembly is the assembly that contains AboutBox, so the title and
            // version shown are that assembly's.
            AssemblyName name = Assembly.GetExecutingAssembly().GetName();
            Text = "About " + name.Name;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 120);
            LabelControl lblInfo = new LabelControl();
            lblInfo.Text = name.Name + Environment.NewLine + "Version " + name.Version + Environment.NewLine
                + "Serial " + Alvero.Trader.Shared.LicenseManagerV2.SerialNumber;
            lblInfo.SetBounds(10, 10, 280, 60);
            SimpleButton btnOK = new SimpleButton();
            btnOK.Text = "OK";
            // OK closes the modal form through its DialogResult; Enter does the same through
            // AcceptButton.
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(215, 85);
            Controls.Add(lblInfo);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
        }
    }
}
