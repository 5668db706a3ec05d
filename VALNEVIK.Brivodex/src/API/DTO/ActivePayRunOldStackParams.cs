using System.Runtime.Serialization;

namespace VALNEVIK.Brivodex.API.DTO
{
    /// <summary>
    /// Parameters of a pay run started on the old stack.
    /// </summary>
    [DataContract(Name = "ActivePayRunOldStackParams", Namespace = "https://valnevik.com/services/api/dto")]
    public class ActivePayRunOldStackParams
    {
    }
}
