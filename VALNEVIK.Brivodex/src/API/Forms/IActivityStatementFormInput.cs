/*
 * Activity statement input: a statement input that adds a from date.
 */
using System;

namespace VALNEVIK.Brivodex.API.Forms
{
    public interface IActivityStatementFormInput : IStatementFormInput
    {
        DateTime FromDate { get; }
    }
}
