/*
 * Shows a dialog with the current license state and lets the user install a license file or export
 * a serial-data file. InitLicenseInfo reads the shared DM_Common state to set the header texts and
 * fill the info list. The license button validates and installs a chosen file, replaces
 * DM_Common.License and DM_Common.LicenseInfo, then calls InitLicenseInfo again to redraw. On Ok,
 * a trial without an expiry date gets one 30 days from now, saved to the license path before the
 * dialog closes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using GARTEFEN.WildRose.License;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.Windows.Control;
using GARTEFEN.WildRose.Windows.Forms;
using RENROTEC.Share;

namespace RENROTEC.Forms
{
    public partial class FormLicense : WIN_BaseForm
    {
        private const string C_ValidTitle = "License verified";
        private const string C_ValidBody = "Thank you for your purchase. All features are available under your contract.";
        private const string C_InvalidTitle = "License required";
        private const string C_InvalidBody = "The trial has limited features and duration. Contact GARTEFEN Solution for licensing.";

        public FormLicense()
        {
            InitializeComponent();
            NormalizeDesignerDpiAndRescale();

            // The columns are added after the rescale call, so the Value column is sized from the
            // list's width at that point. At the designer width of 390 it would be 390 - 150 =
            // 240.
            LstInfo.Columns.Add("Name", 140, HorizontalAlignment.Left);
            LstInfo.Columns.Add("Value", LstInfo.Width - 150, HorizontalAlignment.Left);
            InitLicenseInfo();
        }

        /// <summary>
        /// Runs at construction and again after a license is installed. Clearing the items first
        /// keeps a second run from duplicating rows.
        /// </summary>
        private void InitLicenseInfo()
        {
            if (DM_Common.License.Code == EW_LicenseValidationCode.Ok)
            {
                LbTitle.ForeColor = System.Drawing.Color.DodgerBlue;
                LbTitle.Text = C_ValidTitle;
                LbLicense.Text = C_ValidBody;
                // Both buttons are hidden only on the Ok path. The other branch does not set them,
                // so they keep the designer's visible state.
                BtnExportSerial.Visible = false;
                BtnLicense.Visible = false;
            }
            else
            {
                LbTitle.ForeColor = System.Drawing.Color.Red;
                LbTitle.Text = C_InvalidTitle;
                LbLicense.Text = C_InvalidBody;
            }

            LstInfo.Items.Clear();
            // Keeps the text before the first '+', so "1.2.3+abc" becomes "1.2.3". A version
            // without '+' is kept whole.
            string versionText = Application.ProductVersion.Split('+')[0];
            AddLicenseInfo("Product", "RENROTEC");
            AddLicenseInfo("Version", versionText);
            AddLicenseInfo("Fingerprint", DM_Common.SerialInfo.FingerprintHash);
            AddLicenseInfo("License", DM_Common.LicenseInfo.LicenseCode);
            // A null Notes becomes an empty cell.
            AddLicenseInfo("Note", DM_Common.LicenseInfo.Notes ?? string.Empty);
            AddLicenseInfo("Status", DM_Common.License.Message);
            AddLicenseInfo("E-mail", "info@contact.example");
            AddLicenseInfo("Phone", "+82-02-0000-0000");
        }

        /// <summary>
        /// The name goes in the first column and the value in the second, one row per call.
        /// </summary>
        private void AddLicenseInfo(string name, string value)
        {
            var item = new ListViewItem(name);
            item.SubItems.Add(value);
            LstInfo.Items.Add(item);
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // Only a Trial code is handled here. An Ok or any other code closes the dialog with OK
            // straight away.
            if (DM_Common.License.Code == EW_LicenseValidationCode.Trial)
            {
                // The expiry is set only once, when none is stored, so later runs keep the first
                // deadline.
                if (DM_Common.LicenseInfo.TrialExpireUtc == null)
                {
                    DM_Common.LicenseInfo.TrialExpireUtc = DateTime.UtcNow.AddDays(30);

                    WC_Result result = WL_License.SaveLicenseInfo(WL_License.GetLicensePath(), DM_Common.LicenseInfo);
                    if (result.IsFailed)
                    {
                        WWC_MessageBox.ShowError("Failed to update license information: " + result.ErrorMessage);
                        // On a failed save the dialog stays open, and the in-memory expiry is
                        // already set. A second Ok press will then skip the save.
                        return;
                    }
                }
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void BtnLicense_Click(object sender, EventArgs e)
        {
            using var open = new OpenFileDialog
            {
                Title = "Select License File",
                Filter = "License Files (*.lic)|*.lic",
                FilterIndex = 1,
                RestoreDirectory = true
            };

            if (open.ShowDialog(this) != DialogResult.OK)
                return;

            try
            {
                // The file is checked against this machine's serial info before anything is
                // copied. A rejected file leaves the installed license and DM_Common untouched.
                WL_LicenseValidationResult result = WL_License.Validate(open.FileName, DM_Common.SerialInfo);

                if (result.Code != EW_LicenseValidationCode.Ok)
                {
                    WWC_MessageBox.ShowError("License verification failed: " + result.Message);
                    return;
                }

                string savePath = WL_License.GetLicensePath();

                // Overwrites any license already at the license path.
                File.Copy(open.FileName, savePath, true);

                // The validation result replaces the shared state before the info is loaded from
                // the copied file. If that load fails, DM_Common.License is already updated but
                // LicenseInfo is not.
                DM_Common.License = result;

                WC_Result res = WL_License.LoadLicenseInfo(savePath, out var license);
                if (res.IsFailed)
                {
                    WWC_MessageBox.ShowError("License verification failed: " + res.ErrorMessage);
                    return;
                }

                DM_Common.LicenseInfo = license;

                // Redraws the header and list from the new state; on Ok this also hides the
                // install and export buttons.
                InitLicenseInfo();

                WWC_MessageBox.ShowInformation("License has been successfully verified");

            }
            catch (Exception ex)
            {
                // Catches exceptions from validation, the copy or the load, and reports them
                // without closing the dialog.
                WWC_MessageBox.ShowError("An error occurred while processing the license file: " + ex.Message);
            }
        }

        private void BtnExportSerial_Click(object sender, EventArgs e)
        {
            using var sfd = new SaveFileDialog
            {
                Title = "Select Serial Data File",
                Filter = "Serial Data Files (*.dat)|*.dat",
                FilterIndex = 1,
                RestoreDirectory = true,
                FileName = "renrotec-serial.dat"
            };
            if (sfd.ShowDialog(this) != DialogResult.OK)
                return;

            // The target path comes from the save dialog, which suggests a default file name.
            WC_Result result = WL_License.CreateSerialFile(sfd.FileName, null);
            if (result.IsFailed)
            {
                WWC_MessageBox.ShowError("Failed to export serial-data file: " + result.ErrorMessage);
                return;
            }
            WWC_MessageBox.ShowInformation("Serial-data file exported successfully.");
        }
    }
}
