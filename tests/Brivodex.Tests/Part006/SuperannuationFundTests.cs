/*
 * Checks that a superannuation fund is saved with its products and electronic service addresses,
 * that products come back only when asked for, and that a fund without a name is refused. Four
 * facades share one server store. The quick-add facade inserts a fund from a name alone, and the
 * container facade saves and loads a fund with its related lists. The plain facade reads or
 * validates a single fund, and the list facade returns the funds. The boolean passed to container
 * reads chooses whether products are loaded.
 */
namespace Brivodex.Tests.Part006
{
    using System.Collections.Generic;
    using System.Linq;
    using PayrollTypedWireServer;
    using VALNEVIK.ARLive.Dynamic;
    using VALNEVIK.Brivodex.API.ApplicationServices.Container;
    using VALNEVIK.Brivodex.API.Core;
    using VALNEVIK.Brivodex.API.Core.Validation;
    using VALNEVIK.Brivodex.API.Entities.PayrollAU;
    using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationFund;
    using Xunit;

    /// <summary>
    /// Superannuation funds, their quick add, container and list through their facades and
    /// the payroll stand-in.
    /// </summary>
    public class SuperannuationFundTests
    {
        private readonly PayrollServer _server = new PayrollServer();
        private readonly ICompanyFile _companyFile = new CompanyFile(new Application(), null);

        [Fact]
        public void FundIsSavedWithItsProductsAndListed()
        {
            var containers = new SuperannuationFundContainerTypedWireServiceFacade(_companyFile, new SuperannuationFundContainerClient(_server.CreateChannelFactory()));
            var funds = new SuperannuationFundTypedWireServiceFacade(_companyFile, new SuperannuationFundClient(_server.CreateChannelFactory()));
            var easyAdd = new EasyAddSuperannuationFundTypedWireServiceFacade(_companyFile, new EasyAddSuperannuationFundClient(_server.CreateChannelFactory()));
            var lists = new SuperannuationFundListContainerTypedWireServiceFacade(_companyFile, new SuperannuationFundListContainerClient(_server.CreateChannelFactory()));
            // The quick-add fund is inserted first and appears first in the list check at the end.
            ISuperannuationFund other = easyAdd.Insert(easyAdd.GetNewItem("Industry Super"));
            // Passing true gives the new container product lists. The test then sets one product
            // and one address.
            ISuperannuationFundContainer container = containers.GetCompositeObjectNewContainer(null, true).ObjectContainer;
            container.SuperannuationFund.Name = "Self Managed Fund";
            container.SuperannuationProducts = new[] { ARLiveDynamicType<ISuperannuationProduct>.NewInstance() };
            container.ElectronicServiceAddresses = new[] { ARLiveDynamicType<IElectronicServiceAddress>.NewInstance() };

            IEnumerable<IValidationResult> results;
            Assert.True(containers.ProcessContainer(container, out results));

            int id = container.SuperannuationFund.Id;
            // Saving gives the fund its id and stamps that id onto each product in the same
            // container.
            Assert.Equal(id, container.SuperannuationProducts.Single().SuperannuationFundId);
            Assert.Single(containers.GetCompositeObjectById(null, id, true).ObjectContainer.SuperannuationProducts);
            // With false, products are not loaded at all, so the list is null rather than empty.
            Assert.Null(containers.GetCompositeObjectById(null, id, false).ObjectContainer.SuperannuationProducts);
            Assert.Empty(containers.GetCompositeObjectById(null, other.Id, true).ObjectContainer.SuperannuationProducts);
            // The quick-add fund has no products but still reads back one electronic service
            // address.
            Assert.Single(containers.GetCompositeObjectById(null, other.Id, true).ObjectContainer.ElectronicServiceAddresses);
            Assert.Equal("Self Managed Fund", funds.GetItemById(id).Name);
            Assert.Equal(new[] { "Industry Super", "Self Managed Fund" }, lists.GetCompositeObject(null).ObjectContainer.SuperannuationFunds.Select(f => f.Name));
        }

        [Fact]
        public void FundWithoutANameIsNotSaved()
        {
            var containers = new SuperannuationFundContainerTypedWireServiceFacade(_companyFile, new SuperannuationFundContainerClient(_server.CreateChannelFactory()));
            var funds = new SuperannuationFundTypedWireServiceFacade(_companyFile, new SuperannuationFundClient(_server.CreateChannelFactory()));
            ISuperannuationFundContainer container = containers.GetCompositeObjectNewContainer(null, false).ObjectContainer;

            IEnumerable<IValidationResult> results;
            // A new container whose fund has no name fails processing.
            Assert.False(containers.ProcessContainer(container, out results));

            // The single result points at the fund object itself, and validating a new fund
            // directly gives the same single Required code.
            Assert.Same(container.SuperannuationFund, Assert.Single(results).BusinessObject);
            Assert.Equal("Required", Assert.Single(funds.Validate(funds.GetNewItem())).Code);
        }
    }
}
