namespace VALNEVIK.Brivodex.UI.Controls.Custom.Border
{
    public class BorderRadius
    {
        public BorderRadius(int value)
        {
            Value = value;
        }

        public int Value { get; }
    }
}
