// Stand-in for the desktop program's application object that a company file belongs to.
using VALNEVIK.Brivodex.API.Core;

namespace TypedWireServiceHost
{
    public sealed class StandInApplication : IApplication
    {
    }
}
