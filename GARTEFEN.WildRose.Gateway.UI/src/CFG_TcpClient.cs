/*
 * Edits the server IP, server port and inactivity timeout of a WGC_TcpClient config. It uses a
 * text box and two decimal boxes that have decimals and negatives turned off. The constructor
 * keeps the config, lays out the controls, and then loads the current values through Config2UI.
 * UI2Config copies the edited values back into the same config object, and nothing is saved until
 * the caller invokes it.
 */
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.WInterface;
using System.ComponentModel;
using System.Windows.Forms;

namespace GARTEFEN.WildRose.Gateway.UI.Config
{
    public class CFG_TcpClient : UserControl, IW_ConfigUI
    {
        //*****************************************************************************************
        #region << Windows Form Designer Code >>
        //*****************************************************************************************
        private IContainer components = null;

        private GARTEFEN.WildRose.Windows.Control.WWC_DecimalBox DecTimeout;
        private System.Windows.Forms.Label LbTimeout;
        private GARTEFEN.WildRose.Windows.Control.WWC_DecimalBox DecPort;
        private System.Windows.Forms.Label LbPort;
        private System.Windows.Forms.Label LbServerIP;
        private System.Windows.Forms.TextBox TxtServerIP;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer values (timeout 5, port 6001) show only until Config2UI replaces them with
        /// the config's values.
        /// </summary>
        private void InitializeComponent()
        {
            this.DecTimeout = new GARTEFEN.WildRose.Windows.Control.WWC_DecimalBox();
            this.LbTimeout = new System.Windows.Forms.Label();
            this.DecPort = new GARTEFEN.WildRose.Windows.Control.WWC_DecimalBox();
            this.LbPort = new System.Windows.Forms.Label();
            this.LbServerIP = new System.Windows.Forms.Label();
            this.TxtServerIP = new System.Windows.Forms.TextBox();
            this.SuspendLayout();

            this.DecTimeout.AllowDecimal = false;
            this.DecTimeout.AllowNegative = false;
            this.DecTimeout.Double = 5D;
            this.DecTimeout.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.DecTimeout.Integer = 5;
            this.DecTimeout.Location = new System.Drawing.Point(204, 83);
            this.DecTimeout.Margin = new System.Windows.Forms.Padding(2);
            this.DecTimeout.Name = "DecTimeout";
            this.DecTimeout.Size = new System.Drawing.Size(70, 25);
            this.DecTimeout.TabIndex = 5;
            this.DecTimeout.Text = "5";
            this.DecTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.LbTimeout.AutoSize = true;
            this.LbTimeout.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.LbTimeout.Location = new System.Drawing.Point(22, 85);
            this.LbTimeout.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LbTimeout.Name = "LbTimeout";
            this.LbTimeout.Size = new System.Drawing.Size(173, 19);
            this.LbTimeout.TabIndex = 4;
            this.LbTimeout.Text = "Inactivity timeout seconds";

            this.DecPort.AllowDecimal = false;
            this.DecPort.AllowNegative = false;
            this.DecPort.Double = 6001D;
            this.DecPort.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.DecPort.Integer = 6001;
            this.DecPort.Location = new System.Drawing.Point(106, 52);
            this.DecPort.Margin = new System.Windows.Forms.Padding(2);
            this.DecPort.Name = "DecPort";
            this.DecPort.Size = new System.Drawing.Size(70, 25);
            this.DecPort.TabIndex = 3;
            this.DecPort.Text = "6001";
            this.DecPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.LbPort.AutoSize = true;
            this.LbPort.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.LbPort.Location = new System.Drawing.Point(22, 52);
            this.LbPort.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LbPort.Name = "LbPort";
            this.LbPort.Size = new System.Drawing.Size(79, 19);
            this.LbPort.TabIndex = 2;
            this.LbPort.Text = "Server Port";

            this.LbServerIP.AutoSize = true;
            this.LbServerIP.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.LbServerIP.Location = new System.Drawing.Point(36, 19);
            this.LbServerIP.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.LbServerIP.Name = "LbServerIP";
            this.LbServerIP.Size = new System.Drawing.Size(65, 19);
            this.LbServerIP.TabIndex = 0;
            this.LbServerIP.Text = "Server IP";

            this.TxtServerIP.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.TxtServerIP.Location = new System.Drawing.Point(106, 19);
            this.TxtServerIP.Margin = new System.Windows.Forms.Padding(1);
            this.TxtServerIP.Name = "TxtServerIP";
            this.TxtServerIP.Size = new System.Drawing.Size(120, 25);
            this.TxtServerIP.TabIndex = 1;

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.LbServerIP);
            this.Controls.Add(this.TxtServerIP);
            this.Controls.Add(this.DecTimeout);
            this.Controls.Add(this.LbTimeout);
            this.Controls.Add(this.DecPort);
            this.Controls.Add(this.LbPort);
            this.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "CFG_TcpClient";
            this.Size = new System.Drawing.Size(420, 127);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        //*****************************************************************************************
        #region << Methods >>
        //*****************************************************************************************
        protected WGC_TcpClient Config { get; private set; }

        public CFG_TcpClient(WGC_TcpClient config)
        {
            this.Config = config;
            InitializeComponent();
            if (!DesignMode)
            {
                InitializeUI();
                Config2UI();
            }
        }

        public void InitializeUI()
        {
        }

        public void Config2UI()
        {
            this.TxtServerIP.Text = this.Config.ServerIP;
            this.DecPort.Integer = this.Config.ServerPort;
            this.DecTimeout.Integer = this.Config.InactivitySeconds;
        }

        /// <summary>
        /// The IP is stored as raw text without parsing. The port and timeout come from each box's
        /// Integer property.
        /// </summary>
        public void UI2Config()
        {
            this.Config.ServerIP = this.TxtServerIP.Text;
            this.Config.ServerPort = this.DecPort.Integer;
            this.Config.InactivitySeconds = this.DecTimeout.Integer;
        }
        #endregion
    }
}
