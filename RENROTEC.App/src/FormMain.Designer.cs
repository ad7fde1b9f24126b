namespace RENROTEC.App
{
    partial class FormMain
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

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            TmrState = new System.Windows.Forms.Timer(components);
            LstGateway = new ListView();
            ColName = new ColumnHeader();
            ColGateway = new ColumnHeader();
            ColService = new ColumnHeader();
            ColState = new ColumnHeader();
            PnButtons = new FlowLayoutPanel();
            BtnNew = new Button();
            BtnEdit = new Button();
            BtnStart = new Button();
            BtnStop = new Button();
            BtnSetting = new Button();
            BtnLicense = new Button();
            PnButtons.SuspendLayout();
            SuspendLayout();
            // 
            // LstGateway
            // 
            LstGateway.Columns.AddRange(new ColumnHeader[] { ColName, ColGateway, ColService, ColState });
            LstGateway.Dock = DockStyle.Fill;
            LstGateway.FullRowSelect = true;
            LstGateway.HideSelection = false;
            LstGateway.MultiSelect = false;
            LstGateway.Name = "LstGateway";
            LstGateway.TabIndex = 1;
            LstGateway.View = View.Details;
            LstGateway.DoubleClick += BtnEdit_Click;
            ColName.Text = "Name";
            ColName.Width = 160;
            ColGateway.Text = "Gateway";
            ColGateway.Width = 200;
            ColService.Text = "Service";
            ColService.Width = 220;
            ColState.Text = "State";
            ColState.Width = 100;
            // 
            // PnButtons
            // 
            PnButtons.Controls.AddRange(new System.Windows.Forms.Control[] { BtnNew, BtnEdit, BtnStart, BtnStop, BtnSetting, BtnLicense });
            PnButtons.Dock = DockStyle.Top;
            PnButtons.Height = 40;
            PnButtons.Name = "PnButtons";
            PnButtons.Padding = new Padding(4);
            PnButtons.TabIndex = 0;
            InitButton(BtnNew, "BtnNew", "New", BtnNew_Click);
            InitButton(BtnEdit, "BtnEdit", "Edit", BtnEdit_Click);
            InitButton(BtnStart, "BtnStart", "Start", BtnStart_Click);
            InitButton(BtnStop, "BtnStop", "Stop", BtnStop_Click);
            InitButton(BtnSetting, "BtnSetting", "Settings", BtnSetting_Click);
            InitButton(BtnLicense, "BtnLicense", "License", BtnLicense_Click);
            // 
            // TmrState
            // 
            TmrState.Enabled = true;
            TmrState.Interval = 1000;
            TmrState.Tick += TmrState_Tick;
            // 
            // FormMain
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(700, 360);
            Controls.Add(LstGateway);
            Controls.Add(PnButtons);
            Name = "FormMain";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "RENROTEC Gateway Manager";
            Load += FormMain_Load;
            FormClosed += FormMain_FormClosed;
            PnButtons.ResumeLayout(false);
            ResumeLayout(false);
        }

        private static void InitButton(Button button, string name, string text, EventHandler click)
        {
            button.Name = name;
            button.Text = text;
            button.Size = new Size(90, 28);
            button.Click += click;
        }

        private ListView LstGateway;
        private ColumnHeader ColName;
        private ColumnHeader ColGateway;
        private ColumnHeader ColService;
        private ColumnHeader ColState;
        private FlowLayoutPanel PnButtons;
        private Button BtnNew;
        private Button BtnEdit;
        private Button BtnStart;
        private Button BtnStop;
        private Button BtnSetting;
        private Button BtnLicense;
        private System.Windows.Forms.Timer TmrState;
    }
}
