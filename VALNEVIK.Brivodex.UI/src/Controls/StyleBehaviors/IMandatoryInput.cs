namespace VALNEVIK.Brivodex.UI.Controls.StyleBehaviors
{
    /// <summary>
    /// An input that may be mandatory or filled in by the program; such an input keeps its own look.
    /// </summary>
    public interface IMandatoryInput
    {
        bool IsMandatory { get; }
        bool IsPreFilled { get; }
    }
}
