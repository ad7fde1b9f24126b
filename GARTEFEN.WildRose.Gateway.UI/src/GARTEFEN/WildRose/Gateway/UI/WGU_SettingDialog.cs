/*
 * Shows a borderless modal dialog for editing a WGC_ConfigContainer, with a left menu of buttons
 * and a right panel that holds the editing control of the chosen section. The constructor asks
 * WGU_SettingUIFactory for a control per config and registers each through AddMenu in _MenuMap.
 * Menu clicks restyle the buttons and swap the shown control into PnConfig. Restore reloads every
 * section control, and Ok pushes every section back into its config before EnsureAll runs.
 * Dragging the form or title moves the window.
 */
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.WInterface;
using GARTEFEN.WildRose.Windows.Control;
using GARTEFEN.WildRose.Windows.Utility;
using System.Linq;

namespace GARTEFEN.WildRose.Gateway.UI
{
    /// <summary>
    /// Borderless settings dialog with one menu button and one editing panel per config section.
    /// </summary>
    public class WGU_SettingDialog : Form
    {
        private Label LbTitle;
        private Panel PnConfig;
        private FlowLayoutPanel PnMenu;
        private WWC_ImageButton BtnClose;
        private PictureBox pictureBox1;
        private WWC_ImageButton BtnRestore;
        private WWC_ImageButton BtnOk;
        private WWC_ImageButton BtnCancel;
        /// <summary>
        /// Keys are menu buttons and values their section controls; OnShown selects the first key,
        /// and Restore and Ok walk every entry.
        /// </summary>
        private readonly Dictionary<Button, UserControl> _MenuMap = new();
        /// <summary>
        /// Null until the first ShowConfig; compared by reference to skip reshowing the same
        /// control.
        /// </summary>
        private UserControl _CurrentConfig;
        private WGC_ConfigContainer _ConfigContainer;
        private System.ComponentModel.IContainer components = null;

        public WGU_SettingDialog(WGC_ConfigContainer container)
        {
            InitializeComponent();
            _ConfigContainer = container;

            foreach (var config in container)
            {
                // The title from the factory becomes both the button's Name and Text.
                var ui = WGU_SettingUIFactory.Create(config, out var menuTitle);
                // A config that the factory cannot build a UI for gets no menu entry.
                if (ui != null)
                {
                    AddMenu(menuTitle, ui);
                }
            }
        }

        /// <summary>
        /// Returns true only for Ok. Cancel, Escape and the close button all give false.
        /// </summary>
        public static bool ShowSettingDialog(WGC_ConfigContainer container, IWin32Window owner)
        {
            using WGU_SettingDialog settingDialog = new WGU_SettingDialog(container);
            // The result is read before the using declaration disposes the dialog.
            return settingDialog.ShowDialog(owner) == DialogResult.OK;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Showing the first section on open keeps the config panel from starting empty. With
            // no sections, nothing is selected.
            if (_MenuMap.Count > 0)
            {
                var firstButton = _MenuMap.Keys.First();
                // Going through PerformClick runs MenuButton_Click, so the first button gets its
                // selected styling as well as its panel.
                firstButton.PerformClick();
            }
        }

        public void SetTitle(string title)
        {
            LbTitle.Text = title;
        }

        /// <summary>
        /// Makes PnMenu rerun its top-down flow layout of the menu buttons.
        /// </summary>
        protected void RefrshMenu()
        {
            PnMenu.PerformLayout();
        }

        protected void AddMenu(string menuTitle, UserControl config)
        {

            // Matching the menu width and using a top-down, non-wrapping flow stacks the buttons
            // in one full-width column.
            var button = new Button()
            {
                BackColor = Color.White,
                Width = PnMenu.Width,
                Height = 65,
            };
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderSize = 0;
            button.FlatAppearance.MouseDownBackColor = Color.Transparent;
            button.FlatAppearance.MouseOverBackColor = Color.Transparent;
            button.Font = new Font("impact", 15);
            button.ForeColor = Color.FromArgb(84, 84, 84);

            button.Name = menuTitle;
            // Every new button starts as "Normal", so the hover handlers will restyle it until it
            // is clicked.
            button.Tag = "Normal";
            button.Text = menuTitle;
            button.Margin = new Padding(0, 0, 0, 0);
            button.BackgroundImageLayout = ImageLayout.Stretch;

            button.Click += MenuButton_Click;
            button.MouseEnter += MenuButton_MouseEnter;
            button.MouseLeave += MenuButton_MouseLeave;
            PnMenu.Controls.Add(button);
            // Registration happens after the button is in PnMenu, so the button is already visible
            // in the menu.
            _MenuMap[button] = config;
        }

