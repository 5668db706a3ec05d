/*
 * Implements the process payroll container service, where only pay run deletion and the readiness
 * check for the previous STP id reach the ProcessPayrollLaunchClient. Every other member throws
 * the same NotSupportedException built by NotOnContract, so callers can use this facade for those
 * two operations and nothing more. Members with out parameters set them to null or zero before
 * throwing. The company file only backs Application and the explicit CompanyFile property.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PayRun
{
    public sealed class ProcessPayrollLaunchTypedWireServiceFacade : IProcessPayrollContainerService
    {
        private readonly ICompanyFile _companyFile;
        private readonly ProcessPayrollLaunchClient _client;

        /// <summary>
        /// The client factory runs before the internal constructor's null checks, so a null
        /// companyFile is first handled by ProcessPayrollLaunchClientFactory.Create.
        /// </summary>
        public ProcessPayrollLaunchTypedWireServiceFacade(ICompanyFile companyFile)
            : this(companyFile, ProcessPayrollLaunchClientFactory.Create(companyFile))
        {
        }

        /// <summary>
        /// Lets same-assembly code supply its own client; a null argument throws
        /// ArgumentNullException.
        /// </summary>
        internal ProcessPayrollLaunchTypedWireServiceFacade(ICompanyFile companyFile, ProcessPayrollLaunchClient client)
        {
            _companyFile = companyFile ?? throw new ArgumentNullException(nameof(companyFile));
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        public IApplication Application => _companyFile.Application;

        ICompanyFile API.Services.Core.IService.CompanyFile => _companyFile;

        /// <summary>
        /// Forwards the id unchanged; no check is made here that the pay run exists.
        /// </summary>
        public void DeletePayRun(int payRunId)
        {
            _client.DeletePayRun(payRunId);
        }

        /// <summary>
        /// The token is passed through unchanged, and the boolean comes from the client.
        /// </summary>
        public bool GetIsStpPreviousBmsIdReady(string authToken)
        {
            return _client.GetIsStpPreviousBmsIdReady(authToken);
        }

        /// <summary>
        /// From here to the end of the class, every public member throws; none of them reads the
        /// client or the company file.
        /// </summary>
        public ICompositeObject<IProcessPayrollContainer> GetCompositeObject(IEnumerable<IObjectSetVersion> setVersions)
        {
            throw NotOnContract();
        }

        public ICompositeObject<IProcessPayrollContainer> GetCompositeObject()
        {
            throw NotOnContract();
        }

        public ICompositeObject<IProcessPayrollContainer> GetCompositeObjectById(IEnumerable<IObjectSetVersion> objectSetVersions, int id)
        {
            throw NotOnContract();
        }

        public IProcessPayrollContainer GetContainerObjectById(int id)
        {
            throw NotOnContract();
        }

        public ICompositeObject<IProcessPayrollContainer> GetCompositeObjectNewContainer(IEnumerable<IObjectSetVersion> objectSetVersions)
        {
            throw NotOnContract();
        }

        public IProcessPayrollContainer GetNewContainer()
        {
            throw NotOnContract();
        }

        /// <summary>
        /// Sets the out results to null, unlike the entity facade, which uses an empty sequence,
        /// though the throw means no caller sees either value.
        /// </summary>
        public bool ProcessContainer(IProcessPayrollContainer container, out IEnumerable<IValidationResult> results)
        {
            results = null;
            throw NotOnContract();
        }

        public void ProcessContainer(IProcessPayrollContainer container)
        {
            throw NotOnContract();
        }

        public ICompositeObject<IProcessPayrollContainer> GetContainerObjectByFilter(IEnumerable<IObjectSetVersion> objectSetVersions, IProcessPayrollFilter filter)
        {
            throw NotOnContract();
        }

        /// <summary>
        /// Sets both out values to null before throwing; the four-argument overload below does the
        /// same and also sets results.
        /// </summary>
        public void ProcessContainer(IProcessPayrollContainer container, out IPayRun payRun, out IProcessPayrollResultContainer resultContainer)
        {
            payRun = null;
            resultContainer = null;
            throw NotOnContract();
        }

        public bool ProcessContainer(IProcessPayrollContainer container, out IEnumerable<IValidationResult> results, out IPayRun payRun, out IProcessPayrollResultContainer resultContainer)
        {
            results = null;
            payRun = null;
            resultContainer = null;
            throw NotOnContract();
        }

        public void DeleteEmployeePaymentTemplates(IEnumerable<int> employeePaymentTemplateIds)
        {
            throw NotOnContract();
        }

        public IEnumerable<IEmployeePaymentEvent> ExecutePayRunFromTemplates(int payRunId, IEnumerable<int> templateIdsToDelete, out IEnumerable<IValidationResult> validationResults, bool ignoreWarning)
        {
            validationResults = null;
            throw NotOnContract();
        }

        public void MarkSelectedTemplatesActive(int payRunId, IEnumerable<int> selectedTemplateIds)
        {
            throw NotOnContract();
        }

        /// <summary>
        /// All three outs are given default values, with the template id as zero, before the
        /// exception.
        /// </summary>
        public void ValidateHourlyWagesLinesForEntitlements(IEnumerable<int> selectedEmployeeTemplatesList, out ICard employees, out IWagesPayrollCategory wagesPayrollCategories, out int templateId)
        {
            employees = null;
            wagesPayrollCategories = null;
            templateId = 0;
            throw NotOnContract();
        }

        /// <summary>
        /// Returns the exception instead of throwing it, so each caller writes throw
        /// NotOnContract(), and the compiler then treats those members as ending in a throw without
        /// needing a return value. The same message is used for every unsupported member, so the
        /// message does not say which operation was called.
        /// </summary>
        private static NotSupportedException NotOnContract()
        {
            return new NotSupportedException("This operation is not on the PayRun launch TypedWire contract.");
        }
    }
}
