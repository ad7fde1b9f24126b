/*
 * A WinForms settings panel that edits a PACS configuration object: the station name, the worklist
 * query endpoint (C-FIND), the transmission endpoint (C-STORE), image quality and resize width,
 * and three option flags. The constructor keeps the config, builds the controls, sets the C-STORE
 * enable state and then loads the config values into the controls. Edits in the controls are not
 * written back until UI2Config runs. The "use same" checkbox only enables or disables the C-STORE
 * endpoint fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GARTEFEN.WildRose.WInterface;
using GARTEFEN.WildRose.Windows.Control;
using RENROTEC.Worklist.Pacs;

namespace RENROTEC.Worklist.ConfigUC {
  /// <summary>
  /// UCC_PACS - PACS 설정 UI
  /// </summary>
  public class UCC_PACS : UserControl, IW_ConfigUI {

    #region Controls

    private System.ComponentModel.IContainer components;
    private PictureBox pictureBox1;
    private WWC_DecimalBox DecResize;
    private Label LbResize;
    private WWC_DecimalBox DecQuality;
    private Label LbQuality;
    private Label LbStore;
    private CheckBox ChkDicomECG;
    private CheckBox ChkBackup;
    private CheckBox ChkCompress;
    private Label LbRemoteAE;
    private TextBox TxtCStoreAE;
    private Label LbRemoteHost;
    private TextBox TxtCStoreHost;
    private Label LbRemotePort;
    private WWC_DecimalBox DecCStorePort;
    private PictureBox pictureBox3;
    private Label label1;
    private Label label4;
    private TextBox TxtCFindAE;
    private Label label5;
    private TextBox TxtCFindHost;
    private Label label6;
    private WWC_DecimalBox DecCFindPort;
    private CheckBox ChkUseSame;
    private TextBox TxtStation;
    private Label label2;

    #endregion

    #region Properties

    /// <summary>
    /// Set once, in the constructor; Config2UI reads from this object and UI2Config writes into it.
    /// </summary>
    protected DMW_PacsConfig Config { get; private set; }

    #endregion

    #region Constructor

    /// <summary>
    /// UCC_PACS 생성자
    /// </summary>
    /// <param name="config">PACS 설정</param>
    public UCC_PACS( DMW_PacsConfig config ) {
      Config = config;

      // Must run before the next two calls, because both of them touch controls created here.
      InitializeComponent();
      InitializeUI();
      Config2UI();
    }

    #endregion

    #region Method

    #region UI Initialize

    /// <summary>
    /// UI 초기화
    /// </summary>
    public void InitializeUI() {
      // Uses the config value rather than the checkbox, since Config2UI has not loaded the
      // checkbox yet.
      EnableCSTORE( !Config.UseSameAsCFIND );
    }

    #endregion

    #region Config

    /// <summary>
    /// Configuration 에서 UI 로 정보 변경
    /// </summary>
    public void Config2UI() {
      TxtStation.Text       = Config.StationName;
      TxtCFindAE.Text       = Config.C_FIND.AETitle;
      TxtCFindHost.Text     = Config.C_FIND.HostName;
      DecCFindPort.Integer = Config.C_FIND.PortNo;

      // Setting Checked to a new value raises CheckedChanged, which re-applies the enable state.
      // For example, true over the default false disables the C-STORE fields.
      ChkUseSame.Checked = Config.UseSameAsCFIND;

      TxtCStoreAE.Text     = Config.C_STORE.AETitle;
      TxtCStoreHost.Text   = Config.C_STORE.HostName;
      DecCStorePort.Integer = Config.C_STORE.PortNo;

      DecQuality.Integer = Config.Quality;
      DecResize.Integer  = Config.ResizeWidth;

      ChkCompress.Checked = Config.Compression;
      ChkDicomECG.Checked = Config.DicomECG;
      ChkBackup.Checked   = Config.BackupOnFailure;
    }

    /// <summary>
    /// UI 에서 Configuration 으로 정보 변경
    /// </summary>
    public void UI2Config() {
      Config.StationName     = TxtStation.Text;
      Config.C_FIND.AETitle  = TxtCFindAE.Text;
      Config.C_FIND.HostName = TxtCFindHost.Text;
      Config.C_FIND.PortNo  = DecCFindPort.Integer;

      // The C-STORE values below are saved even when this flag is true; they are not copied from
      // the C-FIND fields.
      Config.UseSameAsCFIND = ChkUseSame.Checked;

      Config.C_STORE.AETitle  = TxtCStoreAE.Text;
      Config.C_STORE.HostName = TxtCStoreHost.Text;
      Config.C_STORE.PortNo  = DecCStorePort.Integer;

      Config.Quality     = DecQuality.Integer;
      Config.ResizeWidth = DecResize.Integer;

      Config.Compression    = ChkCompress.Checked;
      Config.DicomECG       = ChkDicomECG.Checked;
      Config.BackupOnFailure = ChkBackup.Checked;
    }

    #endregion

    #region Event

    #region Private

    /// <summary>
    /// Use Same Checked Changed Event
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">EventArgs</param>
    private void ChkUseSame_CheckedChanged( object? sender, EventArgs e ) {
      // Checked disables the C-STORE fields and unchecked enables them.
      EnableCSTORE( !ChkUseSame.Checked );
    }

    /// <summary>
    /// EnableCSTORE - 입력값 제어
    /// </summary>
    /// <param name="enable">활성화 여부</param>
    private void EnableCSTORE( bool enable ) {
      // Only the three endpoint fields change; quality, resize and the flags stay editable.
      TxtCStoreAE.Enabled   = enable;
      TxtCStoreHost.Enabled = enable;
      DecCStorePort.Enabled = enable;
    }

    #endregion

    #endregion

    #region Designer

    protected override void Dispose( bool disposing ) {
      if ( disposing && components != null ) {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Wires CheckedChanged to ChkUseSame_CheckedChanged, so setting ChkUseSame.Checked anywhere
    /// after this call updates the C-STORE fields.
    /// </summary>
    private void InitializeComponent() {
      pictureBox1 = new PictureBox();
      DecResize = new WWC_DecimalBox();
      LbResize = new Label();
      DecQuality = new WWC_DecimalBox();
      LbQuality = new Label();
      LbStore = new Label();
      ChkDicomECG = new CheckBox();
      ChkBackup = new CheckBox();
      ChkCompress = new CheckBox();
      LbRemoteAE = new Label();
      TxtCStoreAE = new TextBox();
      LbRemoteHost = new Label();
      TxtCStoreHost = new TextBox();
      LbRemotePort = new Label();
      DecCStorePort = new WWC_DecimalBox();
      pictureBox3 = new PictureBox();
      label1 = new Label();
      label4 = new Label();
      TxtCFindAE = new TextBox();
      label5 = new Label();
      TxtCFindHost = new TextBox();
      label6 = new Label();
      DecCFindPort = new WWC_DecimalBox();
      ChkUseSame = new CheckBox();
      TxtStation = new TextBox();
      label2 = new Label();
      ( (System.ComponentModel.ISupportInitialize)pictureBox1 ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)pictureBox3 ).BeginInit();
      SuspendLayout();
      // 
      // pictureBox1
      // 
      pictureBox1.Image = Properties.Resources.SubTitle;
      pictureBox1.Location = new Point( 12, 194 );
      pictureBox1.Name = "pictureBox1";
      pictureBox1.Size = new Size( 25, 25 );
      pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
      pictureBox1.TabIndex = 42;
      pictureBox1.TabStop = false;
      // 
      // DecResize
      // 
      DecResize.Double = 0d;
      DecResize.Font = new Font( "맑은 고딕", 10f );
      DecResize.Location = new Point( 307, 263 );
      DecResize.Margin = new Padding( 2 );
      DecResize.Name = "DecResize";
      DecResize.Size = new Size( 70, 25 );
      DecResize.TabIndex = 14;
      DecResize.Text = "0";
      DecResize.TextAlign = HorizontalAlignment.Right;
      // 
      // LbResize
      // 
      LbResize.AutoSize = true;
      LbResize.Font = new Font( "맑은 고딕", 10f );
      LbResize.Location = new Point( 211, 264 );
      LbResize.Margin = new Padding( 2, 0, 2, 0 );
      LbResize.Name = "LbResize";
      LbResize.Size = new Size( 89, 19 );
      LbResize.TabIndex = 13;
      LbResize.Text = "Resize Width";
      // 
      // DecQuality
      // 
      DecQuality.Double = 0d;
      DecQuality.Font = new Font( "맑은 고딕", 10f );
      DecQuality.Location = new Point( 102, 263 );
      DecQuality.Margin = new Padding( 2 );
      DecQuality.Name = "DecQuality";
      DecQuality.Size = new Size( 70, 25 );
      DecQuality.TabIndex = 12;
      DecQuality.Text = "0";
      DecQuality.TextAlign = HorizontalAlignment.Right;
      // 
      // LbQuality
      // 
      LbQuality.AutoSize = true;
      LbQuality.Font = new Font( "맑은 고딕", 10f );
      LbQuality.Location = new Point( 44, 263 );
      LbQuality.Margin = new Padding( 2, 0, 2, 0 );
      LbQuality.Name = "LbQuality";
      LbQuality.Size = new Size( 53, 19 );
      LbQuality.TabIndex = 11;
      LbQuality.Text = "Quality";
      // 
      // LbStore
      // 
      LbStore.AutoSize = true;
      LbStore.Font = new Font( "맑은 고딕", 12f, FontStyle.Bold );
      LbStore.Location = new Point( 42, 194 );
      LbStore.Margin = new Padding( 2, 0, 2, 0 );
      LbStore.Name = "LbStore";
      LbStore.Size = new Size( 192, 21 );
      LbStore.TabIndex = 9;
      LbStore.Text = "Transmission (C-STORE)";
      // 
      // ChkDicomECG
      // 
      ChkDicomECG.AutoSize = true;
      ChkDicomECG.Font = new Font( "맑은 고딕", 10f );
      ChkDicomECG.Location = new Point( 271, 295 );
      ChkDicomECG.Margin = new Padding( 1 );
      ChkDicomECG.Name = "ChkDicomECG";
      ChkDicomECG.Size = new Size( 106, 23 );
      ChkDicomECG.TabIndex = 16;
      ChkDicomECG.Text = "DICOM ECG";
      ChkDicomECG.UseVisualStyleBackColor = true;
      // 
      // ChkBackup
      // 
      ChkBackup.AutoSize = true;
      ChkBackup.Font = new Font( "맑은 고딕", 10f );
      ChkBackup.Location = new Point( 54, 396 );
      ChkBackup.Margin = new Padding( 1 );
      ChkBackup.Name = "ChkBackup";
      ChkBackup.Size = new Size( 139, 23 );
      ChkBackup.TabIndex = 23;
      ChkBackup.Text = "Backup on Failure";
      ChkBackup.UseVisualStyleBackColor = true;
      // 
      // ChkCompress
      // 
      ChkCompress.AutoSize = true;
      ChkCompress.Font = new Font( "맑은 고딕", 10f );
      ChkCompress.Location = new Point( 54, 295 );
      ChkCompress.Margin = new Padding( 2 );
      ChkCompress.Name = "ChkCompress";
      ChkCompress.Size = new Size( 151, 23 );
      ChkCompress.TabIndex = 15;
      ChkCompress.Text = "Compression (JPEG)";
      ChkCompress.UseVisualStyleBackColor = true;
      // 
      // LbRemoteAE
      // 
      LbRemoteAE.AutoSize = true;
      LbRemoteAE.Font = new Font( "맑은 고딕", 10f );
      LbRemoteAE.Location = new Point( 42, 327 );
      LbRemoteAE.Margin = new Padding( 1, 0, 1, 0 );
      LbRemoteAE.Name = "LbRemoteAE";
      LbRemoteAE.Size = new Size( 55, 19 );
      LbRemoteAE.TabIndex = 17;
      LbRemoteAE.Text = "AE Title";
      // 
      // TxtCStoreAE
      // 
      TxtCStoreAE.Font = new Font( "맑은 고딕", 10f );
      TxtCStoreAE.Location = new Point( 102, 327 );
      TxtCStoreAE.Margin = new Padding( 1 );
      TxtCStoreAE.Name = "TxtCStoreAE";
      TxtCStoreAE.Size = new Size( 120, 25 );
      TxtCStoreAE.TabIndex = 18;
      // 
      // LbRemoteHost
      // 
      LbRemoteHost.AutoSize = true;
      LbRemoteHost.Font = new Font( "맑은 고딕", 10f );
      LbRemoteHost.Location = new Point( 59, 360 );
      LbRemoteHost.Margin = new Padding( 1, 0, 1, 0 );
      LbRemoteHost.Name = "LbRemoteHost";
      LbRemoteHost.Size = new Size( 38, 19 );
      LbRemoteHost.TabIndex = 19;
      LbRemoteHost.Text = "Host";
      // 
      // TxtCStoreHost
      // 
      TxtCStoreHost.Font = new Font( "맑은 고딕", 10f );
      TxtCStoreHost.Location = new Point( 102, 360 );
      TxtCStoreHost.Margin = new Padding( 1 );
      TxtCStoreHost.Name = "TxtCStoreHost";
      TxtCStoreHost.Size = new Size( 120, 25 );
      TxtCStoreHost.TabIndex = 20;
      // 
      // LbRemotePort
      // 
      LbRemotePort.AutoSize = true;
      LbRemotePort.Font = new Font( "맑은 고딕", 10f );
      LbRemotePort.Location = new Point( 265, 360 );
      LbRemotePort.Margin = new Padding( 1, 0, 1, 0 );
      LbRemotePort.Name = "LbRemotePort";
      LbRemotePort.Size = new Size( 35, 19 );
      LbRemotePort.TabIndex = 21;
      LbRemotePort.Text = "Port";
      // 
      // DecCStorePort
      // 
      DecCStorePort.Double = 0d;
      DecCStorePort.Font = new Font( "맑은 고딕", 10f );
      DecCStorePort.Location = new Point( 307, 360 );
      DecCStorePort.Margin = new Padding( 1 );
      DecCStorePort.Name = "DecCStorePort";
      DecCStorePort.Size = new Size( 70, 25 );
      DecCStorePort.TabIndex = 22;
      DecCStorePort.Text = "0";
      DecCStorePort.TextAlign = HorizontalAlignment.Right;
      // 
      // pictureBox3
      // 
      pictureBox3.Image = Properties.Resources.SubTitle;
      pictureBox3.Location = new Point( 12, 66 );
      pictureBox3.Name = "pictureBox3";
      pictureBox3.Size = new Size( 25, 25 );
      pictureBox3.SizeMode = PictureBoxSizeMode.Zoom;
      pictureBox3.TabIndex = 57;
      pictureBox3.TabStop = false;
      // 
      // label1
      // 
      label1.AutoSize = true;
      label1.Font = new Font( "맑은 고딕", 12f, FontStyle.Bold );
      label1.Location = new Point( 42, 66 );
      label1.Margin = new Padding( 2, 0, 2, 0 );
      label1.Name = "label1";
      label1.Size = new Size( 145, 21 );
      label1.TabIndex = 2;
      label1.Text = "Worklist (C-FIND)";
      // 
      // label4
      // 
      label4.AutoSize = true;
      label4.Font = new Font( "맑은 고딕", 10f );
      label4.Location = new Point( 42, 101 );
      label4.Margin = new Padding( 1, 0, 1, 0 );
      label4.Name = "label4";
      label4.Size = new Size( 55, 19 );
      label4.TabIndex = 3;
      label4.Text = "AE Title";
      // 
      // TxtCFindAE
      // 
      TxtCFindAE.Font = new Font( "맑은 고딕", 10f );
      TxtCFindAE.Location = new Point( 102, 101 );
      TxtCFindAE.Margin = new Padding( 1 );
      TxtCFindAE.Name = "TxtCFindAE";
      TxtCFindAE.Size = new Size( 120, 25 );
      TxtCFindAE.TabIndex = 4;
      // 
      // label5
      // 
      label5.AutoSize = true;
      label5.Font = new Font( "맑은 고딕", 10f );
      label5.Location = new Point( 59, 134 );
      label5.Margin = new Padding( 1, 0, 1, 0 );
      label5.Name = "label5";
      label5.Size = new Size( 38, 19 );
      label5.TabIndex = 5;
      label5.Text = "Host";
      // 
      // TxtCFindHost
      // 
      TxtCFindHost.Font = new Font( "맑은 고딕", 10f );
      TxtCFindHost.Location = new Point( 102, 134 );
      TxtCFindHost.Margin = new Padding( 1 );
      TxtCFindHost.Name = "TxtCFindHost";
      TxtCFindHost.Size = new Size( 120, 25 );
      TxtCFindHost.TabIndex = 6;
      // 
      // label6
      // 
      label6.AutoSize = true;
      label6.Font = new Font( "맑은 고딕", 10f );
      label6.Location = new Point( 265, 134 );
      label6.Margin = new Padding( 1, 0, 1, 0 );
      label6.Name = "label6";
      label6.Size = new Size( 35, 19 );
      label6.TabIndex = 7;
      label6.Text = "Port";
      // 
      // DecCFindPort
      // 
      DecCFindPort.Double = 0d;
      DecCFindPort.Font = new Font( "맑은 고딕", 10f );
      DecCFindPort.Location = new Point( 307, 134 );
      DecCFindPort.Margin = new Padding( 1 );
      DecCFindPort.Name = "DecCFindPort";
      DecCFindPort.Size = new Size( 70, 25 );
      DecCFindPort.TabIndex = 8;
      DecCFindPort.Text = "0";
      DecCFindPort.TextAlign = HorizontalAlignment.Right;
      // 
      // ChkUseSame
      // 
      ChkUseSame.AutoSize = true;
      ChkUseSame.Font = new Font( "맑은 고딕", 10f );
      ChkUseSame.Location = new Point( 54, 230 );
      ChkUseSame.Margin = new Padding( 1 );
      ChkUseSame.Name = "ChkUseSame";
      ChkUseSame.Size = new Size( 218, 23 );
      ChkUseSame.TabIndex = 10;
      ChkUseSame.Text = "Use same as worklist (C-FIND)";
      ChkUseSame.UseVisualStyleBackColor = true;
      ChkUseSame.CheckedChanged += ChkUseSame_CheckedChanged;
      // 
      // TxtStation
      // 
      TxtStation.Font = new Font( "맑은 고딕", 10f );
      TxtStation.Location = new Point( 102, 15 );
      TxtStation.Margin = new Padding( 1 );
      TxtStation.Name = "TxtStation";
      TxtStation.Size = new Size( 120, 25 );
      TxtStation.TabIndex = 1;
      // 
      // label2
      // 
      label2.AutoSize = true;
      label2.Font = new Font( "맑은 고딕", 10f );
      label2.Location = new Point( 44, 15 );
      label2.Margin = new Padding( 1, 0, 1, 0 );
      label2.Name = "label2";
      label2.Size = new Size( 53, 19 );
      label2.TabIndex = 0;
      label2.Text = "Station";
      // 
      // UCC_PACS
      // 
      AutoScaleDimensions = new SizeF( 96f, 96f );
      AutoScaleMode = AutoScaleMode.Dpi;
      Controls.Add( ChkUseSame );
      Controls.Add( pictureBox3 );
      Controls.Add( label1 );
      Controls.Add( label2 );
      Controls.Add( TxtStation );
      Controls.Add( label4 );
      Controls.Add( TxtCFindAE );
      Controls.Add( label5 );
      Controls.Add( TxtCFindHost );
      Controls.Add( label6 );
      Controls.Add( DecCFindPort );
      Controls.Add( pictureBox1 );
      Controls.Add( DecResize );
      Controls.Add( LbResize );
      Controls.Add( DecQuality );
      Controls.Add( LbQuality );
      Controls.Add( LbStore );
      Controls.Add( ChkDicomECG );
      Controls.Add( ChkBackup );
      Controls.Add( ChkCompress );
      Controls.Add( LbRemoteAE );
      Controls.Add( TxtCStoreAE );
      Controls.Add( LbRemoteHost );
      Controls.Add( TxtCStoreHost );
      Controls.Add( LbRemotePort );
      Controls.Add( DecCStorePort );
      Font = new Font( "맑은 고딕", 10f );
      Name = "UCC_PACS";
      Size = new Size( 410, 437 );
      ( (System.ComponentModel.ISupportInitialize)pictureBox1 ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)pictureBox3 ).EndInit();
      ResumeLayout( false );
      PerformLayout();
    }

    #endregion

    #endregion
  }
}