        private void MenuButton_Click(object? sender, EventArgs e)
        {
            var button = sender as Button;
            if (button == null)
                return;

            // Only buttons added by AddMenu have an entry here.
            if (!_MenuMap.TryGetValue(button, out var config))
                return;

            // Only PnMenu children are reset; Ok, Cancel, Restore and the close button sit on the
            // form itself and are untouched.
            foreach (var b in PnMenu.Controls.OfType<Button>())
            {
                var k = (Control)b;
                // The Tag marks which button is selected. The hover handlers read it so the
                // selected button keeps its background when the mouse leaves.
                k.Tag = "Normal";
                k.BackColor = Color.White;
                k.BackgroundImage = null;
            }
            button.Tag = "Selected";
            // The selected look is the stretched background image over the white back color.
            button.BackgroundImage = Properties.Resources.bt_bg;

            ShowConfig(config);
        }

        private void MenuButton_MouseLeave(object? sender, EventArgs e)
        {
            var button = sender as Button;
            // A selected button keeps its highlight and is never reset here.
            if (button != null && ((string?)button.Tag) != "Selected")
            {
                button.BackgroundImage = null;
                button.BackColor = Color.White;
            }
        }

        private void MenuButton_MouseEnter(object? sender, EventArgs e)
        {
            var button = sender as Button;
            if (button != null && ((string?)button.Tag) != "Selected")
            {
                button.BackgroundImage = Properties.Resources.bt_bg;
                // Layout is set again so the hover image stretches like the selected one.
                button.BackgroundImageLayout = ImageLayout.Stretch;
            }
        }

        private void ShowConfig(UserControl config)
        {
            // Clicking the section that is already shown does nothing. Clear only detaches the
            // previous panel without disposing it, so the same control can be shown again later
            // from _MenuMap.
            if (_CurrentConfig == config)
                return;
            // PnConfig holds at most one section control at a time.
            PnConfig.Controls.Clear();
            config.Location = new Point(0, 0);
            config.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            // With PnConfig's AutoScroll, a control larger than 430 by 465 gets scrollbars instead
            // of being clipped.
            PnConfig.Controls.Add(config);
            _CurrentConfig = config;
        }



        /// <summary>
        /// Every section is reloaded, not only the one shown, and the dialog stays open.
        /// </summary>
        private void BtnRestore_Click(object? sender, EventArgs e)
        {
            foreach (var kv in _MenuMap)
            {
                // Controls that do not implement IW_ConfigUI have no stored values to reload, so
                // they are skipped.
                if (kv.Value is IW_ConfigUI configUI)
                    configUI.Config2UI();
            }
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            foreach (var kv in _MenuMap)
            {
                if (kv.Value is IW_ConfigUI configUI)
                    configUI.UI2Config();
            }
            // This runs only after every section has copied its edited values into its config.
            _ConfigContainer.EnsureAll(null);
            // Setting DialogResult before Close makes ShowDialog return OK, which
            // ShowSettingDialog turns into true.
            DialogResult = DialogResult.OK;
            Close();
        }


        /// <summary>
        /// No UI2Config call runs, so edits stay only in the section controls and the configs are
        /// left as they were.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void WG_SettingUI_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag; other buttons pass through without effect.
            if (e.Button == MouseButtons.Left)
            {
                WIN_API.ReleaseCapture();
                // Releasing the mouse capture and then sending a caption hit lets Windows drag the
                // borderless form as if the press were on a title bar.
                WIN_API.SendMessage(Handle, WIN_API.WM_NCLBUTTONDOWN, WIN_API.HT_CAPTION, 0);
            }
        }

