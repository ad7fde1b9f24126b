namespace RENROTEC.Worklist.MainUC
{
    partial class UCM_Order
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.DtpStart = new System.Windows.Forms.DateTimePicker();
            this.DtpEnd = new System.Windows.Forms.DateTimePicker();
            this.TxtFilter1 = new GARTEFEN.WildRose.Windows.Control.WWC_TextBox();
            this.BtnSearch = new System.Windows.Forms.Button();
            this.TxtFilter2 = new GARTEFEN.WildRose.Windows.Control.WWC_TextBox();
            this.TxtFilter3 = new GARTEFEN.WildRose.Windows.Control.WWC_TextBox();
            this.LstOrder = new RENROTEC.Worklist.Controls.DMW_OrderListView();
            this.Btn3M = new System.Windows.Forms.Button();
            this.Btn1M = new System.Windows.Forms.Button();
            this.Btn2W = new System.Windows.Forms.Button();
            this.Btn1W = new System.Windows.Forms.Button();
            this.BtnY = new System.Windows.Forms.Button();
            this.BtnT = new System.Windows.Forms.Button();
            this.CboFilter1 = new GARTEFEN.WildRose.Windows.Control.WWC_ComboBox();
            this.CboFilter2 = new GARTEFEN.WildRose.Windows.Control.WWC_ComboBox();
            this.CboFilter3 = new GARTEFEN.WildRose.Windows.Control.WWC_ComboBox();
            this.CboGender = new GARTEFEN.WildRose.Windows.Control.WWC_ComboBox();
            this.BtnMatch = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // DtpStart
            // 
            this.DtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DtpStart.Location = new System.Drawing.Point(10, 38);
            this.DtpStart.Name = "DtpStart";
            this.DtpStart.Size = new System.Drawing.Size(110, 25);
            this.DtpStart.TabIndex = 6;
            // 
            // DtpEnd
            // 
            this.DtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DtpEnd.Location = new System.Drawing.Point(124, 38);
            this.DtpEnd.Name = "DtpEnd";
            this.DtpEnd.Size = new System.Drawing.Size(110, 25);
            this.DtpEnd.TabIndex = 7;
            // 
            // TxtFilter1
            // 
            this.TxtFilter1.EnterKeyAction = GARTEFEN.WildRose.Windows.Control.WWC_TextBox.EW_TextBoxAction.ClickButton;
            this.TxtFilter1.EnterKeyTargetButton = this.BtnSearch;
            this.TxtFilter1.EscKeyAction = GARTEFEN.WildRose.Windows.Control.WWC_TextBox.EW_TextBoxAction.ClearText;
            this.TxtFilter1.Location = new System.Drawing.Point(243, 38);
            this.TxtFilter1.Name = "TxtFilter1";
            this.TxtFilter1.Size = new System.Drawing.Size(121, 25);
            this.TxtFilter1.TabIndex = 9;
            // 
            // BtnSearch
            // 
            this.BtnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnSearch.Location = new System.Drawing.Point(738, 7);
            this.BtnSearch.Name = "BtnSearch";
            this.BtnSearch.Size = new System.Drawing.Size(75, 56);
            this.BtnSearch.TabIndex = 17;
            this.BtnSearch.Text = "Search";
            this.BtnSearch.UseVisualStyleBackColor = true;
            this.BtnSearch.Click += new System.EventHandler(this.BtnSearch_Click);
            // 
            // TxtFilter2
            // 
            this.TxtFilter2.EnterKeyAction = GARTEFEN.WildRose.Windows.Control.WWC_TextBox.EW_TextBoxAction.ClickButton;
            this.TxtFilter2.EnterKeyTargetButton = this.BtnSearch;
            this.TxtFilter2.EscKeyAction = GARTEFEN.WildRose.Windows.Control.WWC_TextBox.EW_TextBoxAction.ClearText;
            this.TxtFilter2.Location = new System.Drawing.Point(370, 38);
            this.TxtFilter2.Name = "TxtFilter2";
            this.TxtFilter2.Size = new System.Drawing.Size(121, 25);
            this.TxtFilter2.TabIndex = 12;
            // 
            // TxtFilter3
            // 
            this.TxtFilter3.EnterKeyAction = GARTEFEN.WildRose.Windows.Control.WWC_TextBox.EW_TextBoxAction.ClickButton;
            this.TxtFilter3.EnterKeyTargetButton = this.BtnSearch;
            this.TxtFilter3.EscKeyAction = GARTEFEN.WildRose.Windows.Control.WWC_TextBox.EW_TextBoxAction.ClearText;
            this.TxtFilter3.Location = new System.Drawing.Point(497, 38);
            this.TxtFilter3.Name = "TxtFilter3";
            this.TxtFilter3.Size = new System.Drawing.Size(121, 25);
            this.TxtFilter3.TabIndex = 15;
            // 
            // LstOrder
            // 
            this.LstOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LstOrder.FullRowSelect = true;
            this.LstOrder.GridLines = true;
            this.LstOrder.Location = new System.Drawing.Point(7, 69);
            this.LstOrder.Name = "LstOrder";
            this.LstOrder.RelativeConfigPath = "Config\\order_column.json";
            this.LstOrder.Size = new System.Drawing.Size(887, 354);
            this.LstOrder.TabIndex = 19;
            this.LstOrder.UseCompatibleStateImageBehavior = false;
            this.LstOrder.View = System.Windows.Forms.View.Details;
            this.LstOrder.SelectedIndexChanged += new System.EventHandler(this.LstOrder_SelectedIndexChanged);
            // 
            // Btn3M
            // 
            this.Btn3M.Font = new System.Drawing.Font("맑은 고딕", 8F);
            this.Btn3M.Location = new System.Drawing.Point(10, 7);
            this.Btn3M.Name = "Btn3M";
            this.Btn3M.Size = new System.Drawing.Size(34, 25);
            this.Btn3M.TabIndex = 0;
            this.Btn3M.TabStop = false;
            this.Btn3M.Text = "3M";
            this.Btn3M.UseVisualStyleBackColor = true;
            this.Btn3M.Click += new System.EventHandler(this.Btn3M_Click);
            // 
            // Btn1M
            // 
            this.Btn1M.Font = new System.Drawing.Font("맑은 고딕", 8F);
            this.Btn1M.Location = new System.Drawing.Point(48, 7);
            this.Btn1M.Name = "Btn1M";
            this.Btn1M.Size = new System.Drawing.Size(34, 25);
            this.Btn1M.TabIndex = 1;
            this.Btn1M.TabStop = false;
            this.Btn1M.Text = "1M";
            this.Btn1M.UseVisualStyleBackColor = true;
            this.Btn1M.Click += new System.EventHandler(this.Btn1M_Click);
            // 
            // Btn2W
            // 
            this.Btn2W.Font = new System.Drawing.Font("맑은 고딕", 8F);
            this.Btn2W.Location = new System.Drawing.Point(86, 7);
            this.Btn2W.Name = "Btn2W";
            this.Btn2W.Size = new System.Drawing.Size(34, 25);
            this.Btn2W.TabIndex = 2;
            this.Btn2W.TabStop = false;
            this.Btn2W.Text = "2W";
            this.Btn2W.UseVisualStyleBackColor = true;
            this.Btn2W.Click += new System.EventHandler(this.Btn2W_Click);
            // 
            // Btn1W
            // 
            this.Btn1W.Font = new System.Drawing.Font("맑은 고딕", 8F);
            this.Btn1W.Location = new System.Drawing.Point(124, 7);
            this.Btn1W.Name = "Btn1W";
            this.Btn1W.Size = new System.Drawing.Size(34, 25);
            this.Btn1W.TabIndex = 3;
            this.Btn1W.TabStop = false;
            this.Btn1W.Text = "1W";
            this.Btn1W.UseVisualStyleBackColor = true;
            this.Btn1W.Click += new System.EventHandler(this.Btn1W_Click);
            // 
            // BtnY
            // 
            this.BtnY.Font = new System.Drawing.Font("맑은 고딕", 8F);
            this.BtnY.Location = new System.Drawing.Point(162, 7);
            this.BtnY.Name = "BtnY";
            this.BtnY.Size = new System.Drawing.Size(34, 25);
            this.BtnY.TabIndex = 4;
            this.BtnY.TabStop = false;
            this.BtnY.Text = "Y";
            this.BtnY.UseVisualStyleBackColor = true;
            this.BtnY.Click += new System.EventHandler(this.BtnY_Click);
            // 
            // BtnT
            // 
            this.BtnT.Font = new System.Drawing.Font("맑은 고딕", 8F);
            this.BtnT.Location = new System.Drawing.Point(200, 7);
            this.BtnT.Name = "BtnT";
            this.BtnT.Size = new System.Drawing.Size(34, 25);
            this.BtnT.TabIndex = 5;
            this.BtnT.TabStop = false;
            this.BtnT.Text = "T";
            this.BtnT.UseVisualStyleBackColor = true;
            this.BtnT.Click += new System.EventHandler(this.BtnT_Click);
            // 
            // CboFilter1
            // 
            this.CboFilter1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CboFilter1.FormattingEnabled = true;
            this.CboFilter1.Location = new System.Drawing.Point(243, 7);
            this.CboFilter1.Name = "CboFilter1";
            this.CboFilter1.Size = new System.Drawing.Size(121, 25);
            this.CboFilter1.TabIndex = 8;
            this.CboFilter1.SelectedIndexChanged += new System.EventHandler(this.CboFilter1_SelectedIndexChanged);
            // 
            // CboFilter2
            // 
            this.CboFilter2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CboFilter2.FormattingEnabled = true;
            this.CboFilter2.Location = new System.Drawing.Point(370, 7);
            this.CboFilter2.Name = "CboFilter2";
            this.CboFilter2.Size = new System.Drawing.Size(121, 25);
            this.CboFilter2.TabIndex = 11;
            this.CboFilter2.SelectedIndexChanged += new System.EventHandler(this.CboFilter2_SelectedIndexChanged);
            // 
            // CboFilter3
            // 
            this.CboFilter3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CboFilter3.FormattingEnabled = true;
            this.CboFilter3.Location = new System.Drawing.Point(497, 7);
            this.CboFilter3.Name = "CboFilter3";
            this.CboFilter3.Size = new System.Drawing.Size(121, 25);
            this.CboFilter3.TabIndex = 14;
            this.CboFilter3.SelectedIndexChanged += new System.EventHandler(this.CboFilter3_SelectedIndexChanged);
            // 
            // CboGender
            // 
            this.CboGender.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CboGender.FormattingEnabled = true;
            this.CboGender.Location = new System.Drawing.Point(547, 38);
            this.CboGender.Name = "CboGender";
            this.CboGender.Size = new System.Drawing.Size(121, 25);
            this.CboGender.TabIndex = 16;
            this.CboGender.Visible = false;
            // 
            // BtnMatch
            // 
            this.BtnMatch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnMatch.Enabled = false;
            this.BtnMatch.Location = new System.Drawing.Point(819, 7);
            this.BtnMatch.Name = "BtnMatch";
            this.BtnMatch.Size = new System.Drawing.Size(75, 56);
            this.BtnMatch.TabIndex = 18;
            this.BtnMatch.Text = "Match";
            this.BtnMatch.UseVisualStyleBackColor = true;
            this.BtnMatch.Click += new System.EventHandler(this.BtnMatch_Click);
            // 
            // UCM_Order
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.BtnMatch);
            this.Controls.Add(this.CboGender);
            this.Controls.Add(this.CboFilter3);
            this.Controls.Add(this.CboFilter2);
            this.Controls.Add(this.CboFilter1);
            this.Controls.Add(this.BtnT);
            this.Controls.Add(this.BtnY);
            this.Controls.Add(this.Btn1W);
            this.Controls.Add(this.Btn2W);
            this.Controls.Add(this.Btn1M);
            this.Controls.Add(this.Btn3M);
            this.Controls.Add(this.LstOrder);
            this.Controls.Add(this.BtnSearch);
            this.Controls.Add(this.TxtFilter3);
            this.Controls.Add(this.TxtFilter2);
            this.Controls.Add(this.TxtFilter1);
            this.Controls.Add(this.DtpEnd);
            this.Controls.Add(this.DtpStart);
            this.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.Name = "UCM_Order";
            this.Size = new System.Drawing.Size(900, 430);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DateTimePicker DtpStart;
        private System.Windows.Forms.DateTimePicker DtpEnd;
        private GARTEFEN.WildRose.Windows.Control.WWC_TextBox TxtFilter1;
        private GARTEFEN.WildRose.Windows.Control.WWC_TextBox TxtFilter2;
        private GARTEFEN.WildRose.Windows.Control.WWC_TextBox TxtFilter3;
        private System.Windows.Forms.Button BtnSearch;
        private RENROTEC.Worklist.Controls.DMW_OrderListView LstOrder;
        private System.Windows.Forms.Button Btn3M;
        private System.Windows.Forms.Button Btn1M;
        private System.Windows.Forms.Button Btn2W;
        private System.Windows.Forms.Button Btn1W;
        private System.Windows.Forms.Button BtnY;
        private System.Windows.Forms.Button BtnT;
        private GARTEFEN.WildRose.Windows.Control.WWC_ComboBox CboFilter1;
        private GARTEFEN.WildRose.Windows.Control.WWC_ComboBox CboFilter2;
        private GARTEFEN.WildRose.Windows.Control.WWC_ComboBox CboFilter3;
        private GARTEFEN.WildRose.Windows.Control.WWC_ComboBox CboGender;
        private System.Windows.Forms.Button BtnMatch;
    }
}
