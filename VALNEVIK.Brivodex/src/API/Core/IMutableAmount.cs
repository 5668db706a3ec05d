/*
 * An amount whose Value gains a setter; the other three members stay read-only.
 */
namespace VALNEVIK.Brivodex.API.Core
{
    public interface IMutableAmount : IAmount
    {
        new decimal Value { get; set; }
    }
}
