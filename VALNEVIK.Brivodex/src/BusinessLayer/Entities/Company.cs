/*
 * Implements ICompany with no members declared here.
 */
using VALNEVIK.Brivodex.API.Entities;

namespace VALNEVIK.Brivodex.BusinessLayer.Entities
{
    public class Company : ICompany
    {
    }
}
