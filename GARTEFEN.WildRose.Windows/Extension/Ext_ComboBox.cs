namespace GARTEFEN.WildRose.Windows.Extension
{
    public static class Ext_ComboBox
    {
        /// <summary>
        /// Selects the item whose text is text; when none is, the item at defaultIndex (none if out of range).
        /// </summary>
        public static void SelectText(this ComboBox comboBox, string? text, int defaultIndex = -1)
        {
            int index = string.IsNullOrEmpty(text) ? -1 : comboBox.FindStringExact(text);
            if (index < 0)
                index = (defaultIndex >= 0 && defaultIndex < comboBox.Items.Count) ? defaultIndex : -1;
            comboBox.SelectedIndex = index;
        }
    }
}
