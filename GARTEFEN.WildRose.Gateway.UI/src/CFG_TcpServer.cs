/*
 * Edits the listen port and inactivity timeout of a WGC_TcpServer config through two integer-only
 * decimal boxes. The constructor saves the config, builds the controls, and then fills them
 * through Config2UI. UI2Config writes both values back into the shared config object, and the
 * caller must call it for any edits to take effect.
 */
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.WInterface;
using System.ComponentModel;
using System.Windows.Forms;

namespace GARTEFEN.WildRose.Gateway.UI.Config
{
    public class CFG_TcpServer : UserControl, IW_ConfigUI
    {
        //*****************************************************************************************
        #region << Windows Form Designer Code >>
        //*****************************************************************************************
        private IContainer components = null;

        private GARTEFEN.WildRose.Windows.Control.WWC_DecimalBox DecTimeout;
        private System.Windows.Forms.Label LbTimeout;
        private GARTEFEN.WildRose.Windows.Control.WWC_DecimalBox DecPort;
        private System.Windows.Forms.Label LbPort;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer defaults of port 6001 and timeout 5 are placeholders that Config2UI
        /// overwrites with the configured values.
        /// </summary>
        private void InitializeComponent()
        {
            this.DecTimeout = new GARTEFEN.WildRose.Windows.Control.WWC_DecimalBox();
            this.LbTimeout = new System.Windows.Forms.Label();
            this.DecPort = new GARTEFEN.WildRose.Windows.Control.WWC_DecimalBox();
            this.LbPort = new System.Windows.Forms.Label();
            this.SuspendLayout();

            this.DecTimeout.AllowDecimal = false;
            this.DecTimeout.AllowNegative = false;
            this.DecTimeout.Double = 5D;
            this.DecTimeout.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.DecTimeout.Integer = 5;
            this.DecTimeout.Location = new System.Drawing.Point(204, 53);
            this.DecTimeout.Margin = new System.Windows.Forms.Padding(2);
            this.DecTimeout.Name = "DecTimeout";
            this.DecTimeout.Size = new System.Drawing.Size(70, 25);
            this.DecTimeout.TabIndex = 3;
            this.DecTimeout.Text = "5";
            this.DecTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.LbTimeout.AutoSize = true;
            this.LbTimeout.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.LbTimeout.Location = new System.Drawing.Point(24, 55);
            this.LbTimeout.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LbTimeout.Name = "LbTimeout";
            this.LbTimeout.Size = new System.Drawing.Size(173, 19);
            this.LbTimeout.TabIndex = 2;
            this.LbTimeout.Text = "Inactivity timeout seconds";

            this.DecPort.AllowDecimal = false;
            this.DecPort.AllowNegative = false;
            this.DecPort.Double = 6001D;
            this.DecPort.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.DecPort.Integer = 6001;
            this.DecPort.Location = new System.Drawing.Point(107, 21);
            this.DecPort.Margin = new System.Windows.Forms.Padding(2);
            this.DecPort.Name = "DecPort";
            this.DecPort.Size = new System.Drawing.Size(70, 25);
            this.DecPort.TabIndex = 1;
            this.DecPort.Text = "6001";
            this.DecPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.LbPort.AutoSize = true;
            this.LbPort.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.LbPort.Location = new System.Drawing.Point(24, 21);
            this.LbPort.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LbPort.Name = "LbPort";
            this.LbPort.Size = new System.Drawing.Size(76, 19);
            this.LbPort.TabIndex = 0;
            this.LbPort.Text = "Listen Port";

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.DecTimeout);
            this.Controls.Add(this.LbTimeout);
            this.Controls.Add(this.DecPort);
            this.Controls.Add(this.LbPort);
            this.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "CFG_TcpServer";
            this.Size = new System.Drawing.Size(420, 98);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        //*****************************************************************************************
        #region << Methods >>
        //*****************************************************************************************
        protected WGC_TcpServer Config { get; private set; }

        public CFG_TcpServer(WGC_TcpServer config)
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
            this.DecPort.Integer = this.Config.ListenPort;
            this.DecTimeout.Integer = this.Config.InactivitySeconds;
        }

        /// <summary>
        /// Values are taken from each box's Integer property, with no range check on the port.
        /// </summary>
        public void UI2Config()
        {
            this.Config.ListenPort = this.DecPort.Integer;
            this.Config.InactivitySeconds = this.DecTimeout.Integer;
        }
        #endregion
    }
}
