/*
 * Implements the employee payments container service for pay runs. The four pay-event and payment
 * operations are forwarded unchanged to a typed-wire client. The composite-object, container
 * lookup and ProcessContainer members all throw NotSupportedException, so callers must not use
 * them through this type. The only state is the company file and the client. The internal
 * constructor rejects null for either, and the public constructor builds the client from the
 * company file.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Services.Core;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.ApplicationServices.Payroll;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PayRun
{
    /// <summary>
    /// IProcessEmployeePaymentsContainerService routed onto the
    /// Payroll typed-wire lane for the PayRun screen's employee-pay operations.
    /// </summary>
    public sealed class ProcessEmployeePaymentsTypedWireServiceFacade
        : IProcessEmployeePaymentsContainerService
    {
        private readonly ICompanyFile _companyFile;
        private readonly ProcessEmployeePaymentsClient _client;

        /// <summary>
        /// The client is created from companyFile before the null check in the internal constructor
        /// runs.
        /// </summary>
        public ProcessEmployeePaymentsTypedWireServiceFacade(ICompanyFile companyFile)
            : this(companyFile, ProcessEmployeePaymentsClientFactory.Create(companyFile))
        {
        }

        /// <summary>
        /// Accepts an existing client, so a caller in this assembly can supply its own client.
        /// </summary>
        internal ProcessEmployeePaymentsTypedWireServiceFacade(
            ICompanyFile companyFile,
            ProcessEmployeePaymentsClient client)
        {
            _companyFile = companyFile ?? throw new ArgumentNullException("companyFile");
            _client = client ?? throw new ArgumentNullException("client");
        }

        public IApplication Application
        {
            get { return _companyFile.Application; }
        }

        ICompanyFile IService.CompanyFile
        {
            get { return _companyFile; }
        }

        /// <summary>
        /// The container is passed straight to the client with no null check here.
        /// </summary>
        public IProcessEmployeePaymentsContainerResult ProcessEmployeePayments(
            IProcessEmployeePaymentsContainer container)
        {
            return _client.ProcessEmployeePayments(container);
        }

        public ISendAllPayEventsContainerResult ProcessSendAllPayEvents(
            ISendAllPayEventsContainer container)
        {
            return _client.ProcessSendAllPayEvents(container);
        }

        public IEnumerable<IEmployeePayEvent> GetUnsentPayEvents()
        {
            return _client.GetUnsentPayEvents();
        }

        public ISingleTouchPayrollDataValidationResult ProcessPayRunDataValidation(
            IProcessEmployeePaymentsContainer container)
        {
            return _client.ProcessPayRunDataValidation(container);
        }

        /// <summary>
        /// This member and each one below it up to the helper throw NotSupportedException; none of
        /// them makes a call.
        /// </summary>
        public ICompositeObject<IProcessEmployeePaymentsContainer> GetCompositeObject(
            IEnumerable<IObjectSetVersion> setVersions)
        {
            throw NotOnContract();
        }

        public ICompositeObject<IProcessEmployeePaymentsContainer> GetCompositeObject()
        {
            throw NotOnContract();
        }

        public ICompositeObject<IProcessEmployeePaymentsContainer> GetCompositeObjectById(
            IEnumerable<IObjectSetVersion> objectSetVersions,
            int id)
        {
            throw NotOnContract();
        }

        public IProcessEmployeePaymentsContainer GetContainerObjectById(int id)
        {
            throw NotOnContract();
        }

        public ICompositeObject<IProcessEmployeePaymentsContainer> GetCompositeObjectNewContainer(
            IEnumerable<IObjectSetVersion> objectSetVersions)
        {
            throw NotOnContract();
        }

        public IProcessEmployeePaymentsContainer GetNewContainer()
        {
            throw NotOnContract();
        }

        public bool ProcessContainer(
            IProcessEmployeePaymentsContainer container,
            out IEnumerable<VALNEVIK.Brivodex.API.Core.Validation.IValidationResult> results)
        {
            // The out parameter must be assigned before leaving, even when leaving by an
            // exception.
            results = null;
            throw NotOnContract();
        }

        public void ProcessContainer(IProcessEmployeePaymentsContainer container)
        {
            throw NotOnContract();
        }

        /// <summary>
        /// Returns the exception rather than throwing it, so each caller writes throw
        /// NotOnContract() and the compiler sees that no value is returned.
        /// </summary>
        private static NotSupportedException NotOnContract()
        {
            return new NotSupportedException(
                "This operation is not on the PayRun employee-payments TypedWire contract.");
        }
    }
}
