using System.ComponentModel;
using System.Globalization;

namespace GARTEFEN.WildRose.Windows.Control
{
    /// <summary>
    /// TextBox for numbers: typing is limited to digits, a leading minus (AllowNegative) and one
    /// decimal point (AllowDecimal); Integer and Double read and write the text.
    /// </summary>
    public class WWC_DecimalBox : TextBox
    {
        [DefaultValue(true)]
        public bool AllowDecimal { get; set; } = true;

        [DefaultValue(true)]
        public bool AllowNegative { get; set; } = true;

        /// <summary>
        /// The text as a number; text that is not a number reads as 0.
        /// </summary>
        public double Double
        {
            get => double.TryParse(Text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : 0d;
            set => Text = value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The text as a whole number (rounded, limited to the int range).
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Integer
        {
            get => (int)Math.Max(int.MinValue, Math.Min(int.MaxValue, Math.Round(Double, MidpointRounding.AwayFromZero)));
            set => Text = value.ToString(CultureInfo.InvariantCulture);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            char c = e.KeyChar;
            if (char.IsControl(c) || char.IsDigit(c))
                return;
            // What the text would be with the typed character in place of the selection.
            string rest = Text.Remove(SelectionStart, SelectionLength);
            if (c == '-' && AllowNegative && SelectionStart == 0 && !rest.StartsWith("-"))
                return;
            if (c == '.' && AllowDecimal && !rest.Contains("."))
                return;
            e.Handled = true;
        }
    }
}
