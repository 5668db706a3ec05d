using VALNEVIK.Brivodex.API.Entities;

namespace VALNEVIK.Brivodex.BusinessLayer.Entities
{
    public class Company : ICompany
    {
        public string Name { get; set; }
    }
}
