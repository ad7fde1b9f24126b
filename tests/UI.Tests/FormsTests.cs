/*
 * Builds real forms without showing them and checks their controls, which are found by name
 * anywhere in the control tree. Covers the new-gateway picker, the settings form while in trial,
 * and the licence form.
 */
using System.Reflection;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.Windows.Control;
using RENROTEC.Forms;
using RENROTEC.Share;

namespace UI.Tests;

public class FormsTests
{
    private static T Find<T>(System.Windows.Forms.Control ui, string name) where T : System.Windows.Forms.Control
    {
        // Single throws when the name is missing or appears twice, so a renamed control fails the
        // test.
        return (T)ui.Controls.Find(name, true).Single();
    }

    [Fact]
    public void NewGateway_VendorThenModelListsTypes_OkReturnsThePick()
    {
        using var form = new FormNewGateway();
        var vendors = Find<WWC_ListBox>(form, "LbxVendor");
        int gartefen = vendors.FindData(EW_Vendor.GARTEFENSolution);
        Assert.True(gartefen >= 0);
        // Picking a vendor fills the model list, and picking a model fills the type list.
        vendors.SelectedIndex = gartefen;
        var models = Find<WWC_ListBox>(form, "LbxModel");
        Assert.True(models.Items.Count > 0);
        models.SelectedIndex = 0;
        var types = Find<WWC_ListBox>(form, "LbxType");
        // No serial type here: the first type is preselected.
        Assert.Equal(0, types.SelectedIndex);

        // The private OK handler is called through reflection to act like a click without showing
        // the form.
        typeof(FormNewGateway).GetMethod("BtnOk_Click", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(form, new object[] { form, EventArgs.Empty });
        Assert.Equal(DialogResult.OK, form.DialogResult);
        // The form exposes the chosen vendor and the type that is selected in the type list.
        Assert.Equal((EW_Vendor.GARTEFENSolution, types.GetSelectedData(EW_ReceiverType.None)), (form.Vendor, form.Type));
        Assert.NotEqual(EW_ReceiverType.None, form.Type);
    }

    [Fact]
    public void Setting_InTrial_ServiceModeAutoStartAndRealTimeLogAreDisabled()
    {
        // Precondition: DM_Common is in trial, which the settings form checks when it is built.
        Assert.True(DM_Common.IsTrial);
        using var form = new FormSetting(new DM_Config());
        Assert.False(Find<RadioButton>(form, "RdoModeService").Enabled);
        Assert.False(Find<CheckBox>(form, "ChkAutoStart").Enabled);
        Assert.False(Find<CheckBox>(form, "ChkRTL").Enabled);
        // None (no logging) is never offered.
        Assert.Equal(-1, Find<WWC_ComboBox>(form, "CboLogLevel").FindData(Microsoft.Extensions.Logging.LogLevel.None));
        Assert.NotNull(form.Icon);
    }

    [Fact]
    public void License_ShowsTrialStateAndFingerprint()
    {
        using var form = new FormLicense();
        // The title asks for a licence, and the info rows are keyed by their first column and read
        // from their second.
        Assert.Equal("License required", Find<Label>(form, "LbTitle").Text);
        var rows = Find<ListView>(form, "LstInfo").Items.Cast<ListViewItem>().ToDictionary(i => i.Text, i => i.SubItems[1].Text);
        // The Fingerprint row shows this machine's hash, and Version must not be empty.
        Assert.Equal(DM_Common.SerialInfo.FingerprintHash, rows["Fingerprint"]);
        Assert.False(string.IsNullOrEmpty(rows["Version"]));
    }
}