        /// <summary>
        /// The label covers part of the title row and takes its own mouse-downs, so it repeats the
        /// form's drag code.
        /// </summary>
        private void LbTitle_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                WIN_API.ReleaseCapture();
                WIN_API.SendMessage(Handle, WIN_API.WM_NCLBUTTONDOWN, WIN_API.HT_CAPTION, 0);
            }
        }

        /// <summary>
        /// Behaves the same as Cancel, giving the same false result from ShowSettingDialog.
        /// </summary>
        private void BtnClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 550 by 600 window: a title row of 55 pixels, the 120-wide menu and the
        /// 430-wide config panel side by side below it, both 465 high, and the action buttons at y
        /// 534. The Ok and Cancel buttons are bound to Enter and Escape.
        /// </summary>
        private void InitializeComponent()
        {
            LbTitle = new Label();
            PnConfig = new Panel();
            PnMenu = new FlowLayoutPanel();
            BtnClose = new WWC_ImageButton();
            pictureBox1 = new PictureBox();
            BtnRestore = new WWC_ImageButton();
            BtnOk = new WWC_ImageButton();
            BtnCancel = new WWC_ImageButton();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // LbTitle
            // 
            LbTitle.AutoSize = true;
            LbTitle.Font = new Font("Impact", 22F);
            LbTitle.ForeColor = Color.FromArgb(84, 84, 84);
            LbTitle.Location = new Point(60, 8);
            LbTitle.Margin = new Padding(2, 0, 2, 0);
            LbTitle.Name = "LbTitle";
            LbTitle.Size = new Size(104, 37);
            LbTitle.TabIndex = 0;
            LbTitle.Text = "CONFIG";
            LbTitle.MouseDown += LbTitle_MouseDown;
            // 
            // PnConfig
            // 
            PnConfig.AutoScroll = true;
            PnConfig.BackColor = Color.Gainsboro;
            PnConfig.Location = new Point(120, 55);
            PnConfig.Margin = new Padding(0);
            PnConfig.Name = "PnConfig";
            PnConfig.Size = new Size(430, 465);
            PnConfig.TabIndex = 3;
            // 
            // PnMenu
            // 
            PnMenu.AutoScroll = true;
            PnMenu.BackColor = Color.White;
            PnMenu.FlowDirection = FlowDirection.TopDown;
            PnMenu.Location = new Point(0, 55);
            PnMenu.Margin = new Padding(0);
            PnMenu.Name = "PnMenu";
            PnMenu.Size = new Size(120, 465);
            PnMenu.TabIndex = 2;
            PnMenu.WrapContents = false;
            // 
            // BtnClose
            // 
            BtnClose.BackColor = Color.Transparent;
            BtnClose.FlatAppearance.BorderSize = 0;
            BtnClose.FlatStyle = FlatStyle.Flat;
            BtnClose.HoverImage = Gateway.UI.Properties.Resources.BtnTopExit_On;
            BtnClose.Location = new Point(490, 4);
            BtnClose.Margin = new Padding(2);
            BtnClose.Name = "BtnClose";
            BtnClose.NormalImage = Gateway.UI.Properties.Resources.BtnTopExit;
            BtnClose.Size = new Size(45, 45);
            BtnClose.TabIndex = 9;
            BtnClose.Text = "BtnClose";
            BtnClose.UseVisualStyleBackColor = false;
            BtnClose.Click += BtnClose_Click;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Gateway.UI.Properties.Resources.title_icon;
            pictureBox1.Location = new Point(13, 6);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(42, 42);
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 10;
            pictureBox1.TabStop = false;
            // 
            // BtnRestore
            // 
            BtnRestore.AutoSize = true;
            BtnRestore.BackColor = Color.Transparent;
            BtnRestore.FlatAppearance.BorderSize = 0;
            BtnRestore.FlatStyle = FlatStyle.Flat;
            BtnRestore.HoverImage = Gateway.UI.Properties.Resources.restore_on;
            BtnRestore.Location = new Point(15, 534);
            BtnRestore.Name = "BtnRestore";
            BtnRestore.NormalImage = Gateway.UI.Properties.Resources.restore_bt;
            BtnRestore.Size = new Size(158, 55);
            BtnRestore.TabIndex = 11;
            BtnRestore.Text = "Restore";
            BtnRestore.UseVisualStyleBackColor = false;
            BtnRestore.Click += BtnRestore_Click;
            // 
            // BtnOk
            // 
            BtnOk.AutoSize = true;
            BtnOk.BackColor = Color.Transparent;
            BtnOk.FlatAppearance.BorderSize = 0;
            BtnOk.FlatStyle = FlatStyle.Flat;
            BtnOk.HoverImage = Gateway.UI.Properties.Resources.ok_on;
            BtnOk.Location = new Point(251, 534);
            BtnOk.Name = "BtnOk";
            BtnOk.NormalImage = Gateway.UI.Properties.Resources.ok_bt;
            BtnOk.Size = new Size(136, 55);
            BtnOk.TabIndex = 12;
            BtnOk.Text = "Ok";
            BtnOk.UseVisualStyleBackColor = false;
            BtnOk.Click += BtnOk_Click;
            // 
            // BtnCancel
            // 
            BtnCancel.AutoSize = true;
            BtnCancel.BackColor = Color.Transparent;
            BtnCancel.FlatAppearance.BorderSize = 0;
            BtnCancel.FlatStyle = FlatStyle.Flat;
            BtnCancel.HoverImage = Gateway.UI.Properties.Resources.cancel_on;
            BtnCancel.Location = new Point(396, 534);
            BtnCancel.Name = "BtnCancel";
            BtnCancel.NormalImage = Gateway.UI.Properties.Resources.cancel_bt;
            BtnCancel.Size = new Size(137, 55);
            BtnCancel.TabIndex = 13;
            BtnCancel.Text = "Cancel";
            BtnCancel.UseVisualStyleBackColor = false;
            BtnCancel.Click += BtnCancel_Click;
            // 
            // WGU_SettingDialog
            // 
            AcceptButton = BtnOk;
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.White;
            CancelButton = BtnCancel;
            ClientSize = new Size(550, 600);
            Controls.Add(BtnCancel);
            Controls.Add(BtnOk);
            Controls.Add(BtnRestore);
            Controls.Add(pictureBox1);
            Controls.Add(BtnClose);
            Controls.Add(PnMenu);
            Controls.Add(PnConfig);
            Controls.Add(LbTitle);
            Font = new Font("맑은 고딕", 10F);
            FormBorderStyle = FormBorderStyle.None;
            Margin = new Padding(2);
            Name = "WGU_SettingDialog";
            Padding = new Padding(1);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Setting";
            MouseDown += WG_SettingUI_MouseDown;
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

    }
}
