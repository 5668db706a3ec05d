/*
 * Holds a pay run DTO and its employee payment templates for processing, together with a get-only
 * Guid UID.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;

namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface IProcessEmployeePaymentsContainer : IObjectContainer
    {
        Guid UID { get; }
        VALNEVIK.Brivodex.API.DTO.IPayRun PayRun { get; set; }
        IList<IEmployeePaymentTemplate> EmployeePaymentTemplates { get; set; }
    }
}
