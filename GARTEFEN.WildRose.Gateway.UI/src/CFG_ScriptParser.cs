/*
 * Shows and edits the parsing script path held by a WGC_ScriptParser config, with a "..." button
 * that fills the path text box from a file picker. The constructor stores the config first, builds
 * the controls, and then copies ScriptPath into the text box. Neither typing nor picking a file
 * changes the config. The edited path is written back only when the caller runs UI2Config.
 */
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.WInterface;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GARTEFEN.WildRose.Gateway.UI.Config
{
    public class CFG_ScriptParser : UserControl, IW_ConfigUI
    {
        //*****************************************************************************************
        #region << Windows Form Designer Code >>
        //*****************************************************************************************
        private IContainer components = null;

        private Button BtnScript;
        private TextBox TxtScript;
        private Label LbScript;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.BtnScript = new System.Windows.Forms.Button();
            this.TxtScript = new System.Windows.Forms.TextBox();
            this.LbScript = new System.Windows.Forms.Label();
            this.SuspendLayout();

            this.BtnScript.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.BtnScript.Location = new System.Drawing.Point(340, 23);
            this.BtnScript.Margin = new System.Windows.Forms.Padding(1);
            this.BtnScript.Name = "BtnScript";
            this.BtnScript.Size = new System.Drawing.Size(31, 27);
            this.BtnScript.TabIndex = 2;
            this.BtnScript.Text = "...";
            this.BtnScript.UseVisualStyleBackColor = true;
            this.BtnScript.Click += new System.EventHandler(this.BtnScript_Click);

            this.TxtScript.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.TxtScript.Location = new System.Drawing.Point(75, 24);
            this.TxtScript.Margin = new System.Windows.Forms.Padding(1);
            this.TxtScript.Name = "TxtScript";
            this.TxtScript.Size = new System.Drawing.Size(260, 25);
            this.TxtScript.TabIndex = 1;

            this.LbScript.AutoSize = true;
            this.LbScript.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.LbScript.Location = new System.Drawing.Point(22, 25);
            this.LbScript.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.LbScript.Name = "LbScript";
            this.LbScript.Size = new System.Drawing.Size(45, 19);
            this.LbScript.TabIndex = 0;
            this.LbScript.Text = "Script";

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.BtnScript);
            this.Controls.Add(this.TxtScript);
            this.Controls.Add(this.LbScript);
            this.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "CFG_Xslt";
            this.Size = new System.Drawing.Size(420, 67);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        //*****************************************************************************************
        #region << Methods >>
        //*****************************************************************************************
        protected WGC_ScriptParser Config { get; private set; }

        /// <summary>
        /// Config must be assigned before Config2UI runs, because Config2UI reads ScriptPath from
        /// it.
        /// </summary>
        public CFG_ScriptParser(WGC_ScriptParser config)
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
            this.TxtScript.Text = this.Config.ScriptPath;
        }
        /// <summary>
        /// Stores the text exactly as typed or picked, empty text included, with no check that the
        /// file exists.
        /// </summary>
        public void UI2Config()
        {
            this.Config.ScriptPath = this.TxtScript.Text;
        }

        private void BtnScript_Click(Object sender, EventArgs e)
        {
            // A null or empty ScriptFilter falls back to "*.*". For example, "*.lua" gives the
            // filter "Parsing script files (*.lua)|*.lua": the description, then a bar, then the
            // pattern.
            string filter = (String.IsNullOrEmpty(this.Config.ScriptFilter)) ? "*.*" : this.Config.ScriptFilter;

            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "Select parsing script file";
            dialog.Filter = $"Parsing script files ({filter})|{filter}";
            dialog.Multiselect = false;
            // If the user cancels, the text box is left as it was.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.TxtScript.Text = dialog.FileName;
            }
        }
        #endregion
    }
}
