/*
 * Container carrying only a pay run id, which is passed to DeclareStpPayRun.
 */
using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface IDeclareStpPayRunContainer : IObjectContainer
    {
        int PayRunId { get; set; }
    }
}
