/*
 * Shows exam items in a WinForms ListView whose columns, widths and sort state come from a
 * DMW_ExamColumnInfo kept in a JSON file. When the window handle is created, the settings are
 * loaded and turned into column headers. Each added item gets one text per column, and its Tag
 * keeps the source item for SelectedTestItem. Clicking a header changes the sort column or
 * direction, and CompareItem sorts rows by the text of that column. On dispose, the current
 * headers are written back into the settings and saved.
 */
using System.Windows.Forms;

using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.Windows.Utility;

using RENROTEC.Worklist.Datum;
using RENROTEC.Worklist.Config;

namespace RENROTEC.Worklist.Controls
{
    public class
    DMW_ExamListView : ListView
    {
        /// <summary>
        /// Settings shared by header building, sorting and saving; SortColumn is a display index
        /// into Columns, while Widths is indexed by enum value.
        /// </summary>
        private DMW_ExamColumnInfo
            _Config = new();

        private bool
            _ConfigLoaded = false;

        public DMW_ExamItem?
            SelectedTestItem => SelectedItems.Count == 0 ? null : 
                                SelectedItems[0].Tag as DMW_ExamItem;

        public string
            RelativeConfigPath { get; set; } = string.Empty;

        public
        DMW_ExamListView() : base()
        {
            this.ColumnClick        += OnColumnClick;
            this.ListViewItemSorter  = new WC_Comparer<ListViewItem>(CompareItem);
        }

        protected override void
        OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // A RelativeConfigPath that passes IsValidPath replaces the file location given by the
            // settings' constructor; it must be set before the handle exists to affect loading.
            if( WC_Func.IsValidPath(RelativeConfigPath, false) )
                _Config.DefaultConfigPath = WC_Func.MakePath(null, RelativeConfigPath);

            // As WC_JsonConfig.Load does: the defaults first, so that a missing file shows every
            // column rather than the single one EnsureConfig keeps.
            _Config.Default();
            _Config.Open();
            ConfigToHeader();
            _ConfigLoaded = true;
        }

        protected override void
        Dispose(bool disposing)
        {
            // Saving only after a load keeps a view whose handle was never created from writing
            // settings that were never read.
            if( disposing && _ConfigLoaded )
            {
                this.HeaderToConfig();
                _Config.Save();
            }
            base.Dispose(disposing);
        }

        public void
        ConfigToHeader()
        {
            this.BeginUpdate();
            this.Columns.Clear();

            float dpiScale = WIN_Func.GetDpiScale();
            for( int i=0; i<_Config.Columns.Count; i++ )
            {
                var item  = _Config.Columns[i];
                // Stored widths are in unscaled units: at a scale of 1.5, a stored 100 becomes a
                // 150-pixel column, and HeaderToConfig divides it back.
                var width = (int)(_Config.Widths[(int)item] * dpiScale);
                // The enum value in Tag is what HeaderToConfig and GetTestValue read to know which
                // data a column shows.
                var col   = new ColumnHeader() { Text=item.GetDescription(), Width=width, Tag=item};

                this.Columns.Add(col);
            }

            this.EndUpdate();
        }

        public void
        HeaderToConfig()
        {
            // Rebuilds the column order from the headers in their current order, while widths of
            // columns no longer shown stay as they were in Widths.
            _Config.Columns.Clear();

            float dpiScale = WIN_Func.GetDpiScale();
            for( int i=0; i<this.Columns.Count; i++ )
            {
                var col = this.Columns[i];
                if( col.Tag is EDM_ExamItem item )
                {
                    int width = (int)(col.Width / dpiScale);
                    _Config.Columns.Add(item);
                    _Config.Widths[(int)item] = width;
                }
            }
        }

        private void
        OnColumnClick(object? sender, ColumnClickEventArgs e)
        {
            // Clicking the current sort column flips the direction; any other column becomes the
            // sort column in ascending order.
            if( _Config.SortColumn==e.Column )
                _Config.SortAscending = !_Config.SortAscending;
            else
            {
                _Config.SortColumn    = e.Column;
                _Config.SortAscending = true;
            }
            this.Sort();
        }

        private int CompareItem(ListViewItem? x, ListViewItem? y)
        {
            int    col   = _Config.SortColumn;
            bool   asc   = _Config.SortAscending;
            // A row with fewer sub-items than the sort index compares as empty text. All columns
            // compare as text ignoring case, so dates in yyyy-MM-dd HH:mm:ss form sort in time
            // order.
            string strX  = x!.SubItems.Count > col ? x.SubItems[col].Text : string.Empty;
            string strY  = y!.SubItems.Count > col ? y.SubItems[col].Text : string.Empty;
            int    cmp   = string.Compare(strX, strY, StringComparison.CurrentCultureIgnoreCase);
            return asc ? cmp : -cmp;
        }

        public void
        SetTestList(List<DMW_ExamItem> itemList, bool sort=true)
        {
            this.BeginUpdate();
            this.Items.Clear();

            // Items are added unsorted, and the list is sorted once at the end inside BeginUpdate
            // instead of re-sorting on each add.
            foreach( var item in itemList )
                AddTest(item, false);

            if( sort )
                this.Sort();
            this.EndUpdate();
        }

        public void
        AddTest(DMW_ExamItem item, bool sort=false)
        {
            // Without columns there is no text for the item, so nothing is added; sub-item
            // positions match column positions, which CompareItem relies on.
            if( item==null || this.Columns.Count==0 )
                return;

            string? sValue = GetTestValue(this.Columns[0].Tag, item);
            var     lvItem = new ListViewItem(sValue);
            for( int i=1; i<this.Columns.Count; i++ )
            {
                sValue = GetTestValue(this.Columns[i].Tag, item);
                lvItem.SubItems.Add(sValue);
            }
            lvItem.Tag = item;
            this.Items.Add(lvItem);

            if( sort )
                this.Sort();
        }

        private static string
        GetTestValue(object? tag, DMW_ExamItem item)
        {
            EDM_ExamItem column;
            // A header whose Tag is not an EDM_ExamItem yields empty text.
            if( tag!=null && tag is EDM_ExamItem edmTag )
                column = edmTag;
            else
                return string.Empty;

            string value;
            switch( column )
            {
                case EDM_ExamItem.TestDate:
                    value = item.Study.TestStartDate.ToString("yyyy-MM-dd HH:mm:ss");
                    break;

                case EDM_ExamItem.PatientID:
                    value = item.Patient.Id ?? string.Empty;
                    break;

                case EDM_ExamItem.PatientName:
                    value = item.Patient.Name.FullName;
                    break;

                case EDM_ExamItem.PatientGender:
                    value = item.Patient.Gender.GetDescription();
                    break;

                case EDM_ExamItem.AgeAtTest:
                    value = item.Patient.Age?.Value  ?? string.Empty;
                    break;

                case EDM_ExamItem.AccessionNumber:
                    value = item.AccessionNumber      ?? string.Empty;
                    break;

                case EDM_ExamItem.Prescription:
                    value = item.Study.Prescription.Code ?? string.Empty;
                    break;

                case EDM_ExamItem.PerformedDepartment:
                    value = item.Study.PerformedDepartment.Code ?? string.Empty;
                    break;

                case EDM_ExamItem.TestDevice:
                    value = item.Study.TestDevice.Code.Code ?? string.Empty;
                    break;

                default:
                    value = string.Empty;
                    break;
            }

            return value;
        }
    }
}
