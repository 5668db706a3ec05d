/*
 * Serves the payroll container service interface for one company file by forwarding every
 * operation to a typed-wire client. By default the client comes from the client factory, and the
 * internal constructor accepts an already built one. The convenience getters call the composite
 * methods with an empty version list and unwrap ObjectContainer, yielding null when the service
 * returns nothing.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.ESAPayroll
{
    public sealed class ESAPayrollContainerTypedWireServiceFacade : IESAPayrollContainerService
    {
        private readonly ICompanyFile _companyFile;
        private readonly ESAPayrollContainerClient _client;

        /// <summary>
        /// The factory rejects a null company file, or one without an application, before the
        /// internal constructor's own checks run.
        /// </summary>
        public ESAPayrollContainerTypedWireServiceFacade(ICompanyFile companyFile) : this(companyFile, ESAPayrollContainerClientFactory.Create(companyFile))
        {
        }

        /// <summary>
        /// This constructor lets a prepared client be supplied; both arguments must be non-null.
        /// </summary>
        internal ESAPayrollContainerTypedWireServiceFacade(ICompanyFile companyFile, ESAPayrollContainerClient client)
        {
            _companyFile = companyFile ?? throw new ArgumentNullException("companyFile");
            _client = client ?? throw new ArgumentNullException("client");
        }

        public IApplication Application { get { return _companyFile.Application; } }
        /// <summary>
        /// As an explicit interface member, this property is reachable only through the IService
        /// interface.
        /// </summary>
        ICompanyFile VALNEVIK.Brivodex.API.Services.Core.IService.CompanyFile { get { return _companyFile; } }
        public ICompositeObject<IESAPayrollContainer> GetCompositeObject(IEnumerable<IObjectSetVersion> versions)
        {
            return _client.GetCompositeObject(versions);
        }
        public ICompositeObject<IESAPayrollContainer> GetCompositeObject()
        {
            return _client.GetCompositeObject();
        }
        public ICompositeObject<IESAPayrollContainer> GetCompositeObjectById(IEnumerable<IObjectSetVersion> versions, int id)
        {
            return _client.GetCompositeObjectById(versions, id);
        }
        public IESAPayrollContainer GetContainerObjectById(int id)
        {
            // An empty version list is sent; the null-conditional operator turns a null composite
            // into a null container instead of throwing.
            return _client.GetCompositeObjectById(Array.Empty<IObjectSetVersion>(), id)?.ObjectContainer;
        }

        public ICompositeObject<IESAPayrollContainer> GetCompositeObjectNewContainer(IEnumerable<IObjectSetVersion> versions)
        {
            return _client.GetCompositeObjectNewContainer(versions);
        }

        public IESAPayrollContainer GetNewContainer()
        {
            // This follows the same pattern as GetContainerObjectById: empty versions, and null
            // when the service returns no composite.
            return _client.GetCompositeObjectNewContainer(Array.Empty<IObjectSetVersion>())?.ObjectContainer;
        }

        public bool ProcessContainer(IESAPayrollContainer container, out IEnumerable<IValidationResult> results)
        {
            // On failure, the results are still filled in and the container keeps its prior state,
            // as the client defines.
            return _client.ProcessContainer(container, out results);
        }

        public void ProcessContainer(IESAPayrollContainer container)
        {
            _client.ProcessContainer(container);
        }
        public bool DeleteEmployeeCard(int cardId)
        {
            return _client.DeleteEmployeeCard(cardId);
        }
    }
}
