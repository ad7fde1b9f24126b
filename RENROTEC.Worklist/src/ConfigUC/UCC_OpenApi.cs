/*
 * Shows only a placeholder label; unlike UCC_Basic, it takes no config and does not implement
 * IW_ConfigUI.
 */
using GARTEFEN.WildRose.WInterface;
using GARTEFEN.WildRose.Windows.Control;
using GARTEFEN.WildRose.Windows.Utility;
using RENROTEC.Worklist.Config;

namespace RENROTEC.Worklist.ConfigUC;
public partial class UCC_OpenApi : UserControl
{
    public UCC_OpenApi()
    {
        InitializeComponent();
    }

}
