/*
 * Serves the employment-classification list container through an
 * EmploymentClassificationListContainerClient tied to one company file. Construction follows the
 * same two-step pattern as the other facades: the public constructor builds the client through a
 * factory, and the internal one takes a prepared client. Only the two GetCompositeObject overloads
 * that take no id reach the client. Every other member throws NotSupportedException when it is
 * called, not when the facade is constructed, so an instance stays usable for the supported reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Services.Core;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.EmploymentClassification
{
    /// <summary>
    /// Consumer-side container facade for the employment-classification-list TypedWire contract.
    /// Only the composite-object reads are routed to the contract; the remaining container
    /// members are not supported.
    /// </summary>
    public sealed class EmploymentClassificationListContainerTypedWireServiceFacade
        : IEmploymentClassificationListContainerService
    {
        private readonly ICompanyFile _companyFile;
        private readonly EmploymentClassificationListContainerClient _client;

        public EmploymentClassificationListContainerTypedWireServiceFacade(ICompanyFile companyFile)
            : this(companyFile, EmploymentClassificationListContainerClientFactory.Create(companyFile))
        {
        }

        internal EmploymentClassificationListContainerTypedWireServiceFacade(
            ICompanyFile companyFile,
            EmploymentClassificationListContainerClient client)
        {
            // Both dependencies must be non-null, and they are fixed for the facade's lifetime
            // because the fields are readonly.
            _companyFile = companyFile ?? throw new ArgumentNullException(nameof(companyFile));
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        /// <summary>
        /// This is resolved through the company file each time, so it reflects the file's current
        /// Application.
        /// </summary>
        public IApplication Application => _companyFile.Application;

        ICompanyFile IService.CompanyFile => _companyFile;

        /// <summary>
        /// The object-set versions are forwarded unchanged, and no conversion or filtering happens
        /// in the facade.
        /// </summary>
        public ICompositeObject<IEmploymentClassificationListContainer> GetCompositeObject(
            IEnumerable<IObjectSetVersion> setVersions)
        {
            return _client.GetCompositeObject(setVersions);
        }

        /// <summary>
        /// The parameterless form is also delegated, leaving the choice of versions entirely to the
        /// client.
        /// </summary>
        public ICompositeObject<IEmploymentClassificationListContainer> GetCompositeObject()
        {
            return _client.GetCompositeObject();
        }

        /// <summary>
        /// Although this is also a composite-object read, the by-id form is not routed to the
        /// contract and always throws.
        /// </summary>
        public ICompositeObject<IEmploymentClassificationListContainer> GetCompositeObjectById(
            IEnumerable<IObjectSetVersion> objectSetVersions,
            int id)
        {
            throw new NotSupportedException(
                "GetCompositeObjectById is not available on the employment classification list TypedWire contract.");
        }

        /// <summary>
        /// None of the members from here down touch the client, so they fail the same way whatever
        /// the arguments are.
        /// </summary>
        public IEmploymentClassificationListContainer GetContainerObjectById(int id)
        {
            throw new NotSupportedException(
                "GetContainerObjectById is not available on the employment classification list TypedWire contract.");
        }

        /// <summary>
        /// Creating new containers is not offered, and neither the composite nor the plain form
        /// reaches the client.
        /// </summary>
        public ICompositeObject<IEmploymentClassificationListContainer> GetCompositeObjectNewContainer(
            IEnumerable<IObjectSetVersion> objectSetVersions)
        {
            throw new NotSupportedException(
                "GetCompositeObjectNewContainer is not available on the employment classification list TypedWire contract.");
        }

        public IEmploymentClassificationListContainer GetNewContainer()
        {
            throw new NotSupportedException(
                "GetNewContainer is not available on the employment classification list TypedWire contract.");
        }

        /// <summary>
        /// Both ProcessContainer overloads throw, so containers cannot be saved through this
        /// facade.
        /// </summary>
        public bool ProcessContainer(
            IEmploymentClassificationListContainer container,
            out IEnumerable<IValidationResult> results)
        {
            results = Enumerable.Empty<IValidationResult>();
            throw new NotSupportedException(
                "ProcessContainer is not available on the employment classification list TypedWire contract.");
        }

        public void ProcessContainer(IEmploymentClassificationListContainer container)
        {
            throw new NotSupportedException(
                "ProcessContainer is not available on the employment classification list TypedWire contract.");
        }
    }
}
