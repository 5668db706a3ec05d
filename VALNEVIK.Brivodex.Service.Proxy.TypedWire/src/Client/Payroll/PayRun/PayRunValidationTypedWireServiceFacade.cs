/*
 * Implements the pay-run validation service by splitting calls between a typed-wire client and an
 * injected local service. Plain Validate calls go to the client only when the entity is an
 * IDomainObject that is not an IPayRunFilter; all other entities go to the local service.
 * Reference-data validation, aggregate validation and rule lookup always use the local service.
 * The internal constructor requires the company file, client and local service, and the public
 * constructor builds the client from the company file.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.DTO;
using VALNEVIK.Brivodex.API.Projections;
using VALNEVIK.Brivodex.API.Services.Core;
using VALNEVIK.Brivodex.ApplicationServices.Payroll;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PayRun
{
    /// <summary>
    /// IPayRunValidationService routed onto the Payroll typed-wire lane; local-only
    /// operations are delegated to the injected local service.
    /// </summary>
    public sealed class PayRunValidationTypedWireServiceFacade
        : IPayRunValidationService
    {
        private readonly ICompanyFile _companyFile;
        private readonly PayRunValidationClient _client;
        private readonly IPayRunValidationService _localOnly;

        /// <summary>
        /// The client is built from companyFile before the internal constructor checks any argument
        /// for null.
        /// </summary>
        public PayRunValidationTypedWireServiceFacade(
            ICompanyFile companyFile,
            IPayRunValidationService localOnlyService)
            : this(
                  companyFile,
                  PayRunValidationClientFactory.Create(companyFile),
                  localOnlyService)
        {
        }

        /// <summary>
        /// Accepts an existing client, so a caller in this assembly can supply its own instead of
        /// one from the factory.
        /// </summary>
        internal PayRunValidationTypedWireServiceFacade(
            ICompanyFile companyFile,
            PayRunValidationClient client,
            IPayRunValidationService localOnlyService)
        {
            _companyFile = companyFile ?? throw new ArgumentNullException("companyFile");
            _client = client ?? throw new ArgumentNullException("client");
            _localOnly = localOnlyService ?? throw new ArgumentNullException("localOnlyService");
        }

        public IApplication Application
        {
            get { return _companyFile.Application; }
        }

        ICompanyFile IService.CompanyFile
        {
            get { return _companyFile; }
        }

        public IEnumerable<IValidationResult> Validate(object entity)
        {
            return this.Validate(entity, (IEnumerable<string>)null);
        }

        public IEnumerable<IValidationResult> Validate(object entity, string propertyName)
        {
            // A null name still becomes a one-element array holding null. It never becomes a null
            // list, so the property-list path is used.
            return this.Validate(entity, new[] { propertyName });
        }

        public IEnumerable<IValidationResult> Validate(object entity, IEnumerable<string> propertyNames)
        {
            // The filter check comes first, so a filter that is also an IDomainObject is still
            // validated locally.
            IPayRunFilter filter = entity as IPayRunFilter;
            if (filter != null)
            {
                return this.ValidateLocal(entity, propertyNames);
            }

            IDomainObject domain = entity as IDomainObject;
            if (domain == null)
            {
                return this.ValidateLocal(entity, propertyNames);
            }

            // A null list picks the whole-object client call, and a non-null list picks the
            // property-list call.
            return propertyNames == null
                ? _client.Validate(domain)
                : _client.Validate(domain, propertyNames);
        }

        /// <summary>
        /// This method and the next two go only to the local service.
        /// </summary>
        public IEnumerable<IValidationResult> ValidateAggregate(
            object entity,
            IPayRunValidationReferenceData referenceData)
        {
            return _localOnly.ValidateAggregate(entity, referenceData);
        }

        public IEnumerable<IValidationResult> Validate(
            object entity,
            IPayRunValidationReferenceData referenceData)
        {
            return _localOnly.Validate(entity, referenceData);
        }

        public IEnumerable<IBusinessRuleDescriptor> GetValidationRules(Type t)
        {
            return _localOnly.GetValidationRules(t);
        }

        private IEnumerable<IValidationResult> ValidateLocal(object entity, IEnumerable<string> propertyNames)
        {
            // Applies the same null-list rule as the client path, so local and remote validation
            // pick overloads the same way.
            return propertyNames == null
                ? _localOnly.Validate(entity)
                : _localOnly.Validate(entity, propertyNames);
        }
    }
}
