/*
 * Serves the print superannuation choice form container through a TypedWire channel. The facade
 * implements IPrintSuperannuationChoiceFormContainerService and forwards only the version-aware
 * GetCompositeObject to PrintSuperannuationChoiceFormContainerClient, which the static factory
 * builds from a company file. The client converts the caller's object set versions to wire form,
 * calls the service, converts the returned container with the adapter's ApplyWire, and wraps it
 * back into a composite object with ApplyEnvelope. Get-by-id, new-container and version-less gets
 * throw NotSupportedException, and ProcessContainer only checks its argument without calling the
 * service.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Services.Core;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PrintSuperannuationChoice.Adapter;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared.Adapters;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PrintSuperannuationChoice;
using VALNEVIK.Brivodex.Utilities.Context;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PrintSuperannuationChoice
{
    /// <summary>
    /// Explicit client for the print superannuation choice TypedWire service.
    /// </summary>
    public sealed class PrintSuperannuationChoiceFormContainerClient
    {
        /// <summary>
        /// The only state; each call creates its own channel from it.
        /// </summary>
        private readonly IChannelFactory _channelFactory;

        public PrintSuperannuationChoiceFormContainerClient(IChannelFactory channelFactory)
        {
            _channelFactory = channelFactory ?? throw new ArgumentNullException(nameof(channelFactory));
        }

        /// <summary>
        /// Binds a PayrollChannelFactory to the
        /// IPrintSuperannuationChoiceFormContainerTypedWireService contract type under the given
        /// base address.
        /// </summary>
        public PrintSuperannuationChoiceFormContainerClient(
            Uri webServicesBaseAddress,
            VALNEVIK.Brivodex.Utilities.ServiceContext.IServiceContext serviceContext,
            IConfigurationHelper configurationHelper)
            : this(new PayrollChannelFactory(webServicesBaseAddress, typeof(IPrintSuperannuationChoiceFormContainerTypedWireService), serviceContext, configurationHelper))
        {
        }

        public ICompositeObject<IPrintSuperannuationChoiceFormContainer> GetCompositeObject(
            IEnumerable<IObjectSetVersion> versions)
        {
            // versions is not null-checked here; it is converted with ToWire before the call.
            var envelope = _channelFactory
                .CreateChannel<IPrintSuperannuationChoiceFormContainerTypedWireService>()
                .GetCompositeObject(versions.ToWire());

            // Both a missing envelope and an envelope without a container give null instead of an
            // empty composite.
            if (envelope == null || envelope.ObjectContainer == null)
                return null;

            // The container is converted first, then ApplyEnvelope combines it with the envelope's
            // remaining data into the returned composite object.
            return envelope.ApplyEnvelope(envelope.ObjectContainer.ApplyWire());
        }
    }

    /// <summary>
    /// Factory for the print superannuation choice container client.
    /// </summary>
    public static class PrintSuperannuationChoiceFormContainerClientFactory
    {
        /// <summary>
        /// A null company file raises ArgumentNullException; a company file without an Application
        /// raises InvalidOperationException before the base address is built.
        /// </summary>
        public static PrintSuperannuationChoiceFormContainerClient Create(ICompanyFile companyFile)
        {
            if (companyFile == null)
                throw new ArgumentNullException(nameof(companyFile));

            if (companyFile.Application == null)
                throw new InvalidOperationException("Company file application is required.");

            var address = PayrollChannelFactory.CreateBaseAddress(companyFile.Application, companyFile);
            var serviceContext = TypedWireClientServiceContext.From(companyFile);
            var configurationHelper = ConfigurationHelper.Instance;

            return new PrintSuperannuationChoiceFormContainerClient(address, serviceContext, configurationHelper);
        }
    }

    /// <summary>
    /// Typed-wire backed print superannuation choice container get service.
    /// </summary>
    public sealed class PrintSuperannuationChoiceFormContainerTypedWireServiceFacade : IPrintSuperannuationChoiceFormContainerService
    {
        private readonly ICompanyFile _companyFile;
        private readonly PrintSuperannuationChoiceFormContainerClient _client;

        /// <summary>
        /// The client is created through the factory, so its null and missing-application checks
        /// run before the chained constructor's own checks.
        /// </summary>
        public PrintSuperannuationChoiceFormContainerTypedWireServiceFacade(ICompanyFile companyFile)
            : this(companyFile, PrintSuperannuationChoiceFormContainerClientFactory.Create(companyFile))
        {
        }

        /// <summary>
        /// Lets an already built client be supplied; a null company file or client raises
        /// ArgumentNullException.
        /// </summary>
        internal PrintSuperannuationChoiceFormContainerTypedWireServiceFacade(
            ICompanyFile companyFile,
            PrintSuperannuationChoiceFormContainerClient client)
        {
            _companyFile = companyFile ?? throw new ArgumentNullException(nameof(companyFile));
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        public IApplication Application
        {
            // Read from the company file on each access.
            get { return _companyFile.Application; }
        }

        ICompanyFile IService.CompanyFile
        {
            get { return _companyFile; }
        }

        /// <summary>
        /// The only retrieval member forwarded to the service; the caller's versions pass through
        /// unchanged.
        /// </summary>
        public ICompositeObject<IPrintSuperannuationChoiceFormContainer> GetCompositeObject(
            IEnumerable<IObjectSetVersion> versions)
        {
            return _client.GetCompositeObject(versions);
        }

        /// <summary>
        /// Only the overload that takes object set versions is served.
        /// </summary>
        public ICompositeObject<IPrintSuperannuationChoiceFormContainer> GetCompositeObject()
        {
            throw new NotSupportedException("Print superannuation choice TypedWire exposes only the cache-aware composite get.");
        }

        /// <summary>
        /// The get-by-id and new-container members each throw NotSupportedException without
        /// contacting the service.
        /// </summary>
        public ICompositeObject<IPrintSuperannuationChoiceFormContainer> GetCompositeObjectById(
            IEnumerable<IObjectSetVersion> versions,
            int id)
        {
            throw new NotSupportedException("Print superannuation choice TypedWire does not expose get-by-id.");
        }

        public IPrintSuperannuationChoiceFormContainer GetContainerObjectById(int id)
        {
            throw new NotSupportedException("Print superannuation choice TypedWire does not expose get-by-id.");
        }

        public ICompositeObject<IPrintSuperannuationChoiceFormContainer> GetCompositeObjectNewContainer(
            IEnumerable<IObjectSetVersion> versions)
        {
            throw new NotSupportedException("Print superannuation choice TypedWire does not expose a new container.");
        }

        public IPrintSuperannuationChoiceFormContainer GetNewContainer()
        {
            throw new NotSupportedException("Print superannuation choice TypedWire does not expose a new container.");
        }

        /// <summary>
        /// After the null check it reports success with an empty result set and sends nothing to
        /// the service.
        /// </summary>
        public bool ProcessContainer(
            IPrintSuperannuationChoiceFormContainer container,
            out IEnumerable<IValidationResult> results)
        {
            if (container == null)
                throw new ArgumentNullException(nameof(container));

            results = Array.Empty<IValidationResult>();
            return true;
        }

        /// <summary>
        /// Only rejects null; a non-null container is accepted without any further work.
        /// </summary>
        public void ProcessContainer(IPrintSuperannuationChoiceFormContainer container)
        {
            if (container == null)
                throw new ArgumentNullException(nameof(container));
        }
    }
}
