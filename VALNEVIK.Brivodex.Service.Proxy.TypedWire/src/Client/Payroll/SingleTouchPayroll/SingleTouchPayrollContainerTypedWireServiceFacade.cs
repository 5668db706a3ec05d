/*
 * Implements the Single Touch Payroll container service interface on top of
 * SingleTouchPayrollContainerClient for one company file. Only three methods reach the service:
 * GetCompositeObject with set versions, GetValidationResults and
 * UpdateIsStpRegisteredCompanyPropertyService. The other seven interface methods throw
 * NotSupportedException on every call without contacting the service, so callers switching to this
 * facade must not depend on them. The public constructor gets its client from
 * SingleTouchPayrollContainerClientFactory, and the internal one takes a ready client.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.ApplicationServices.Container;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Services.Core;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SingleTouchPayroll
{
    /// <summary>
    /// TypedWire-backed facade for <see cref="ISingleTouchPayrollContainerService"/>.
    /// </summary>
    public sealed class SingleTouchPayrollContainerTypedWireServiceFacade : ISingleTouchPayrollContainerService
    {
        private readonly ICompanyFile _companyFile;

        private readonly SingleTouchPayrollContainerClient _client;

        /// <summary>
        /// The client is created before the chained constructor's null checks run.
        /// </summary>
        public SingleTouchPayrollContainerTypedWireServiceFacade(ICompanyFile companyFile)
            : this(companyFile, SingleTouchPayrollContainerClientFactory.Create(companyFile))
        {
        }

        /// <summary>
        /// Both arguments are required; null for either throws ArgumentNullException.
        /// </summary>
        internal SingleTouchPayrollContainerTypedWireServiceFacade(
            ICompanyFile companyFile,
            SingleTouchPayrollContainerClient client)
        {
            _companyFile = companyFile ?? throw new ArgumentNullException("companyFile");
            _client = client ?? throw new ArgumentNullException("client");
        }

        /// <summary>
        /// Read from the company file on every access.
        /// </summary>
        public IApplication Application
        {
            get { return _companyFile.Application; }
        }

        ICompanyFile IService.CompanyFile
        {
            get { return _companyFile; }
        }

        public ICompositeObject<ISingleTouchPayrollContainer> GetCompositeObject(
            IEnumerable<IObjectSetVersion> setVersions)
        {
            return _client.GetCompositeObject(setVersions);
        }

        /// <summary>
        /// Only the overload that takes set versions is forwarded; this one always throws.
        /// </summary>
        public ICompositeObject<ISingleTouchPayrollContainer> GetCompositeObject()
        {
            throw new NotSupportedException(
                "Parameterless GetCompositeObject is not available on the Single Touch Payroll TypedWire contract.");
        }

        public ICompositeObject<ISingleTouchPayrollContainer> GetCompositeObjectById(
            IEnumerable<IObjectSetVersion> objectSetVersions, int id)
        {
            throw new NotSupportedException(
                "GetCompositeObjectById is not available on the Single Touch Payroll TypedWire contract.");
        }

        public ISingleTouchPayrollContainer GetContainerObjectById(int id)
        {
            throw new NotSupportedException(
                "GetContainerObjectById is not available on the Single Touch Payroll TypedWire contract.");
        }

        public ICompositeObject<ISingleTouchPayrollContainer> GetCompositeObjectNewContainer(
            IEnumerable<IObjectSetVersion> objectSetVersions)
        {
            throw new NotSupportedException(
                "GetCompositeObjectNewContainer is not available on the Single Touch Payroll TypedWire contract.");
        }

        public ISingleTouchPayrollContainer GetNewContainer()
        {
            throw new NotSupportedException(
                "GetNewContainer is not available on the Single Touch Payroll TypedWire contract.");
        }

        /// <summary>
        /// Both ProcessContainer overloads throw, so containers cannot be saved through this
        /// facade. The out parameter is never assigned because the method always leaves by
        /// exception.
        /// </summary>
        public bool ProcessContainer(
            ISingleTouchPayrollContainer container,
            out IEnumerable<IValidationResult> results)
        {
            throw new NotSupportedException(
                "ProcessContainer is not available on the Single Touch Payroll TypedWire contract.");
        }

        public void ProcessContainer(ISingleTouchPayrollContainer container)
        {
            throw new NotSupportedException(
                "ProcessContainer is not available on the Single Touch Payroll TypedWire contract.");
        }

        /// <summary>
        /// A null container is rejected in the client with ArgumentNullException before any remote
        /// call.
        /// </summary>
        public IEnumerable<IValidationResult> GetValidationResults(ISingleTouchPayrollContainer container)
        {
            return _client.GetValidationResults(container);
        }

        public void UpdateIsStpRegisteredCompanyPropertyService(bool isStpRegistered)
        {
            _client.UpdateIsStpRegisteredCompanyPropertyService(isStpRegistered);
        }
    }
}
