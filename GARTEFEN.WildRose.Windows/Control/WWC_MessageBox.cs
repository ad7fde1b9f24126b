namespace GARTEFEN.WildRose.Windows.Control
{
    /// <summary>
    /// Message boxes with the product's title and the icon that fits the kind of message.
    /// </summary>
    public static class WWC_MessageBox
    {
        private static string Caption => Application.ProductName;

        public static DialogResult ShowError(string message)
        {
            return MessageBox.Show(message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult ShowInformation(string message)
        {
            return MessageBox.Show(message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult ShowWarning(string message)
        {
            return MessageBox.Show(message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Yes/No question; returns DialogResult.Yes or DialogResult.No.
        /// </summary>
        public static DialogResult ShowQuestion(string message)
        {
            return MessageBox.Show(message, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}
