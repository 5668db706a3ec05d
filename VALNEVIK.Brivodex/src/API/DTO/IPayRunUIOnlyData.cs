/*
 * Holds a settable array of checked employee ids; unset means null.
 */
namespace VALNEVIK.Brivodex.API.DTO
{
    public interface IPayRunUIOnlyData
    {
        int[] CheckedEmployeeIds { get; set; }
    }
}
