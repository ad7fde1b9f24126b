namespace RENROTEC.Worklist.ConfigUC;

partial class UCC_OpenApi
{
    /// <summary> 
    /// 필수 디자이너 변수입니다.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// 사용 중인 모든 리소스를 정리합니다.
    /// </summary>
    /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary> 
    /// 디자이너 지원에 필요한 메서드입니다. 
    /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
    /// </summary>
    private void InitializeComponent()
    {
            label1 = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(173, 224);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(97, 19);
            label1.TabIndex = 1;
            label1.Text = "UCC_OpenApi";
            // 
            // UCC_OpenApi
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(label1);
            Font = new System.Drawing.Font("맑은 고딕", 10F);
            Name = "UCC_OpenApi";
            Size = new System.Drawing.Size(410, 460);
            ResumeLayout(false);
            PerformLayout();
        }

    #endregion

    private System.Windows.Forms.Label label1;
}
