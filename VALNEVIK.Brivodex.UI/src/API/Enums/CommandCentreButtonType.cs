namespace VALNEVIK.Brivodex.UI.API.Enums
{
    public enum CommandCentreButtonType
    {
        Tab,
        TasksCreateProcess,
        TasksClearError
    }
}
