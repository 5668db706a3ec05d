/*
 * Links a superannuation category to an exempt payroll category by id. It exposes the category
 * type both as an enum and as a read-only int, plus a user-defined flag.
 */
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Enums;

namespace VALNEVIK.Brivodex.API.ValueObjects
{
    public interface ISuperannuationExemptPayrollCategoryRef : IDomainObject
    {
        int PayrollCategoryId { get; set; }
        SuperExemptPayrollCategoryType PayrollCategoryTypeEnum { get; set; }
        int PayrollCategoryTypeEnumAsInt { get; }
        bool IsUserDefined { get; set; }
    }
}
