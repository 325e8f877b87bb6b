namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// Combo-box items from a fixed set of values, each shown with the text at the same position.
    /// </summary>
    public class FixedComboBoxList : ComboBoxList
    {
        public FixedComboBoxList(object[] values, params string[] texts)
        {
            for (int i = 0; i < values.Length; i++)
            {
                Add(new BindableComboBoxItem(values[i], texts[i]));
            }
        }
    }
}
