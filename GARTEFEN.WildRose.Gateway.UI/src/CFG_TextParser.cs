/*
 * Edits the text extraction rules of a WGC_TextParser, one rule per EW_MetaItem, in a WinForms
 * user control. The constructor scales the list columns, fills the combo boxes in InitializeUI and
 * then loads Config.Tokens through Config2UI into two parallel stores: list rows tagged with their
 * item, and the _tokens dictionary holding each rule. The buttons and list events change only
 * those stores, and UI2Config later copies the listed rules back into Config.Tokens in row order.
 * Build Token replaces all rules with ones generated from a sample PDF or text file, Test Token
 * runs the current rules over a chosen file, and Extract TXT writes a PDF's text out to files.
 */
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.PDF.Utility;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;
using GARTEFEN.WildRose.Windows.Control;
using GARTEFEN.WildRose.Windows.Utility;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace GARTEFEN.WildRose.Gateway.UI.Config
{
    /// <summary>
    /// Class for the text parser Config UI component. It displays and allows editing of text parsing rules for extracting specific information from PDF or text files.
    /// <see cref="WGC_TextParser"/>
    /// </summary>
    public class CFG_TextParser : UserControl, IW_ConfigUI
    {
        /// <summary>
        /// Windows list view scroll message, sent below with zero distances.
        /// </summary>
        private const int LVM_SCROLL = 0x1014;

        /// <summary>
        /// Holds one rule per meta item. Each list row carries its EW_MetaItem in Tag and its rule
        /// lives here, so rows and keys must be added and removed together.
        /// </summary>
        private Dictionary<EW_MetaItem, WC_TextParserToken> _tokens = [];
        /// <summary>
        /// Read by CboItem_SelectedIndexChanged, which skips reloading the editors while it is
        /// true. SetTokenUI sets it back to false after filling the editors.
        /// </summary>
        private bool _syncing;

        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label label5;
        /// <summary>
        /// The chosen item decides which rule the editors load and which rule Apply writes to.
        /// </summary>
        private WWC_ComboBox CboItem;
        private Label label6;
        private WWC_TextBox TxtHint;
        private WWC_ComboBox CboPattern;
        private WWC_FlatButton BtnApply;
        private WWC_FlatButton BtnBuild;
        private WWC_FlatButton BtnRemove;
        private WWC_FlatButton BtnExtract;
        private WWC_FlatButton BtnTest;
        private Label label1;
        private WWC_FlatButton BtnRemoveAll;
        private WWC_FlatButton BtnCopy;
        private ComboBox CboDatePattern;
        /// <summary>
        /// Holds one row per rule. Its columns, as added in InitializeComponent, fix the SubItems
        /// positions that AddListItem and BtnApply_Click rely on.
        /// </summary>
        private ListView LstItem;
        private Label label7;
        private ColumnHeader ColStart;
        private ColumnHeader ColEnd;
        private ColumnHeader ColPattern;
        private ColumnHeader ColDateFormat;
        private ColumnHeader ColFindReverse;
        private ColumnHeader ColMultiBlock;
        private CheckBox ChkReverse;
        private CheckBox ChkMulti;
        private ColumnHeader ColLabel;
        private WWC_TextBox TxtHint2;

        /// <summary>
        /// Configuration generics for the text parser config UI.
        /// </summary>
        protected WGC_TextParser Config { get; private set; }

        /// <summary>
        /// Initializes a new instance of <see cref="CFG_TextParser"/>.
        /// </summary>
        /// <param name="config">Text parser configuration to display and edit.</param>
        public CFG_TextParser(WGC_TextParser config)
        {
            // Assigned before anything else so that Config2UI, called at the end of the
            // constructor, can read its tokens.
            Config = config;

            // Creates the controls and wires their events. Every later step touches LstItem or the
            // combo boxes, so this call has to come first.
            InitializeComponent();

            // Scaling and data loading are skipped when DesignMode reports true, leaving the plain
            // designer layout.
            if (!DesignMode)
            {
                float ratio = WIN_Func.GetDpiScale();
                for (int i = 0; i < LstItem.Columns.Count; i++)
                {
                    // Scales the designer widths to the screen DPI. At ratio 1.25 an 80 pixel
                    // column becomes 100, and a 50 pixel one becomes 62 because the cast
                    // truncates.
                    LstItem.Columns[i].Width = (int)(LstItem.Columns[i].Width * ratio);
                }

                // Reading Handle creates the list view window if it does not exist yet. The
                // message scrolls it by zero in both directions.
                WIN_API.SendMessage(LstItem.Handle, LVM_SCROLL, 0, 0);

                // Fills the item, pattern and date choices before any rule is shown.
                InitializeUI();
                // Runs after InitializeUI so that CboItem already holds the enum entries it
                // selects from.
                Config2UI();
            }
        }

        /// <summary>
        /// See <see cref="IW_ConfigUI.InitializeUI"/>
        /// </summary>
        public void InitializeUI()
        {
            CboItem.InitializeEnums<EW_MetaItem>();
            // None marks rows with no valid tag and is skipped everywhere, so it is kept out of
            // the choices.
            CboItem.RemoveData(EW_MetaItem.None);

            // Selecting a pattern raises CboPattern_SelectedIndexChanged, which turns the date box
            // and the Multi-Block check on or off.
            CboPattern.InitializeEnums<EW_TextPattern>();

            // The box is editable, so these are suggestions and other format strings can be typed.
            CboDatePattern.Items.Add("yyyy/MM/dd");
            CboDatePattern.Items.Add("yyyy-MM-dd");
            CboDatePattern.Items.Add("yyyy.MM.dd");
            CboDatePattern.Items.Add("yyyy/MM/dd HH:mm");
            CboDatePattern.Items.Add("yyyy-MM-dd HH:mm");
            CboDatePattern.Items.Add("yyyy.MM.dd HH:mm");
            CboDatePattern.Items.Add("yyyy/MM/dd HH:mm:ss");
            CboDatePattern.Items.Add("yyyy-MM-dd HH:mm:ss");
            CboDatePattern.Items.Add("yyyy.MM.dd HH:mm:ss");
        }

        /// <summary>
        /// See <see cref="IW_ConfigUI.Config2UI"/>
        /// </summary>
        public void Config2UI()
        {
            // AddListItem refuses a key that _tokens already holds. Calling Config2UI a second
            // time therefore adds no rows for items that are already listed.
            foreach (var token in Config.Tokens)
            {
                AddListItem(token.Key, token.Value);
            }

            // Starts the editors on the patient ID item.
            CboItem.SelectData(EW_MetaItem.PatientID, -1);
        }

        /// <summary>
        /// See <see cref="IW_ConfigUI.UI2Config"/>
        /// </summary>
        public void UI2Config()
        {
            // Rebuilds the tokens in list order. Clearing first drops rules whose rows were
            // removed.
            Config.Tokens.Clear();
            for (int i = 0; i < LstItem.Items.Count; i++)
            {
                // A row whose Tag is not an EW_MetaItem counts as None and is left out of Config.
                EW_MetaItem key = LstItem.Items[i].Tag is EW_MetaItem type ? type : EW_MetaItem.None;
                if (key != EW_MetaItem.None)
                {
                    if (_tokens.TryGetValue(key, out var token) && token != null)
                    {
                        // Stores the same instances held in _tokens, so later Apply edits on a
                        // listed item also reach Config without another UI2Config call.
                        Config.Tokens[key] = token;
                    }
                }
            }
        }

        #region Local Method
        /// <summary>
        /// Clones the token into _tokens and appends a row for it. Returns the new row index, or -1
        /// when the item already has a rule.
        /// </summary>
        private int AddListItem(EW_MetaItem type, WC_TextParserToken token)
        {
            // A second rule for the same item is refused with -1, and the existing row is kept.
            if (_tokens.ContainsKey(type))
            {
                return -1;
            }

            // Keeps a copy so that panel edits leave the caller's token alone until UI2Config
            // runs.
            _tokens[type] = WC_TextParserToken.Clone(token);

            // The first column shows the item's description, not its enum name.
            ListViewItem item = new(type.GetDescription());
            // Sub-item order must match the column order Label, Start, End, Pattern, Date Format,
            // Find Reverse, Multi Block, because BtnApply rewrites SubItems 1 to 6 by position.
            item.SubItems.Add(token.StartHint);
            item.SubItems.Add(token.EndHint);
            item.SubItems.Add(token.Pattern.ToString());
            item.SubItems.Add(token.DateFormat);
            item.SubItems.Add(token.FindReverse.ToString());
            item.SubItems.Add(token.MultiBlock.ToString());
            // The Tag is the only link back to the rule. FindListItem, UI2Config, BtnRemove_Click
            // and BtnTest_Click all read the key from it.
            item.Tag = type;
            LstItem.Items.Add(item);

            // A row that was just added sits last, so its Index is the previous row count. Adding
            // to an empty list returns 0.
            return item.Index;
        }

        /// <summary>
        /// Returns the row index and its rule, or -1 with a null rule.
        /// </summary>
        private int FindListItem(EW_MetaItem type, out WC_TextParserToken? token)
        {
            token = null;
            // Scans the rows in order and matches on Tag, so the first row carrying the item is
            // the one returned.
            for (int i = 0; i < LstItem.Items.Count; i++)
            {
                EW_MetaItem item = LstItem.Items[i].Tag is EW_MetaItem type2 ? type2 : EW_MetaItem.None;
                if (type == item)
                {
                    // The indexer throws if a row's item has no rule, so this relies on rows and
                    // _tokens staying in step.
                    token = _tokens[type];

                    return i;
                }
            }

            // No row carries the item, so token stays null.
            return -1;
        }

        /// <summary>
        /// Loads a rule into the editors, or resets them to defaults when the rule is null. Called
        /// from the item change, Copy and double-click handlers.
        /// </summary>
        private void SetTokenUI(WC_TextParserToken? token)
        {
            if (token != null)
            {
                TxtHint.Text = token.StartHint;
                TxtHint2.Text = token.EndHint;
                CboPattern.SelectData(token.Pattern, -1);
                CboDatePattern.Text = token.DateFormat;
                ChkReverse.Checked = token.FindReverse;
                ChkMulti.Checked = token.MultiBlock;

                // Multi-block applies only to the Text pattern.
                ChkMulti.Enabled = token.Pattern == EW_TextPattern.Text;
            }
            else
            {
                TxtHint.Text = "";
                TxtHint2.Text = "";
                CboPattern.SelectData(EW_TextPattern.Text, -1);
                CboDatePattern.Text = "";
                ChkReverse.Checked = false;
                ChkMulti.Checked = false;
                ChkMulti.Enabled = false;
            }

            // Runs after both branches, so any call to SetTokenUI ends the syncing state.
            _syncing = false;
        }
        #endregion

        #region UI Etc Event
        /// <summary>
        /// Shows the rule of the newly selected item, or blank editors if that item has no row yet.
        /// </summary>
        private void CboItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_syncing)
            {
                return;
            }

            // Falls back to PatientID when nothing is selected.
            EW_MetaItem item = CboItem.GetSelectedData(EW_MetaItem.PatientID);
            // Only the token is used. A null token leads SetTokenUI to reset the editors.
            FindListItem(item, out var token);
            SetTokenUI(token);
        }

        /// <summary>
        /// Turns the date box and the Multi-Block check on or off to match the chosen pattern.
        /// Other controls are left as they are.
        /// </summary>
        private void CboPattern_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With nothing selected this falls back to Text, which enables Multi-Block and
            // disables the date format.
            EW_TextPattern enable = CboPattern.GetSelectedData(EW_TextPattern.Text);

            // Only the Date pattern uses a date format. The box text is still saved by Apply while
            // it is disabled.
            CboDatePattern.Enabled = enable == EW_TextPattern.Date;

            ChkMulti.Enabled = enable == EW_TextPattern.Text;
        }
        #endregion

        #region Button Event
        /// <summary>
        /// Writes the editor values into the rule for the item shown in CboItem. It updates that
        /// item's row if one exists and otherwise adds a new row.
        /// </summary>
        private void BtnApply_Click(object sender, EventArgs e)
        {
            // Either hint alone is enough.
            if (string.IsNullOrEmpty(TxtHint.Text) && string.IsNullOrEmpty(TxtHint2.Text))
            {
                WWC_MessageBox.ShowInformation("Please enter one or more hints.");
                return;
            }

            // Falls back to PatientID when CboItem has no selection.
            EW_MetaItem type = CboItem.GetSelectedData(EW_MetaItem.PatientID);
            int index = FindListItem(type, out var token);

            // An existing rule is the instance held in _tokens and is changed in place, so its row
            // text has to be refreshed by hand below. A new rule is created only when the item has
            // no row.
            token ??= new();

            // All six fields are overwritten from the editors, including the date format and
            // Multi-Block when their controls are disabled.
            token.StartHint = TxtHint.Text;
            token.EndHint = TxtHint2.Text;
            token.Pattern = CboPattern.GetSelectedData(EW_TextPattern.Text);
            token.DateFormat = CboDatePattern.Text;
            token.FindReverse = ChkReverse.Checked;
            token.MultiBlock = ChkMulti.Checked;

            // -1 from FindListItem means no row exists for this item yet.
            if (index == -1)
            {
                // AddListItem stores a copy, so this new instance is not kept.
                AddListItem(type, token);
                return;
            }
            else
            {
                // Positions 1 to 6 follow the sub-item order set in AddListItem. Position 0 holds
                // the label and is left alone.
                LstItem.Items[index].SubItems[1].Text = token.StartHint;
                LstItem.Items[index].SubItems[2].Text = token.EndHint;
                LstItem.Items[index].SubItems[3].Text = token.Pattern.ToString();
                LstItem.Items[index].SubItems[4].Text = token.DateFormat;
                LstItem.Items[index].SubItems[5].Text = token.FindReverse.ToString();
                LstItem.Items[index].SubItems[6].Text = token.MultiBlock.ToString();
            }
        }

        /// <summary>
        /// Loads the selected rule into the editors without changing CboItem, so a following Apply
        /// writes it to whichever item CboItem shows.
        /// </summary>
        private void BtnCopy_Click(object sender, EventArgs e)
        {
            // Does nothing when no row is selected, when the row's Tag is not an EW_MetaItem, or
            // when the item has no rule.
            if (LstItem.SelectedItems.Count > 0)
            {
                EW_MetaItem type = LstItem.SelectedItems[0].Tag is EW_MetaItem type2 ? type2 : EW_MetaItem.None;
                if (type != EW_MetaItem.None)
                {
                    if (_tokens.TryGetValue(type, out var token))
                    {
                        SetTokenUI(token);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the selected row and its rule, then moves the selection to a neighbouring row.
        /// Config is not changed until UI2Config runs.
        /// </summary>
        private void BtnRemove_Click(object sender, EventArgs e)
        {
            int index = LstItem.SelectedItems.Count > 0 ? LstItem.SelectedItems[0].Index : -1;
            if (index != -1)
            {
                EW_MetaItem type = LstItem.Items[index].Tag is EW_MetaItem type2 ? type2 : EW_MetaItem.None;
                if (type != EW_MetaItem.None)
                {
                    // The rule goes first. The row is removed even when its Tag gives no valid
                    // item.
                    _tokens.Remove(type);
                }

                LstItem.Items.RemoveAt(index);

                if (LstItem.Items.Count > 0)
                {
                    // Selects the row above the removed one, or the new first row. Removing row 3
                    // selects row 2, and removing row 0 selects row 0.
                    int focus = Math.Max(index - 1, 0);
                    LstItem.Items[focus].Selected = true;
                }
            }
        }

        /// <summary>
        /// Config is not touched until UI2Config runs.
        /// </summary>
        private void BtnRemoveAll_Click(object sender, EventArgs e)
        {
            LstItem.Items.Clear();
            _tokens.Clear();
        }

        /// <summary>
        /// Reads one sample file and replaces every rule with ones generated for patient ID,
        /// patient name and test date. Items for which no rule is found get no row.
        /// </summary>
        private void BtnBuild_Click(object sender, EventArgs e)
        {
            using var dialog = new OpenFileDialog()
            {
                Title = "Select source file",
                Filter = "PDF Files (*.pdf)|*.pdf|TXT Files (*.txt)|*.txt",
                CheckPathExists = true,
                Multiselect = false
            };

            // Cancelling the dialog leaves the existing rules untouched.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string text = string.Empty;
                // FilterIndex is 1-based, so 1 is the PDF filter. The reader is chosen by the
                // filter, not by the file extension.
                if (dialog.FilterIndex == 1)
                {
                    WC_Result result = WPDF_Renderer.TryPdfToText(dialog.FileName, out var datas);
                    if (result.IsFailed)
                    {
                        WWC_MessageBox.ShowError(result.ErrorMessage);
                        return;
                    }

                    if (datas.Count > 0)
                    {
                        // Only the entry at 0 is used to build rules.
                        text = datas[0];
                    }
                }
                else
                {
                    // Unlike BtnTest_Click, this read is not wrapped in a try block.
                    text = File.ReadAllText(dialog.FileName);
                }
                if (string.IsNullOrEmpty(text))
                {
                    WWC_MessageBox.ShowInformation("Text is empty.");
                    return;
                }

                // Existing rules are dropped before building, even when no rule is built
                // afterwards.
                LstItem.Items.Clear();
                _tokens.Clear();

                // One list is reused for all three items and cleared before each new set of hints.
                List<string> hints = [];

                // ID
                hints.Add("Patient ID");
                hints.Add("Pat ID");
                hints.Add("ID");
                // A null result means no rule was built, and that item gets no row.
                var token = WC_TextParser.BuildToken(text, hints, false);
                if (token != null)
                {
                    AddListItem(EW_MetaItem.PatientID, token);
                }

                // Name
                hints.Clear();
                hints.Add("Patient Name");
                hints.Add("Pat Name");
                hints.Add("Name");
                token = WC_TextParser.BuildToken(text, hints, true);
                if (token != null)
                {
                    AddListItem(EW_MetaItem.PatientName, token);
                }

                // Date
                hints.Clear();
                hints.Add("Test Date");
                hints.Add("Date");
                // Dates go through BuildTokenDate, which takes no flag argument.
                token = WC_TextParser.BuildTokenDate(text, hints);
                if (token != null)
                {
                    AddListItem(EW_MetaItem.TestDateTime, token);
                }

                // The rules were cleared above, so an empty list here means none of the three
                // builds returned a token.
                if (LstItem.Items.Count == 0)
                {
                    WWC_MessageBox.ShowInformation("Failed to automatically generate rules.");
                    return;
                }

                // The count can only be 1, 2 or 3 here, one for each of the three items whose
                // build returned a token.
                WWC_MessageBox.ShowInformation($"[{LstItem.Items.Count}] rules were created.");
            }
        }

        /// <summary>
        /// Converts a chosen PDF into text, writes each entry to its own file and opens the folder
        /// in Explorer. The rules and Config are not touched.
        /// </summary>
        private void BtnExtract_Click(object sender, EventArgs e)
        {
            using var dialog = new OpenFileDialog()
            {
                Title = "Select PDF file",
                Filter = "PDF Files (*.pdf)|*.pdf",
                CheckPathExists = true,
                Multiselect = false
            };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string filePath = dialog.FileName;
                WC_Result result = WPDF_Renderer.TryPdfToText(filePath, out var datas, 0, -1);
                if (result.IsFailed)
                {
                    MessageBox.Show(result.ErrorMessage);
                    return;
                }

                // Text files go to a folder beside the PDF named after its full path, so
                // report.pdf gives report.pdf^textfiles.
                string folderPath = filePath + "^textfiles";
                // A null name interpolates as empty text, so the file names would then begin with
                // the underscore.
                string? fileName = WC_Func.ExtractFileName(filePath);

                // A false result stops the extraction before any file is written.
                if (!WC_Func.EnsureFolderPath(folderPath))
                {
                    MessageBox.Show("Failed to create folder: " + folderPath);
                    return;
                }

                foreach (var data in datas)
                {
                    // Writes one file per extracted entry, named by file name and entry key.
                    // Existing files are overwritten.
                    string tname = $"{fileName}_{data.Key}.txt";
                    // Encoding.UTF8 writes a byte order mark at the start of each file.
                    File.WriteAllText(WC_Func.MakePath(folderPath, tname), data.Value, System.Text.Encoding.UTF8);
                }

                // Quoting keeps a path with spaces as one argument.
                Process.Start("explorer.exe", $"\"{folderPath}\"");
            }
        }

        /// <summary>
        /// Runs every listed rule against a chosen PDF or text file and shows the results in one
        /// message. Neither the rules nor Config are changed.
        /// </summary>
        private void BtnTest_Click(object sender, EventArgs e)
        {
            // Checked before the dialog opens, so an empty rule list never asks for a file.
            if (LstItem.Items.Count == 0)
            {
                WWC_MessageBox.ShowInformation("There are no rule items.");
                return;
            }

            using var dialog = new OpenFileDialog()
            {
                Title = "Select source file",
                Filter = "PDF Files (*.pdf)|*.pdf|TXT Files (*.txt)|*.txt",
                CheckPathExists = true,
                Multiselect = false
            };

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string text = string.Empty;

                // As in BtnBuild_Click, FilterIndex 1 selects the PDF reader and uses only the
                // text at position 0.
                if (dialog.FilterIndex == 1)
                {
                    WC_Result result = WPDF_Renderer.TryPdfToText(dialog.FileName, out var datas);
                    if (result.IsFailed)
                    {
                        WWC_MessageBox.ShowError(result.ErrorMessage);
                        return;
                    }

                    if (datas.Count > 0)
                    {
                        text = datas[0];
                    }
                }
                else
                {
                    // A read failure is shown as an error message rather than thrown out of the
                    // handler.
                    try
                    {
                        text = File.ReadAllText(dialog.FileName);
                    }
                    catch (Exception ex)
                    {
                        WWC_MessageBox.ShowError(ex.Message);
                        return;
                    }
                }
                if (string.IsNullOrEmpty(text))
                {
                    WWC_MessageBox.ShowInformation("Text is empty.");
                    return;
                }

                string result2 = string.Empty;

                // Goes through the rows in list order, so the result lines appear in the same
                // order as the rows.
                for (int i = 0; i < LstItem.Items.Count; i++)
                {
                    EW_MetaItem key = LstItem.Items[i].Tag is EW_MetaItem key2 ? key2 : EW_MetaItem.None;
                    if (key != EW_MetaItem.None)
                    {
                        if (_tokens.TryGetValue(key, out var token))
                        {
                            if (token != null)
                            {
                                string data = WC_TextParser.ParseToken(text, token);
                                // An empty parse result is still listed as '', so "No data
                                // detected" appears only when no row has a rule.
                                string data2 = $"{key.GetDescription()} = '{data}'\r\n";
                                result2 += data2;
                            }
                        }
                    }
                }

                if (string.IsNullOrEmpty(result2))
                {
                    WWC_MessageBox.ShowInformation("No data detected");
                    return;
                }

                // Shows one line per rule, in the form Description = 'value'.
                WWC_MessageBox.ShowInformation(result2);
            }
        }
        #endregion

        /// <summary>
        /// Loads the double-clicked row's rule into the editors. Rows with no valid item or no rule
        /// are ignored.
        /// </summary>
        private void LstItem_DoubleClick(object sender, EventArgs e)
        {
            if (LstItem.SelectedItems.Count > 0)
            {
                EW_MetaItem type = LstItem.SelectedItems[0].Tag is EW_MetaItem type2 ? type2 : EW_MetaItem.None;
                if (type != EW_MetaItem.None)
                {
                    if (_tokens.TryGetValue(type, out var token))
                    {
                        // Also points CboItem at this item so that Apply writes back to it.
                        SetTokenUI(token);

                        CboItem.SelectData(type);
                    }
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer code creates it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call also disposes the child controls added in InitializeComponent.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Creates the controls, sets their layout and colours, and wires the event handlers. The
        /// order of LstItem's columns set here is the order that the sub-item positions in
        /// AddListItem and BtnApply_Click depend on.
        /// </summary>
        private void InitializeComponent()
        {
            WWC_ColorFace colorFace1 = new WWC_ColorFace();
            WWC_ColorFace colorFace2 = new WWC_ColorFace();
            WWC_ColorFace colorFace3 = new WWC_ColorFace();
            WWC_ColorFace colorFace4 = new WWC_ColorFace();
            WWC_ColorFace colorFace5 = new WWC_ColorFace();
            WWC_ColorFace colorFace6 = new WWC_ColorFace();
            WWC_ColorFace colorFace7 = new WWC_ColorFace();
            WWC_ColorFace colorFace8 = new WWC_ColorFace();
            WWC_ColorFace colorFace9 = new WWC_ColorFace();
            WWC_ColorFace colorFace10 = new WWC_ColorFace();
            WWC_ColorFace colorFace11 = new WWC_ColorFace();
            WWC_ColorFace colorFace12 = new WWC_ColorFace();
            WWC_ColorFace colorFace13 = new WWC_ColorFace();
            WWC_ColorFace colorFace14 = new WWC_ColorFace();
            WWC_ColorFace colorFace15 = new WWC_ColorFace();
            WWC_ColorFace colorFace16 = new WWC_ColorFace();
            WWC_ColorFace colorFace17 = new WWC_ColorFace();
            WWC_ColorFace colorFace18 = new WWC_ColorFace();
            WWC_ColorFace colorFace19 = new WWC_ColorFace();
            WWC_ColorFace colorFace20 = new WWC_ColorFace();
            WWC_ColorFace colorFace21 = new WWC_ColorFace();
            WWC_ColorFace colorFace22 = new WWC_ColorFace();
            WWC_ColorFace colorFace23 = new WWC_ColorFace();
            WWC_ColorFace colorFace24 = new WWC_ColorFace();
            WWC_ColorFace colorFace25 = new WWC_ColorFace();
            WWC_ColorFace colorFace26 = new WWC_ColorFace();
            WWC_ColorFace colorFace27 = new WWC_ColorFace();
            WWC_ColorFace colorFace28 = new WWC_ColorFace();
            label5 = new Label();
            CboItem = new WWC_ComboBox();
            label6 = new Label();
            TxtHint = new WWC_TextBox();
            CboPattern = new WWC_ComboBox();
            BtnApply = new WWC_FlatButton();
            BtnBuild = new WWC_FlatButton();
            BtnRemove = new WWC_FlatButton();
            BtnExtract = new WWC_FlatButton();
            BtnTest = new WWC_FlatButton();
            label1 = new Label();
            BtnRemoveAll = new WWC_FlatButton();
            BtnCopy = new WWC_FlatButton();
            CboDatePattern = new ComboBox();
            LstItem = new ListView();
            ColLabel = new ColumnHeader();
            ColStart = new ColumnHeader();
            ColEnd = new ColumnHeader();
            ColPattern = new ColumnHeader();
            ColDateFormat = new ColumnHeader();
            ColFindReverse = new ColumnHeader();
            ColMultiBlock = new ColumnHeader();
            label7 = new Label();
            ChkReverse = new CheckBox();
            ChkMulti = new CheckBox();
            TxtHint2 = new WWC_TextBox();
            SuspendLayout();
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(20, 82);
            label5.Name = "label5";
            label5.Size = new Size(35, 19);
            label5.TabIndex = 8;
            label5.Text = "Hint";
            // 
            // CboItem
            // 
            CboItem.DropDownStyle = ComboBoxStyle.DropDownList;
            CboItem.FormattingEnabled = true;
            CboItem.Location = new Point(65, 17);
            CboItem.Name = "CboItem";
            CboItem.Size = new Size(234, 25);
            CboItem.TabIndex = 1;
            CboItem.SelectedIndexChanged += CboItem_SelectedIndexChanged;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(17, 51);
            label6.Name = "label6";
            label6.Size = new Size(38, 19);
            label6.TabIndex = 5;
            label6.Text = "Type";
            // 
            // TxtHint
            // 
            TxtHint.Location = new Point(65, 82);
            TxtHint.Name = "TxtHint";
            TxtHint.Size = new Size(166, 25);
            TxtHint.TabIndex = 9;
            // 
            // CboPattern
            // 
            CboPattern.DropDownStyle = ComboBoxStyle.DropDownList;
            CboPattern.FormattingEnabled = true;
            CboPattern.Location = new Point(65, 51);
            CboPattern.Name = "CboPattern";
            CboPattern.Size = new Size(122, 25);
            CboPattern.TabIndex = 6;
            CboPattern.SelectedIndexChanged += CboPattern_SelectedIndexChanged;
            // 
            // BtnApply
            // 
            BtnApply.BackColor = Color.Transparent;
            colorFace1.Border = Color.FromArgb(208, 216, 224);
            colorFace1.Fill = Color.FromArgb(240, 244, 248);
            colorFace1.Text = Color.FromArgb(154, 168, 184);
            BtnApply.DisabledColor = colorFace1;
            BtnApply.FlatAppearance.BorderSize = 0;
            BtnApply.FlatStyle = FlatStyle.Flat;
            colorFace2.Border = Color.FromArgb(140, 192, 240);
            colorFace2.Fill = Color.FromArgb(214, 234, 255);
            colorFace2.Text = Color.FromArgb(10, 48, 85);
            BtnApply.HoverColor = colorFace2;
            BtnApply.Location = new Point(329, 20);
            BtnApply.Name = "BtnApply";
            colorFace3.Border = Color.FromArgb(180, 215, 245);
            colorFace3.Fill = Color.FromArgb(230, 242, 255);
            colorFace3.Text = Color.FromArgb(15, 92, 110);
            BtnApply.NormalColor = colorFace3;
            colorFace4.Border = Color.FromArgb(122, 176, 224);
            colorFace4.Fill = Color.FromArgb(192, 222, 255);
            colorFace4.Text = Color.FromArgb(8, 40, 69);
            BtnApply.PressedColor = colorFace4;
            BtnApply.Size = new Size(75, 23);
            BtnApply.TabIndex = 4;
            BtnApply.Text = "Apply";
            BtnApply.UseVisualStyleBackColor = false;
            BtnApply.Click += BtnApply_Click;
            // 
            // BtnBuild
            // 
            BtnBuild.BackColor = Color.Transparent;
            colorFace5.Border = Color.FromArgb(208, 216, 224);
            colorFace5.Fill = Color.FromArgb(240, 244, 248);
            colorFace5.Text = Color.FromArgb(154, 168, 184);
            BtnBuild.DisabledColor = colorFace5;
            BtnBuild.FlatAppearance.BorderSize = 0;
            BtnBuild.FlatStyle = FlatStyle.Flat;
            colorFace6.Border = Color.FromArgb(140, 192, 240);
            colorFace6.Fill = Color.FromArgb(214, 234, 255);
            colorFace6.Text = Color.FromArgb(10, 48, 85);
            BtnBuild.HoverColor = colorFace6;
            BtnBuild.Location = new Point(17, 308);
            BtnBuild.Name = "BtnBuild";
            colorFace7.Border = Color.FromArgb(180, 215, 245);
            colorFace7.Fill = Color.FromArgb(230, 242, 255);
            colorFace7.Text = Color.FromArgb(15, 92, 110);
            BtnBuild.NormalColor = colorFace7;
            colorFace8.Border = Color.FromArgb(122, 176, 224);
            colorFace8.Fill = Color.FromArgb(192, 222, 255);
            colorFace8.Text = Color.FromArgb(8, 40, 69);
            BtnBuild.PressedColor = colorFace8;
            BtnBuild.Size = new Size(95, 23);
            BtnBuild.TabIndex = 18;
            BtnBuild.Text = "Build Token";
            BtnBuild.UseVisualStyleBackColor = false;
            BtnBuild.Click += BtnBuild_Click;
            // 
            // BtnRemove
            // 
            BtnRemove.BackColor = Color.Transparent;
            colorFace9.Border = Color.FromArgb(208, 216, 224);
            colorFace9.Fill = Color.FromArgb(240, 244, 248);
            colorFace9.Text = Color.FromArgb(154, 168, 184);
            BtnRemove.DisabledColor = colorFace9;
            BtnRemove.FlatAppearance.BorderSize = 0;
            BtnRemove.FlatStyle = FlatStyle.Flat;
            colorFace10.Border = Color.FromArgb(140, 192, 240);
            colorFace10.Fill = Color.FromArgb(214, 234, 255);
            colorFace10.Text = Color.FromArgb(10, 48, 85);
            BtnRemove.HoverColor = colorFace10;
            BtnRemove.Location = new Point(224, 266);
            BtnRemove.Name = "BtnRemove";
            colorFace11.Border = Color.FromArgb(180, 215, 245);
            colorFace11.Fill = Color.FromArgb(230, 242, 255);
            colorFace11.Text = Color.FromArgb(15, 92, 110);
            BtnRemove.NormalColor = colorFace11;
            colorFace12.Border = Color.FromArgb(122, 176, 224);
            colorFace12.Fill = Color.FromArgb(192, 222, 255);
            colorFace12.Text = Color.FromArgb(8, 40, 69);
            BtnRemove.PressedColor = colorFace12;
            BtnRemove.Size = new Size(75, 23);
            BtnRemove.TabIndex = 16;
            BtnRemove.Text = "Remove";
            BtnRemove.UseVisualStyleBackColor = false;
            BtnRemove.Click += BtnRemove_Click;
            // 
            // BtnExtract
            // 
            BtnExtract.BackColor = Color.Transparent;
            colorFace13.Border = Color.FromArgb(208, 216, 224);
            colorFace13.Fill = Color.FromArgb(240, 244, 248);
            colorFace13.Text = Color.FromArgb(154, 168, 184);
            BtnExtract.DisabledColor = colorFace13;
            BtnExtract.FlatAppearance.BorderSize = 0;
            BtnExtract.FlatStyle = FlatStyle.Flat;
            colorFace14.Border = Color.FromArgb(140, 192, 240);
            colorFace14.Fill = Color.FromArgb(214, 234, 255);
            colorFace14.Text = Color.FromArgb(10, 48, 85);
            BtnExtract.HoverColor = colorFace14;
            BtnExtract.Location = new Point(118, 308);
            BtnExtract.Name = "BtnExtract";
            colorFace15.Border = Color.FromArgb(180, 215, 245);
            colorFace15.Fill = Color.FromArgb(230, 242, 255);
            colorFace15.Text = Color.FromArgb(15, 92, 110);
            BtnExtract.NormalColor = colorFace15;
            colorFace16.Border = Color.FromArgb(122, 176, 224);
            colorFace16.Fill = Color.FromArgb(192, 222, 255);
            colorFace16.Text = Color.FromArgb(8, 40, 69);
            BtnExtract.PressedColor = colorFace16;
            BtnExtract.Size = new Size(95, 23);
            BtnExtract.TabIndex = 19;
            BtnExtract.Text = "Extract TXT";
            BtnExtract.UseVisualStyleBackColor = false;
            BtnExtract.Click += BtnExtract_Click;
            // 
            // BtnTest
            // 
            BtnTest.BackColor = Color.Transparent;
            colorFace17.Border = Color.FromArgb(208, 216, 224);
            colorFace17.Fill = Color.FromArgb(240, 244, 248);
            colorFace17.Text = Color.FromArgb(154, 168, 184);
            BtnTest.DisabledColor = colorFace17;
            BtnTest.FlatAppearance.BorderSize = 0;
            BtnTest.FlatStyle = FlatStyle.Flat;
            colorFace18.Border = Color.FromArgb(140, 192, 240);
            colorFace18.Fill = Color.FromArgb(214, 234, 255);
            colorFace18.Text = Color.FromArgb(10, 48, 85);
            BtnTest.HoverColor = colorFace18;
            BtnTest.Location = new Point(307, 308);
            BtnTest.Name = "BtnTest";
            colorFace19.Border = Color.FromArgb(180, 215, 245);
            colorFace19.Fill = Color.FromArgb(230, 242, 255);
            colorFace19.Text = Color.FromArgb(15, 92, 110);
            BtnTest.NormalColor = colorFace19;
            colorFace20.Border = Color.FromArgb(122, 176, 224);
            colorFace20.Fill = Color.FromArgb(192, 222, 255);
            colorFace20.Text = Color.FromArgb(8, 40, 69);
            BtnTest.PressedColor = colorFace20;
            BtnTest.Size = new Size(95, 23);
            BtnTest.TabIndex = 20;
            BtnTest.Text = "Test Token";
            BtnTest.UseVisualStyleBackColor = false;
            BtnTest.Click += BtnTest_Click;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(21, 17);
            label1.Name = "label1";
            label1.Size = new Size(37, 19);
            label1.TabIndex = 0;
            label1.Text = "Item";
            // 
            // BtnRemoveAll
            // 
            BtnRemoveAll.BackColor = Color.Transparent;
            colorFace21.Border = Color.FromArgb(208, 216, 224);
            colorFace21.Fill = Color.FromArgb(240, 244, 248);
            colorFace21.Text = Color.FromArgb(154, 168, 184);
            BtnRemoveAll.DisabledColor = colorFace21;
            BtnRemoveAll.FlatAppearance.BorderSize = 0;
            BtnRemoveAll.FlatStyle = FlatStyle.Flat;
            colorFace22.Border = Color.FromArgb(140, 192, 240);
            colorFace22.Fill = Color.FromArgb(214, 234, 255);
            colorFace22.Text = Color.FromArgb(10, 48, 85);
            BtnRemoveAll.HoverColor = colorFace22;
            BtnRemoveAll.Location = new Point(305, 266);
            BtnRemoveAll.Name = "BtnRemoveAll";
            colorFace23.Border = Color.FromArgb(180, 215, 245);
            colorFace23.Fill = Color.FromArgb(230, 242, 255);
            colorFace23.Text = Color.FromArgb(15, 92, 110);
            BtnRemoveAll.NormalColor = colorFace23;
            colorFace24.Border = Color.FromArgb(122, 176, 224);
            colorFace24.Fill = Color.FromArgb(192, 222, 255);
            colorFace24.Text = Color.FromArgb(8, 40, 69);
            BtnRemoveAll.PressedColor = colorFace24;
            BtnRemoveAll.Size = new Size(99, 23);
            BtnRemoveAll.TabIndex = 17;
            BtnRemoveAll.Text = "Remove All";
            BtnRemoveAll.UseVisualStyleBackColor = false;
            BtnRemoveAll.Click += BtnRemoveAll_Click;
            // 
            // BtnCopy
            // 
            BtnCopy.BackColor = Color.Transparent;
            colorFace25.Border = Color.FromArgb(208, 216, 224);
            colorFace25.Fill = Color.FromArgb(240, 244, 248);
            colorFace25.Text = Color.FromArgb(154, 168, 184);
            BtnCopy.DisabledColor = colorFace25;
            BtnCopy.FlatAppearance.BorderSize = 0;
            BtnCopy.FlatStyle = FlatStyle.Flat;
            colorFace26.Border = Color.FromArgb(140, 192, 240);
            colorFace26.Fill = Color.FromArgb(214, 234, 255);
            colorFace26.Text = Color.FromArgb(10, 48, 85);
            BtnCopy.HoverColor = colorFace26;
            BtnCopy.Location = new Point(65, 266);
            BtnCopy.Name = "BtnCopy";
            colorFace27.Border = Color.FromArgb(180, 215, 245);
            colorFace27.Fill = Color.FromArgb(230, 242, 255);
            colorFace27.Text = Color.FromArgb(15, 92, 110);
            BtnCopy.NormalColor = colorFace27;
            colorFace28.Border = Color.FromArgb(122, 176, 224);
            colorFace28.Fill = Color.FromArgb(192, 222, 255);
            colorFace28.Text = Color.FromArgb(8, 40, 69);
            BtnCopy.PressedColor = colorFace28;
            BtnCopy.Size = new Size(75, 23);
            BtnCopy.TabIndex = 15;
            BtnCopy.Text = "Copy";
            BtnCopy.UseVisualStyleBackColor = false;
            BtnCopy.Click += BtnCopy_Click;
            // 
            // CboDatePattern
            // 
            CboDatePattern.FormattingEnabled = true;
            CboDatePattern.Location = new Point(195, 51);
            CboDatePattern.Name = "CboDatePattern";
            CboDatePattern.Size = new Size(209, 25);
            CboDatePattern.TabIndex = 7;
            // 
            // LstItem
            // 
            LstItem.Columns.AddRange(new ColumnHeader[] { ColLabel, ColStart, ColEnd, ColPattern, ColDateFormat, ColFindReverse, ColMultiBlock });
            LstItem.FullRowSelect = true;
            LstItem.Location = new Point(65, 144);
            LstItem.MultiSelect = false;
            LstItem.Name = "LstItem";
            LstItem.Size = new Size(339, 116);
            LstItem.TabIndex = 14;
            LstItem.UseCompatibleStateImageBehavior = false;
            LstItem.View = View.Details;
            LstItem.DoubleClick += LstItem_DoubleClick;
            // 
            // ColLabel
            // 
            ColLabel.Text = "Label";
            ColLabel.Width = 80;
            // 
            // ColStart
            // 
            ColStart.Text = "Start";
            ColStart.Width = 80;
            // 
            // ColEnd
            // 
            ColEnd.Text = "End";
            ColEnd.Width = 80;
            // 
            // ColPattern
            // 
            ColPattern.Text = "Pattern";
            // 
            // ColDateFormat
            // 
            ColDateFormat.Text = "Date Format";
            // 
            // ColFindReverse
            // 
            ColFindReverse.Text = "Find Reverse";
            ColFindReverse.Width = 50;
            // 
            // ColMultiBlock
            // 
            ColMultiBlock.Text = "Multi Block";
            ColMultiBlock.Width = 50;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(12, 144);
            label7.Name = "label7";
            label7.Size = new Size(43, 19);
            label7.TabIndex = 13;
            label7.Text = "Items";
            // 
            // ChkReverse
            // 
            ChkReverse.AutoSize = true;
            ChkReverse.Location = new Point(65, 115);
            ChkReverse.Name = "ChkReverse";
            ChkReverse.Size = new Size(107, 23);
            ChkReverse.TabIndex = 11;
            ChkReverse.Text = "Find Reverse";
            ChkReverse.UseVisualStyleBackColor = true;
            // 
            // ChkMulti
            // 
            ChkMulti.AutoSize = true;
            ChkMulti.Location = new Point(192, 115);
            ChkMulti.Name = "ChkMulti";
            ChkMulti.Size = new Size(99, 23);
            ChkMulti.TabIndex = 12;
            ChkMulti.Text = "Multi-Block";
            ChkMulti.UseVisualStyleBackColor = true;
            // 
            // TxtHint2
            // 
            TxtHint2.Location = new Point(238, 82);
            TxtHint2.Name = "TxtHint2";
            TxtHint2.Size = new Size(166, 25);
            TxtHint2.TabIndex = 10;
            // 
            // CFG_TextParser
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(TxtHint2);
            Controls.Add(ChkMulti);
            Controls.Add(ChkReverse);
            Controls.Add(label7);
            Controls.Add(LstItem);
            Controls.Add(CboDatePattern);
            Controls.Add(BtnCopy);
            Controls.Add(BtnRemoveAll);
            Controls.Add(label1);
            Controls.Add(BtnTest);
            Controls.Add(BtnExtract);
            Controls.Add(BtnRemove);
            Controls.Add(BtnBuild);
            Controls.Add(BtnApply);
            Controls.Add(CboPattern);
            Controls.Add(TxtHint);
            Controls.Add(label6);
            Controls.Add(CboItem);
            Controls.Add(label5);
            Font = new Font("맑은 고딕", 10F);
            Margin = new Padding(2);
            Name = "CFG_TextParser";
            Size = new Size(420, 350);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
