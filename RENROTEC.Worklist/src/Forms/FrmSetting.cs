/*
 * Runs a settings dialog with a column of menu buttons on the left and a page area on the right.
 * Each AddMenu call creates a button and pairs it with a settings UserControl in _MenuMap. A menu
 * click marks that button as selected and swaps its page into PnConfig. OK asks every page that
 * implements IW_ConfigUI to write its values back through UI2Config, then closes with
 * DialogResult.OK. Exit and Cancel add no handler of their own here and never call UI2Config.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GARTEFEN.WildRose.Windows.Forms;
using RENROTEC.Worklist.Config;
using RENROTEC.Worklist.ConfigUC;
using GARTEFEN.WildRose.WInterface;
using RENROTEC.Worklist.Properties;
using RENROTEC.Worklist.Pacs;

namespace RENROTEC.Worklist.Forms
{
    public partial class FrmSetting : WIN_BaseForm
    {
        /// <summary>
        /// Holds the page now in PnConfig, so ShowConfig can see by reference that a page is
        /// already showing and skip rebuilding it.
        /// </summary>
        UserControl _CurrentConfig;
        /// <summary>
        /// Pairs each menu button with its settings page; the click handler finds a page here, and
        /// OK walks every pair.
        /// </summary>
        readonly Dictionary<Button, UserControl> _MenuMap = new Dictionary<Button, UserControl>();

        public FrmSetting(DMW_Config config, DMW_PacsConfig pacCofig)
        {
            InitializeComponent();
            this.NormalizeDesignerDpiAndRescale();  //  ← DPI 스케일 정규화(옵션)
            this.EnableNCCaption(true, 55);
            // Each button is as wide as PnMenu (120) and 80 high, so the flow panel gives each one
            // its own row; 470 of height fits five full rows (5 × 80 = 400, while six would need
            // 480).
            AddMenu("BASIC", new UCC_Basic(config));
            AddMenu("PACS", new UCC_PACS(pacCofig));
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Selects a page only once the form is shown, by clicking the first button the map
            // yields; with no menus PnConfig stays empty.
            if (_MenuMap.Count > 0)
            {
                _MenuMap.Keys.First().PerformClick();
            }
        }

        protected void AddMenu(string menuTitle, UserControl config)
        {
            var button = new Button
            {
                BackColor = System.Drawing.Color.White,
                Width = PnMenu.Width,
                Height = 80,
            };
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderSize = 0;
            button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            button.Font = new System.Drawing.Font("impact", 15F);
            button.ForeColor = System.Drawing.Color.FromArgb(84, 84, 84);
            button.Name = menuTitle;
            // The Tag string "Normal" or "Selected" is the selection state that the hover handlers
            // read.
            button.Tag = "Normal";
            button.Text = menuTitle;
            button.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            button.BackgroundImageLayout = ImageLayout.Stretch;    // ← 상단 줄무늬 방지
            
            button.Click += MenuButton_Click;
            button.MouseEnter += MenuButton_MouseEnter;
            button.MouseLeave += MenuButton_MouseLeave;
            PnMenu.Controls.Add(button);
            _MenuMap[button] = config;
        }

        private void MenuButton_Click(object sender, EventArgs e)
        {
            var button = sender as Button;
            if (button == null)
            {
                return;
            }

            if (!_MenuMap.TryGetValue(button, out var config))
            {
                return;
            }

            // Resets every menu button first, so only the clicked one ends up marked and
            // highlighted.
            foreach (var btn in PnMenu.Controls.OfType<Button>())
            {
                btn.Tag = "Normal";
                btn.BackColor = System.Drawing.Color.White;
                btn.BackgroundImage = null;
            }

            button.Tag = "Selected";
            button.BackgroundImage = Properties.Resources.MenuButtonBack;

            ShowConfig(config);
        }

        private void MenuButton_MouseLeave(object sender, EventArgs e)
        {
            var button = sender as Button;
            if (button != null)
            {
                // A selected button keeps its highlight when the mouse leaves.
                if ((string)button.Tag != "Selected")
                {
                    button.BackgroundImage = null;
                    button.BackColor = System.Drawing.Color.White;
                }
            }
        }

        private void MenuButton_MouseEnter(object sender, EventArgs e)
        {
            var button = sender as Button;
            if (button != null)
            {
                if ((string)button.Tag != "Selected")
                {
                    button.BackgroundImage = Properties.Resources.MenuButtonBack;
                    button.BackgroundImageLayout = ImageLayout.Stretch;
                }
            }
        }

        private void ShowConfig(UserControl config)
        {
            if (_CurrentConfig == config)
            {
                return;
            }

            // Clear only detaches the old page; it stays in _MenuMap with its edited values, so it
            // can be shown again and is still saved on OK.
            PnConfig.Controls.Clear();
            config.Location = new System.Drawing.Point(0, 0);
            config.Anchor = AnchorStyles.Left | AnchorStyles.Top;
            PnConfig.Controls.Add(config);
            _CurrentConfig = config;
        }

        private void BtnExit_Click(object sender, EventArgs e)
        {
            // Exit goes through the Cancel button's click, so both close the same way.
            BtnCancel.PerformClick();
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // Saves every page, including ones never opened; pages that don't implement
            // IW_ConfigUI are skipped.
            foreach (var item in _MenuMap)
            {
                if (item.Value is IW_ConfigUI configUI)
                {
                    configUI.UI2Config();
                }
            }

            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
    }
}
