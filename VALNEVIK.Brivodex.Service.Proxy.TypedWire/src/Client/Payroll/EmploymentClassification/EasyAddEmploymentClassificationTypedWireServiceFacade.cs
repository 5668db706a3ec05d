/*
 * Implements the EasyAdd employment-classification service for one company file by forwarding
 * GetNewItem and Insert to an EasyAddEmploymentClassificationClient. The public constructor builds
 * that client from the company file, and the internal constructor accepts a client supplied by the
 * caller.
 */
using System;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Services.Core;
using VALNEVIK.Brivodex.ApplicationServices.EasyAdd;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.EmploymentClassification
{
    /// <summary>
    /// Client facade for the EmploymentClassification EasyAdd TypedWire contract.
    /// </summary>
    public sealed class EasyAddEmploymentClassificationTypedWireServiceFacade
        : IEasyAddEmploymentClassificationService
    {
        private readonly ICompanyFile _companyFile;
        private readonly EasyAddEmploymentClassificationClient _client;

        /// <summary>
        /// The factory call runs before the chained constructor's null check, so a null companyFile
        /// reaches EasyAddEmploymentClassificationClientFactory.Create first.
        /// </summary>
        public EasyAddEmploymentClassificationTypedWireServiceFacade(ICompanyFile companyFile)
            : this(companyFile, EasyAddEmploymentClassificationClientFactory.Create(companyFile))
        {
        }

        /// <summary>
        /// Both arguments are required, and either one being null raises ArgumentNullException.
        /// </summary>
        internal EasyAddEmploymentClassificationTypedWireServiceFacade(
            ICompanyFile companyFile,
            EasyAddEmploymentClassificationClient client)
        {
            _companyFile = companyFile ?? throw new ArgumentNullException(nameof(companyFile));
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        /// <summary>
        /// Application is read from the company file on every access rather than stored.
        /// </summary>
        public IApplication Application => _companyFile.Application;

        ICompanyFile IService.CompanyFile => _companyFile;

        /// <summary>
        /// The name goes to the client unchanged, and the facade adds no checks.
        /// </summary>
        public IEmploymentClassification GetNewItem(string name)
        {
            return _client.GetNewItem(name);
        }

        public IEmploymentClassification Insert(IEmploymentClassification entity)
        {
            return _client.Insert(entity);
        }
    }
}
