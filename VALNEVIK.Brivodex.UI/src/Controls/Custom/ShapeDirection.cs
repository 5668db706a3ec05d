namespace VALNEVIK.Brivodex.UI.Controls.Custom
{
    public enum ShapeDirection
    {
        Left,
        Up,
        Right,
        Down
    }
}
