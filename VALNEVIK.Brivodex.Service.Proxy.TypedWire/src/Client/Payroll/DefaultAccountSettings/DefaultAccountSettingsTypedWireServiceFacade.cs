/*
 * Exposes default account settings through a TypedWire service channel. The facade implements
 * IDefaultAccountSettingsService by delegating to DefaultAccountSettingsClient, which the static
 * factory builds from a company file's application, a service context and the shared configuration
 * helper. Every client call opens a fresh channel, copies local settings into wire form with
 * TypedWirePropertyCopier, and maps returned results or rules back into local form. Only
 * validation, rule lookup and bulk update are forwarded; the remaining service members throw
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Services.Core;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.DefaultAccountSettings;
using VALNEVIK.Brivodex.Utilities.Context;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.DefaultAccountSettings
{
    /// <summary>
    /// Explicit client for the default account settings TypedWire service.
    /// </summary>
    public sealed class DefaultAccountSettingsClient
    {
        /// <summary>
        /// The channel factory is the client's only state; each operation asks it for a new channel
        /// instead of keeping one open.
        /// </summary>
        private readonly IChannelFactory _channelFactory;

        public DefaultAccountSettingsClient(IChannelFactory channelFactory)
        {
            _channelFactory = channelFactory ?? throw new ArgumentNullException(nameof(channelFactory));
        }

        /// <summary>
        /// Binds a PayrollChannelFactory to the IDefaultAccountSettingsTypedWireService contract
        /// type, so the channels it creates target that contract under the given base address.
        /// </summary>
        public DefaultAccountSettingsClient(
            Uri webServicesBaseAddress,
            VALNEVIK.Brivodex.Utilities.ServiceContext.IServiceContext serviceContext,
            IConfigurationHelper configurationHelper)
            : this(new PayrollChannelFactory(webServicesBaseAddress, typeof(IDefaultAccountSettingsTypedWireService), serviceContext, configurationHelper))
        {
        }

        /// <summary>
        /// A null propertyNames is passed unchanged to ApplyWire; the facade's single-argument
        /// Validate relies on this default.
        /// </summary>
        public IEnumerable<IValidationResult> Validate(
            IDefaultAccountSetting setting,
            IEnumerable<string> propertyNames = null)
        {
            if (setting == null)
                throw new ArgumentNullException(nameof(setting));

            // The setting is sent as a wire copy, so the service never receives the caller's
            // instance.
            var results = _channelFactory
                .CreateChannel<IDefaultAccountSettingsTypedWireService>()
                .Validate(TypedWirePropertyCopier.CreateWire<IDefaultAccountSetting>(setting));

            // The original setting and the requested property names go to ApplyWire together with
            // the wire results to build the returned sequence.
            return results.ApplyWire(setting, propertyNames);
        }

        /// <summary>
        /// typeName is not checked here; the facade passes an assembly-qualified name.
        /// </summary>
        public IEnumerable<IBusinessRuleDescriptor> GetValidationRules(string typeName)
        {
            var rules = _channelFactory
                .CreateChannel<IDefaultAccountSettingsTypedWireService>()
                .GetValidationRules(typeName);

            // A null conversion result becomes an empty sequence, so callers never receive null.
            return rules.FromWire() ?? Enumerable.Empty<IBusinessRuleDescriptor>();
        }

        /// <summary>
        /// Only the sequence itself is null-checked; null elements are not filtered and reach
        /// CreateWire. Because Select is lazy, each setting is converted only when the channel call
        /// enumerates the sequence.
        /// </summary>
        public void UpdateDefaultAccounts(IEnumerable<IDefaultAccountSetting> settings)
        {
            if (settings == null)
                throw new ArgumentNullException(nameof(settings));

            _channelFactory
                .CreateChannel<IDefaultAccountSettingsTypedWireService>()
                .UpdateDefaultAccounts(settings.Select(setting => TypedWirePropertyCopier.CreateWire<IDefaultAccountSetting>(setting)));
        }
    }

    /// <summary>
    /// Factory for the default account settings client.
    /// </summary>
    public static class DefaultAccountSettingsClientFactory
    {
        /// <summary>
        /// The checks run in order: a null company file raises ArgumentNullException, then a
        /// missing Application raises InvalidOperationException before CreateBaseAddress is given
        /// that application.
        /// </summary>
        public static DefaultAccountSettingsClient Create(ICompanyFile companyFile)
        {
            if (companyFile == null)
                throw new ArgumentNullException(nameof(companyFile));

            if (companyFile.Application == null)
                throw new InvalidOperationException("Company file application is required.");

            var address = PayrollChannelFactory.CreateBaseAddress(companyFile.Application, companyFile);
            var serviceContext = TypedWireClientServiceContext.From(companyFile);
            // Every client built here shares the ConfigurationHelper singleton.
            var configurationHelper = ConfigurationHelper.Instance;

            return new DefaultAccountSettingsClient(address, serviceContext, configurationHelper);
        }
    }

    /// <summary>
    /// Typed-wire backed default account settings service for payroll migration.
    /// </summary>
    public sealed class DefaultAccountSettingsTypedWireServiceFacade : IDefaultAccountSettingsService
    {
        private readonly ICompanyFile _companyFile;
        private readonly DefaultAccountSettingsClient _client;

        /// <summary>
        /// The client is built through the factory before the chained constructor runs, so a null
        /// company file fails inside the factory first.
        /// </summary>
        public DefaultAccountSettingsTypedWireServiceFacade(ICompanyFile companyFile)
            : this(companyFile, DefaultAccountSettingsClientFactory.Create(companyFile))
        {
        }

        /// <summary>
        /// Lets an already built client be supplied; both arguments are required.
        /// </summary>
        internal DefaultAccountSettingsTypedWireServiceFacade(
            ICompanyFile companyFile,
            DefaultAccountSettingsClient client)
        {
            _companyFile = companyFile ?? throw new ArgumentNullException(nameof(companyFile));
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        public IApplication Application
        {
            // Read from the company file on each access, not cached.
            get { return _companyFile.Application; }
        }

        ICompanyFile IService.CompanyFile
        {
            get { return _companyFile; }
        }

        public IEnumerable<IValidationResult> Validate(object entity)
        {
            return _client.Validate(AsDefaultAccountSetting(entity));
        }

        /// <summary>
        /// A single property name is wrapped in a one-element array so it travels the same path as
        /// the multi-name overload.
        /// </summary>
        public IEnumerable<IValidationResult> Validate(object entity, string propertyName)
        {
            return _client.Validate(AsDefaultAccountSetting(entity), new[] { propertyName });
        }

        public IEnumerable<IValidationResult> Validate(object entity, IEnumerable<string> propertyNames)
        {
            return _client.Validate(AsDefaultAccountSetting(entity), propertyNames);
        }

        public IEnumerable<IBusinessRuleDescriptor> GetValidationRules(Type type)
        {
            if (type == null)
                throw new ArgumentNullException(nameof(type));

            // The client receives the type's assembly-qualified name, not the Type object.
            return _client.GetValidationRules(type.AssemblyQualifiedName);
        }

        public void UpdateDefaultAccounts(IEnumerable<IDefaultAccountSetting> defaultAccounts)
        {
            _client.UpdateDefaultAccounts(defaultAccounts);
        }

        /// <summary>
        /// The read, insert-or-update and initialize members are not forwarded and throw the
        /// exception built by Unsupported.
        /// </summary>
        public IEnumerable<IDefaultAccountSetting> GetDefaultAccounts()
        {
            throw Unsupported(nameof(GetDefaultAccounts));
        }

        public IDefaultAccountSetting GetDefaultAccount(DefaultAccountSettingType defaultAccountSettingType)
        {
            throw Unsupported(nameof(GetDefaultAccount));
        }

        public void UpdateOrInsertDefaultAccount(DefaultAccountSettingType defaultAccountSettingType, int? accountId)
        {
            throw Unsupported(nameof(UpdateOrInsertDefaultAccount));
        }

        public void InitializeDefaultAccounts(IEnumerable<IDefaultAccountSetting> defaultAccounts)
        {
            throw Unsupported(nameof(InitializeDefaultAccounts));
        }

        /// <summary>
        /// A null entity fails the pattern match, so null raises ArgumentException rather than
        /// ArgumentNullException.
        /// </summary>
        private static IDefaultAccountSetting AsDefaultAccountSetting(object entity)
        {
            if (entity is IDefaultAccountSetting setting)
                return setting;

            throw new ArgumentException("Typed default account validation requires an IDefaultAccountSetting instance.", nameof(entity));
        }

        /// <summary>
        /// Returns the exception instead of throwing it, so callers write "throw Unsupported(...)"
        /// and members with return values still compile.
        /// </summary>
        private static NotSupportedException Unsupported(string memberName)
        {
            return new NotSupportedException($"'{memberName}' is not available on the default account settings TypedWire facade.");
        }
    }
}
