/*
 * Edits the name-parser settings held in a WGC_NameParser: a delimiter plus a set of tokens, each
 * pairing a meta item with a position index and a regular expression. Config2UI loads the settings
 * into the list view. The Apply, Remove and Remove All buttons edit a working copy, and UI2Config
 * writes the list back into the settings object. The list rows, the _tokens dictionary keyed by
 * meta item and the _indexes set are kept in step, so no meta item and no index appears twice. The
 * Test button runs WGC_NameParser.ParseName on a chosen file name with the unsaved tokens and
 * shows what was extracted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Extensions.Logging;

using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;
using GARTEFEN.WildRose.Windows.Control;
using GARTEFEN.WildRose.Windows.Utility;

namespace GARTEFEN.WildRose.Gateway.UI.Config
{
    /// <summary>
    /// 네이임 파서 규칙을 위 한 사용자 컨트롤입니다.
    /// </summary>
    public class CFG_NameParser : UserControl, IW_ConfigUI
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        private WWC_ComboBox CboItem;
        private Label label3;
        private WWC_TextBox TxtRegExp;
        private WWC_FlatButton BtnRemoveAll;
        private WWC_FlatButton BtnRemove;
        private WWC_FlatButton BtnApply;
        private Label label4;
        private ListView LstToken;
        private Label label5;
        private WWC_TextBox TxtDelimeter;
        private ColumnHeader ColIndex;
        private ColumnHeader ColItem;
        private ColumnHeader ColRegExp;
        private WWC_DecimalBox DecIndex;
        private WWC_FlatButton BtnTest;

        /// <summary>
        /// 네이임 파서 규칙을 위 한 설정 클래스를 취득 및 설정합니다.
        /// </summary>
        protected WGC_NameParser Config { get; private set; }

        // 토큰을 저장하는 사전
        Dictionary<EW_MetaItem, WGC_NameParser.Token> _tokens = new Dictionary<EW_MetaItem, WGC_NameParser.Token>();

        // 인덱스를 저장하는 해시셋
        HashSet<int> _indexes = new HashSet<int>();

        /// <summary>
        /// 네이임 파서 규칙을 위 한 생성자입니다.
        /// </summary>
        /// <param name="config">네이임 파서 규칙을 위 한 설정 클래스를 입력합니다.</param>
        public CFG_NameParser(WGC_NameParser config)
        {
            // Config is assigned before Config2UI runs, because Config2UI reads from it.
            Config = config;

            InitializeComponent();

            // Inside the designer the constructor only builds the controls; column scaling and
            // loading of settings run only at run time.
            if (!DesignMode)
            {
                // DPI 배율에 맞게 열 너비 조정
                var scale = WIN_Func.GetDpiScale();
                for (int i = 0; i < LstToken.Columns.Count; i++)
                {
                    // Each width is multiplied by the DPI scale and truncated, e.g. at scale 1.25
                    // the 150-pixel expression column becomes 187.
                    LstToken.Columns[i].Width = (int)(LstToken.Columns[i].Width * scale);
                }
                WIN_API.SendMessage(LstToken.Handle, 4116, 0, 0);

                // Order matters here: the combo box must be filled with meta items before
                // Config2UI selects one.
                InitializeUI();                         // UI 초기화
                Config2UI();                            // 환경설정 값을 UI 비주얼에 전달
            }
        }

        /// <summary>
        /// 사용자 인터페이스 리소스와 속성을 초기화 합니다.
        /// </summary>
        public void InitializeUI()
        {
            // Fills the combo with every EW_MetaItem value, then drops None so it cannot be picked
            // as a token target.
            CboItem.InitializeEnums<EW_MetaItem>();
            CboItem.RemoveData(EW_MetaItem.None);
        }

        /// <summary>
        /// 환경설정 값을 UI 비주얼에 전달합니다.
        /// </summary>
        public void Config2UI()
        {
            TxtDelimeter.Text = Config.Delimiter;

            // Rows are added in the dictionary's enumeration order; AddListItem silently skips a
            // token whose index or meta item is already listed.
            foreach (var token in Config.Tokens)
            {
                AddListItem(token.Value);
            }

            CboItem.SelectData(EW_MetaItem.None);
        }

        /// <summary>
        /// UI 비주얼을 환경설정 값에 전달합니다.
        /// </summary>
        public void UI2Config()
        {
            Config.Delimiter = TxtDelimeter.Text;

            // Clearing first means tokens removed from the list are also removed from the
            // settings; the loop then writes one entry per remaining row, keyed by meta item.
            Config.Tokens.Clear();
            // 리스트의 토큰을 config에 저장
            for (int i = 0; i < LstToken.Items.Count; i++)
            {
                EW_MetaItem metaItem = (EW_MetaItem)LstToken.Items[i].Tag;
                // Rows tagged None, or rows whose meta item has no entry in _tokens, are not
                // saved.
                if (metaItem != EW_MetaItem.None && _tokens.TryGetValue(metaItem, out var token))
                {
                    Config.Tokens[metaItem] = token;
                }
            }
        }

        // 리스트 아이템 추가
        int AddListItem(WGC_NameParser.Token token)
        {
            // Returns -1 without changes when either the index or the meta item is already in use.
            // Otherwise it registers the token in both collections and appends a row with index,
            // description and expression, returning that row's position. The row's Tag carries the
            // meta item, which is how the other handlers find the token again.
            if (_indexes.Contains(token.Index) || _tokens.ContainsKey(token.MetaItem))
            {
                return -1; // 이미 존재하는 인덱스 또는 MetaItem
            }

            _indexes.Add(token.Index);
            _tokens[token.MetaItem] = token;

            var item = new ListViewItem(token.Index.ToString());
            item.SubItems.Add(token.MetaItem.GetDescription());
            item.SubItems.Add(token.Regex);
            item.Tag = token.MetaItem;
            LstToken.Items.Add(item);

            return item.Index;

        }

        // 리스트 아이템에 MetaItem이 있는지 확인
        int FindListItem(EW_MetaItem type, out WGC_NameParser.Token token)
        {
            // Searches the rows linearly by Tag. On a hit the token comes from _tokens; on a miss
            // a new empty Token is handed back with -1, so BtnApply can fill it in.
            for (int i = 0; i < LstToken.Items.Count; i++)
            {
                EW_MetaItem item = (EW_MetaItem)LstToken.Items[i].Tag;
                if (type == item)
                {
                    token = _tokens[type];
                    return i;
                }
            }
            token = new WGC_NameParser.Token();
            return -1;
        }

        void BtnApply_Click(object sender, EventArgs e)
        {
            // None (plain text) is the fallback, matching the default selection made in Config2UI.
            EW_MetaItem metaItem = CboItem.GetSelectedData<EW_MetaItem>(EW_MetaItem.None);
            int index = DecIndex.Integer;
            // There is one row per meta item: if the chosen item is already listed its row is
            // edited in place, otherwise a new row is added.
            var lstIndex = FindListItem(metaItem, out WGC_NameParser.Token token);
            // 리스트 아이템이 없으면 추가
            if (lstIndex == -1)
            {
                // For a new row, any index already used by another token is refused.
                if (_indexes.Contains(index))
                {
                    WWC_MessageBox.ShowError("Index is duplicated.");
                    return;
                }

                token.Index = index;
                token.MetaItem = metaItem;
                token.Regex = TxtRegExp.Text;
                AddListItem(token);
            }
            else // 리스트 아이템이 있으면 수정
            {
                // When editing, keeping the same index is allowed; only moving to an index owned
                // by another token is refused. E.g. a token at 2 changed to 2 passes, but changed
                // to 3 while 3 is taken it fails.
                if (token.Index != index && _indexes.Contains(index))
                {
                    WWC_MessageBox.ShowError("Index is duplicated.");
                    return;
                }
                // The old index is swapped for the new one so _indexes still mirrors the tokens.
                _indexes.Remove(token.Index);
                _indexes.Add(index);
                token.Index = index;
                token.MetaItem = metaItem;
                token.Regex = TxtRegExp.Text;
                _tokens[metaItem] = token;

                // Row cells are rewritten in column order: index, item description, expression.
                LstToken.Items[lstIndex].SubItems[0].Text = token.Index.ToString();
                LstToken.Items[lstIndex].SubItems[1].Text = token.MetaItem.GetDescription();
                LstToken.Items[lstIndex].SubItems[2].Text = token.Regex;
            }
        }

        void BtnRemove_Click(object sender, EventArgs e)
        {
            int selectedIndex = LstToken.SelectedItems.Count > 0 ? LstToken.SelectedItems[0].Index : -1;

            if (selectedIndex != -1)
            {
                // Token bookkeeping is removed only when the row's meta item has an entry; the row
                // itself is removed in either case.
                EW_MetaItem metaItem = (EW_MetaItem)LstToken.Items[selectedIndex].Tag;
                if (metaItem != EW_MetaItem.None && _tokens.TryGetValue(metaItem, out var token))
                {
                    _indexes.Remove(token.Index);
                    _tokens.Remove(token.MetaItem);
                }
                LstToken.Items.RemoveAt(selectedIndex);

                // 마지막으로 선택한 아이템 선택 유지
                if (LstToken.Items.Count > 0)
                {
                    // Selects the row above the removed one, or the first row when row 0 was
                    // removed: removing row 2 of 4 selects row 1.
                    var lastSelectedIndex = Math.Max(selectedIndex - 1, 0);
                    LstToken.Items[lastSelectedIndex].Selected = true;
                }
            }
        }

        void BtnRemoveAll_Click(object sender, EventArgs e)
        {
            // All three collections are cleared together so the list, dictionary and index set
            // stay consistent; Config itself is unchanged until UI2Config.
            LstToken.Items.Clear();
            _indexes.Clear();
            _tokens.Clear();
        }

        void LstToken_DoubleClick(object sender, EventArgs e)
        {
            // Loads the selected token back into the editor fields so it can be changed and
            // applied again.
            if (LstToken.SelectedItems.Count > 0)
            {
                EW_MetaItem metaItem = (EW_MetaItem)LstToken.SelectedItems[0].Tag;
                if (metaItem != EW_MetaItem.None && _tokens.TryGetValue(metaItem, out var token))
                {
                    CboItem.SelectData(token.MetaItem);
                    DecIndex.Integer = token.Index;
                    TxtRegExp.Text = token.Regex;
                }
            }
        }

        void BtnTest_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog win = new OpenFileDialog())
            {
                win.Title = "Select source file";
                win.Filter = "Source Files (*.*)|*.*";
                win.CheckPathExists = true;
                win.Multiselect = false;
                if (win.ShowDialog() == DialogResult.OK)
                {
                    string sValue = string.Empty;
                    var name = WC_Func.ExtractFileName(win.FileName, false);
                    // Parsing uses the delimiter text box and _tokens as they stand now, not
                    // Config, so rules can be tried before they are saved. Each result pair
                    // becomes one "description = 'value'" line, and an empty result shows "No data
                    // detected" instead.
                    var result = WGC_NameParser.ParseName(name, TxtDelimeter.Text, _tokens, null);
                    foreach (var item in result)
                    {
                        string str = item.Key.GetDescription() + " = '" + item.Value + "'\r\n";
                        sValue += str;
                    }
                    if (String.IsNullOrEmpty(sValue))
                    {
                        WWC_MessageBox.ShowInformation("No data detected");
                        return;
                    }
                    WWC_MessageBox.ShowInformation(sValue);
                }
            }
        }

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls and wires the click and double-click handlers. Each flat
        /// button gets four colour faces for its disabled, hover, normal and pressed states.
        /// </summary>
        private void InitializeComponent()
        {
            WWC_ColorFace wwC_ColorFace1 = new WWC_ColorFace();
            WWC_ColorFace wwC_ColorFace2 = new WWC_ColorFace();
            WWC_ColorFace wwC_ColorFace3 = new WWC_ColorFace();
            WWC_ColorFace wwC_ColorFace4 = new WWC_ColorFace();
            WWC_ColorFace wwC_ColorFace5 = new WWC_ColorFace();
            WWC_ColorFace wwC_ColorFace6 = new WWC_ColorFace();
            WWC_ColorFace wwC_ColorFace7 = new WWC_ColorFace();
            WWC_ColorFace wwC_ColorFace8 = new WWC_ColorFace();
            WWC_ColorFace wwC_ColorFace9 = new WWC_ColorFace();
            WWC_ColorFace wwC_ColorFace10 = new WWC_ColorFace();
            WWC_ColorFace wwC_ColorFace11 = new WWC_ColorFace();
            WWC_ColorFace wwC_ColorFace12 = new WWC_ColorFace();
            WWC_ColorFace wwC_ColorFace13 = new WWC_ColorFace();
            WWC_ColorFace wwC_ColorFace14 = new WWC_ColorFace();
            WWC_ColorFace wwC_ColorFace15 = new WWC_ColorFace();
            WWC_ColorFace wwC_ColorFace16 = new WWC_ColorFace();
            label1 = new Label();
            CboItem = new WWC_ComboBox();
            label3 = new Label();
            TxtRegExp = new WWC_TextBox();
            BtnRemoveAll = new WWC_FlatButton();
            BtnRemove = new WWC_FlatButton();
            BtnApply = new WWC_FlatButton();
            label4 = new Label();
            LstToken = new ListView();
            ColIndex = new ColumnHeader();
            ColItem = new ColumnHeader();
            ColRegExp = new ColumnHeader();
            label5 = new Label();
            TxtDelimeter = new WWC_TextBox();
            DecIndex = new WWC_DecimalBox();
            BtnTest = new WWC_FlatButton();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(49, 47);
            label1.Name = "label1";
            label1.Size = new Size(37, 19);
            label1.TabIndex = 2;
            label1.Text = "Item";
            // 
            // CboItem
            // 
            CboItem.DropDownStyle = ComboBoxStyle.DropDownList;
            CboItem.FormattingEnabled = true;
            CboItem.Location = new Point(92, 44);
            CboItem.Name = "CboItem";
            CboItem.Size = new Size(223, 25);
            CboItem.TabIndex = 4;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(23, 78);
            label3.Name = "label3";
            label3.Size = new Size(63, 19);
            label3.TabIndex = 5;
            label3.Text = "Reg Exp.";
            // 
            // TxtRegExp
            // 
            TxtRegExp.Location = new Point(92, 75);
            TxtRegExp.Name = "TxtRegExp";
            TxtRegExp.PlaceholderText = "regular expression";
            TxtRegExp.Size = new Size(223, 25);
            TxtRegExp.TabIndex = 6;
            TxtRegExp.TextAlign = HorizontalAlignment.Center;
            // 
            // BtnRemoveAll
            // 
            BtnRemoveAll.BackColor = Color.Transparent;
            wwC_ColorFace1.Border = Color.FromArgb(208, 216, 224);
            wwC_ColorFace1.Fill = Color.FromArgb(240, 244, 248);
            wwC_ColorFace1.Text = Color.FromArgb(154, 168, 184);
            BtnRemoveAll.DisabledColor = wwC_ColorFace1;
            BtnRemoveAll.FlatAppearance.BorderSize = 0;
            BtnRemoveAll.FlatStyle = FlatStyle.Flat;
            wwC_ColorFace2.Border = Color.FromArgb(140, 192, 240);
            wwC_ColorFace2.Fill = Color.FromArgb(214, 234, 255);
            wwC_ColorFace2.Text = Color.FromArgb(10, 48, 85);
            BtnRemoveAll.HoverColor = wwC_ColorFace2;
            BtnRemoveAll.Location = new Point(307, 234);
            BtnRemoveAll.Name = "BtnRemoveAll";
            wwC_ColorFace3.Border = Color.FromArgb(180, 215, 245);
            wwC_ColorFace3.Fill = Color.FromArgb(230, 242, 255);
            wwC_ColorFace3.Text = Color.FromArgb(15, 92, 110);
            BtnRemoveAll.NormalColor = wwC_ColorFace3;
            wwC_ColorFace4.Border = Color.FromArgb(122, 176, 224);
            wwC_ColorFace4.Fill = Color.FromArgb(192, 222, 255);
            wwC_ColorFace4.Text = Color.FromArgb(8, 40, 69);
            BtnRemoveAll.PressedColor = wwC_ColorFace4;
            BtnRemoveAll.Size = new Size(89, 23);
            BtnRemoveAll.TabIndex = 9;
            BtnRemoveAll.Text = "Remove All";
            BtnRemoveAll.UseVisualStyleBackColor = false;
            BtnRemoveAll.Click += BtnRemoveAll_Click;
            // 
            // BtnRemove
            // 
            BtnRemove.BackColor = Color.Transparent;
            wwC_ColorFace5.Border = Color.FromArgb(208, 216, 224);
            wwC_ColorFace5.Fill = Color.FromArgb(240, 244, 248);
            wwC_ColorFace5.Text = Color.FromArgb(154, 168, 184);
            BtnRemove.DisabledColor = wwC_ColorFace5;
            BtnRemove.FlatAppearance.BorderSize = 0;
            BtnRemove.FlatStyle = FlatStyle.Flat;
            wwC_ColorFace6.Border = Color.FromArgb(140, 192, 240);
            wwC_ColorFace6.Fill = Color.FromArgb(214, 234, 255);
            wwC_ColorFace6.Text = Color.FromArgb(10, 48, 85);
            BtnRemove.HoverColor = wwC_ColorFace6;
            BtnRemove.Location = new Point(226, 234);
            BtnRemove.Name = "BtnRemove";
            wwC_ColorFace7.Border = Color.FromArgb(180, 215, 245);
            wwC_ColorFace7.Fill = Color.FromArgb(230, 242, 255);
            wwC_ColorFace7.Text = Color.FromArgb(15, 92, 110);
            BtnRemove.NormalColor = wwC_ColorFace7;
            wwC_ColorFace8.Border = Color.FromArgb(122, 176, 224);
            wwC_ColorFace8.Fill = Color.FromArgb(192, 222, 255);
            wwC_ColorFace8.Text = Color.FromArgb(8, 40, 69);
            BtnRemove.PressedColor = wwC_ColorFace8;
            BtnRemove.Size = new Size(75, 23);
            BtnRemove.TabIndex = 8;
            BtnRemove.Text = "Remove";
            BtnRemove.UseVisualStyleBackColor = false;
            BtnRemove.Click += BtnRemove_Click;
            // 
            // BtnApply
            // 
            BtnApply.BackColor = Color.Transparent;
            wwC_ColorFace9.Border = Color.FromArgb(208, 216, 224);
            wwC_ColorFace9.Fill = Color.FromArgb(240, 244, 248);
            wwC_ColorFace9.Text = Color.FromArgb(154, 168, 184);
            BtnApply.DisabledColor = wwC_ColorFace9;
            BtnApply.FlatAppearance.BorderSize = 0;
            BtnApply.FlatStyle = FlatStyle.Flat;
            wwC_ColorFace10.Border = Color.FromArgb(140, 192, 240);
            wwC_ColorFace10.Fill = Color.FromArgb(214, 234, 255);
            wwC_ColorFace10.Text = Color.FromArgb(10, 48, 85);
            BtnApply.HoverColor = wwC_ColorFace10;
            BtnApply.Location = new Point(321, 75);
            BtnApply.Name = "BtnApply";
            wwC_ColorFace11.Border = Color.FromArgb(180, 215, 245);
            wwC_ColorFace11.Fill = Color.FromArgb(230, 242, 255);
            wwC_ColorFace11.Text = Color.FromArgb(15, 92, 110);
            BtnApply.NormalColor = wwC_ColorFace11;
            wwC_ColorFace12.Border = Color.FromArgb(122, 176, 224);
            wwC_ColorFace12.Fill = Color.FromArgb(192, 222, 255);
            wwC_ColorFace12.Text = Color.FromArgb(8, 40, 69);
            BtnApply.PressedColor = wwC_ColorFace12;
            BtnApply.Size = new Size(75, 23);
            BtnApply.TabIndex = 7;
            BtnApply.Text = "Apply";
            BtnApply.UseVisualStyleBackColor = false;
            BtnApply.Click += BtnApply_Click;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(43, 106);
            label4.Name = "label4";
            label4.Size = new Size(43, 19);
            label4.TabIndex = 10;
            label4.Text = "Items";
            // 
            // LstToken
            // 
            LstToken.Columns.AddRange(new ColumnHeader[] { ColIndex, ColItem, ColRegExp });
            LstToken.Location = new Point(92, 106);
            LstToken.Name = "LstToken";
            LstToken.Size = new Size(304, 122);
            LstToken.TabIndex = 11;
            LstToken.UseCompatibleStateImageBehavior = false;
            LstToken.View = View.Details;
            LstToken.DoubleClick += LstToken_DoubleClick;
            // 
            // ColIndex
            // 
            ColIndex.Text = "Index";
            ColIndex.Width = 50;
            // 
            // ColItem
            // 
            ColItem.Text = "Item";
            ColItem.Width = 80;
            // 
            // ColRegExp
            // 
            ColRegExp.Text = "Regular Expression";
            ColRegExp.Width = 150;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(18, 16);
            label5.Name = "label5";
            label5.Size = new Size(68, 19);
            label5.TabIndex = 0;
            label5.Text = "Delimeter";
            // 
            // TxtDelimeter
            // 
            TxtDelimeter.Location = new Point(92, 13);
            TxtDelimeter.Name = "TxtDelimeter";
            TxtDelimeter.PlaceholderText = "_";
            TxtDelimeter.Size = new Size(42, 25);
            TxtDelimeter.TabIndex = 1;
            TxtDelimeter.TextAlign = HorizontalAlignment.Center;
            // 
            // DecIndex
            // 
            DecIndex.Double = 0D;
            DecIndex.Location = new Point(321, 44);
            DecIndex.Name = "DecIndex";
            DecIndex.Size = new Size(75, 25);
            DecIndex.TabIndex = 3;
            DecIndex.Text = "0";
            DecIndex.TextAlign = HorizontalAlignment.Center;
            // 
            // BtnTest
            // 
            BtnTest.BackColor = Color.Transparent;
            wwC_ColorFace13.Border = Color.FromArgb(208, 216, 224);
            wwC_ColorFace13.Fill = Color.FromArgb(240, 244, 248);
            wwC_ColorFace13.Text = Color.FromArgb(154, 168, 184);
            BtnTest.DisabledColor = wwC_ColorFace13;
            BtnTest.FlatAppearance.BorderSize = 0;
            BtnTest.FlatStyle = FlatStyle.Flat;
            wwC_ColorFace14.Border = Color.FromArgb(140, 192, 240);
            wwC_ColorFace14.Fill = Color.FromArgb(214, 234, 255);
            wwC_ColorFace14.Text = Color.FromArgb(10, 48, 85);
            BtnTest.HoverColor = wwC_ColorFace14;
            BtnTest.Location = new Point(92, 234);
            BtnTest.Name = "BtnTest";
            wwC_ColorFace15.Border = Color.FromArgb(180, 215, 245);
            wwC_ColorFace15.Fill = Color.FromArgb(230, 242, 255);
            wwC_ColorFace15.Text = Color.FromArgb(15, 92, 110);
            BtnTest.NormalColor = wwC_ColorFace15;
            wwC_ColorFace16.Border = Color.FromArgb(122, 176, 224);
            wwC_ColorFace16.Fill = Color.FromArgb(192, 222, 255);
            wwC_ColorFace16.Text = Color.FromArgb(8, 40, 69);
            BtnTest.PressedColor = wwC_ColorFace16;
            BtnTest.Size = new Size(75, 23);
            BtnTest.TabIndex = 12;
            BtnTest.Text = "Test";
            BtnTest.UseVisualStyleBackColor = false;
            BtnTest.Click += BtnTest_Click;
            // 
            // CFG_NameParser
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(BtnTest);
            Controls.Add(TxtDelimeter);
            Controls.Add(label5);
            Controls.Add(LstToken);
            Controls.Add(label4);
            Controls.Add(BtnApply);
            Controls.Add(BtnRemove);
            Controls.Add(BtnRemoveAll);
            Controls.Add(TxtRegExp);
            Controls.Add(label3);
            Controls.Add(DecIndex);
            Controls.Add(CboItem);
            Controls.Add(label1);
            Font = new Font("맑은 고딕", 10F);
            Margin = new Padding(2);
            Name = "CFG_NameParser";
            Size = new Size(420, 272);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
