/*
 * Shows order items in a WinForms ListView whose columns, widths and sort state live in a
 * DMW_OrderColumnInfo settings object. Settings are read when the handle is created and turned
 * into headers tagged with their EDM_OrderItem value. Each DMW_OrderItem then becomes a row with
 * one text per header and the item itself in the Tag, which SelectedOrderItem returns. Header
 * clicks change the sort, and CompareItem compares the chosen column's text. Disposal stores the
 * headers back and saves, once a load has happened.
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
    DMW_OrderListView : ListView
    {
        /// <summary>
        /// Read by OnColumnClick and CompareItem for sorting and by the header methods for layout;
        /// it is written to file only from Dispose.
        /// </summary>
        private DMW_OrderColumnInfo
            _Config = new();

        private bool
            _ConfigLoaded = false;

        /// <summary>
        /// Null when nothing is selected; with several rows selected, only the first selected row's
        /// item is returned.
        /// </summary>
        public DMW_OrderItem?
            SelectedOrderItem => SelectedItems.Count == 0 ? null : 
                                 SelectedItems[0].Tag as DMW_OrderItem;

        public string
            RelativeConfigPath { get; set; } = string.Empty;

        public
        DMW_OrderListView() : base()
        {
            this.ColumnClick        += OnColumnClick;
            this.ListViewItemSorter  = new WC_Comparer<ListViewItem>(CompareItem);
        }

        protected override void
        OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Only a path that passes WC_Func.IsValidPath replaces the default location; the
            // settings must point at their file before Open runs.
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
            // Skipped when the handle was never created, so settings that were never opened are
            // not written over the file.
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
                // Widths is indexed by the enum value, not by i, so a column moved to another
                // position keeps its own width.
                var width = (int)(_Config.Widths[(int)item] * dpiScale);
                var col   = new ColumnHeader() { Text=item.GetDescription(), Width=width, Tag=item};

                this.Columns.Add(col);
            }

            this.EndUpdate();
        }

        public void
        HeaderToConfig()
        {
            // Only the order list is rebuilt; each shown column's width is overwritten in place,
            // and hidden columns keep their earlier widths.
            _Config.Columns.Clear();

            float dpiScale = WIN_Func.GetDpiScale();
            for( int i=0; i<this.Columns.Count; i++ )
            {
                var col = this.Columns[i];
                if( col.Tag is EDM_OrderItem item )
                {
                    // Converts back to unscaled units; for example, a 150-pixel header at scale
                    // 1.5 is stored as 100.
                    int width = (int)(col.Width / dpiScale);
                    _Config.Columns.Add(item);
                    _Config.Widths[(int)item] = width;
                }
            }
        }

        private void
        OnColumnClick(object? sender, ColumnClickEventArgs e)
        {
            if( _Config.SortColumn==e.Column )
                _Config.SortAscending = !_Config.SortAscending;
            else
            {
                // SortColumn is the clicked display index, which matches the row's sub-item index
                // used by CompareItem.
                _Config.SortColumn    = e.Column;
                _Config.SortAscending = true;
            }
            this.Sort();
        }

        private int CompareItem(ListViewItem? x, ListViewItem? y)
        {
            int    col   = _Config.SortColumn;
            bool   asc   = _Config.SortAscending;
            // Rows shorter than the sort index compare as empty text; yyyy-MM-dd dates sort
            // correctly as text.
            string strX  = x!.SubItems.Count > col ? x.SubItems[col].Text : string.Empty;
            string strY  = y!.SubItems.Count > col ? y.SubItems[col].Text : string.Empty;
            int    cmp   = string.Compare(strX, strY, StringComparison.CurrentCultureIgnoreCase);
            return asc ? cmp : -cmp;
        }

        public void
        SetOrderList(List<DMW_OrderItem> itemList, bool sort=true)
        {
            this.BeginUpdate();
            this.Items.Clear();

            foreach( var item in itemList )
                AddOrder(item, false);

            // Sorting once after all adds avoids re-sorting per item; BeginUpdate holds redrawing
            // until EndUpdate.
            if( sort )
                this.Sort();
            this.EndUpdate();
        }

        public void
        AddOrder(DMW_OrderItem item, bool sort=false)
        {
            // The row is built only when headers exist, because its text comes from the first
            // header.
            if( item==null || this.Columns.Count==0 )
                return;

            string sValue = GetOrderValue(this.Columns[0].Tag, item);
            var    lvItem = new ListViewItem(sValue);
            for( int i=1; i<this.Columns.Count; i++ )
            {
                sValue = GetOrderValue(this.Columns[i].Tag, item);
                lvItem.SubItems.Add(sValue);
            }
            lvItem.Tag = item;
            this.Items.Add(lvItem);

            if( sort )
                this.Sort();
        }

        private static string
        GetOrderValue(object? tag, DMW_OrderItem item)
        {
            EDM_OrderItem column;
            // Headers without an EDM_OrderItem tag show empty text.
            if( tag!=null && tag is EDM_OrderItem edmTag )
                column = edmTag;
            else
                return string.Empty;

            string value;
            switch( column )
            {
                case EDM_OrderItem.OrderDate:
                    value = item.Prescription.RequestDate.ToString("yyyy-MM-dd");
                    break;

                case EDM_OrderItem.ReceptionDate:
                    // Reception date and birth date may be null and then show as empty text; both
                    // show the day only.
                    value = item?.ReceptionDate?.ToString("yyyy-MM-dd") ?? string.Empty;
                    break;

                case EDM_OrderItem.PatientID:
                    value = item.Patient.Id ?? string.Empty;
                    break;

                case EDM_OrderItem.PatientName:
                    value = item.Patient.Name.FullName;
                    break;

                case EDM_OrderItem.PatientGender:
                    value = item.Patient.Gender.GetDescription();
                    break;

                case EDM_OrderItem.PatientBirthDate:
                    value = item?.Patient?.BirthDay?.ToString("yyyy-MM-dd") ?? string.Empty;
                    break;

                case EDM_OrderItem.PatinetAge:
                    value = item.Patient.Age?.Value ?? string.Empty;
                    break;

                case EDM_OrderItem.AccessionNumber:
                    value = item.Prescription.AccessionNumber ?? string.Empty;
                    break;

                case EDM_OrderItem.Prescription:
                    value = item.Prescription.Prescription.Code ?? string.Empty;
                    break;

                case EDM_OrderItem.RequestDepartment:
                    value = item.Prescription.RequestDepartment.Code ?? string.Empty;
                    break;

                default:
                    value = string.Empty;
                    break;
            }

            return value;
        }
    }
}
