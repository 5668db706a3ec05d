/*
 * Implements the EasyAdd superannuation fund service by passing each call to a typed client for
 * the company file. The public constructor builds that client through the client factory, and the
 * internal one accepts a ready-made client. Both reject null arguments. Application is read from
 * the company file on every access, and the company file itself is exposed only through the
 * explicit interface member.
 */
namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationFund
{
    using System;
    using VALNEVIK.Brivodex.API.Core;
    using VALNEVIK.Brivodex.API.Entities.PayrollAU;
    using VALNEVIK.Brivodex.API.Services.Core;
    using VALNEVIK.Brivodex.ApplicationServices.EasyAdd;

    /// <summary>
    /// Feature-local EasyAdd typed-wire facade.
    /// </summary>
    public sealed class EasyAddSuperannuationFundTypedWireServiceFacade : IEasyAddSuperannuationFundService
    {
        private readonly ICompanyFile _companyFile;
        private readonly EasyAddSuperannuationFundClient _client;

        /// <summary>
        /// The factory runs before the chained constructor's null checks, so the factory's own
        /// check rejects a null company file first.
        /// </summary>
        public EasyAddSuperannuationFundTypedWireServiceFacade(ICompanyFile companyFile)
            : this(companyFile, EasyAddSuperannuationFundClientFactory.Create(companyFile))
        {
        }

        internal EasyAddSuperannuationFundTypedWireServiceFacade(
            ICompanyFile companyFile,
            EasyAddSuperannuationFundClient client)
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

        public ISuperannuationFund GetNewItem(string name)
        {
            return _client.GetNewItem(name);
        }

        public ISuperannuationFund Insert(ISuperannuationFund entity)
        {
            return _client.Insert(entity);
        }
    }
}
