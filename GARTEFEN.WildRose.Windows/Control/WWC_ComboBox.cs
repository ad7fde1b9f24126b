using GARTEFEN.WildRose.Windows.Control.WFunction;

namespace GARTEFEN.WildRose.Windows.Control
{
    /// <summary>
    /// ComboBox whose items carry data (see WF_Interface): fill with AddData/InitializeEnums, pick
    /// with SelectData, read back with GetSelectedData.
    /// </summary>
    public class WWC_ComboBox : ComboBox
    {
        /// <summary>
        /// Replaces the items with every value of T, shown by its description.
        /// </summary>
        public void InitializeEnums<T>() where T : struct, Enum
        {
            WF_Interface.InitializeEnums<T>(Items);
        }

        public int AddData<T>(string text, T data)
        {
            return Items.Add(new WF_Interface.WF_DataItem(text, data));
        }

        public int InsertDataSort<T>(string text, T data, bool byData)
        {
            return WF_Interface.InsertDataSort(Items, text, data, byData);
        }

        public int FindData<T>(T data)
        {
            return WF_Interface.FindData(Items, data);
        }

        public void RemoveData<T>(T data)
        {
            WF_Interface.RemoveData(Items, data);
        }

        /// <summary>
        /// Selects the item holding data; when none does, the item at defaultIndex (none if out of range).
        /// </summary>
        public void SelectData<T>(T data, int defaultIndex = -1)
        {
            SelectedIndex = WF_Interface.IndexToSelect(Items, data, defaultIndex);
        }

        public T GetSelectedData<T>(T defaultValue = default!)
        {
            return WF_Interface.GetData(Items, SelectedIndex, defaultValue);
        }
    }
}
