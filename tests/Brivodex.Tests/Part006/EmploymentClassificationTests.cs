/*
 * Adds two employment classifications by different routes, the quick-add facade and the plain
 * entity facade. It then renames one, deletes the other, and checks that the entity facade and
 * both GetCompositeObject overloads of the list container see only the renamed one. All three
 * facades share one company file and one PayrollServer, so they read the same store.
 */
namespace Brivodex.Tests.Part006
{
    using System.Collections.Generic;
    using System.Linq;
    using PayrollTypedWireServer;
    using VALNEVIK.Brivodex.API.Core;
    using VALNEVIK.Brivodex.API.Core.Validation;
    using VALNEVIK.Brivodex.API.Entities.PayrollAU;
    using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.EmploymentClassification;
    using Xunit;

    /// <summary>
    /// Employment classifications, their quick add and their list through their facades and
    /// the payroll stand-in.
    /// </summary>
    public class EmploymentClassificationTests
    {
        private readonly PayrollServer _server = new PayrollServer();
        private readonly ICompanyFile _companyFile = new CompanyFile(new Application(), null);
        private readonly EmploymentClassificationTypedWireServiceFacade _facade;

        public EmploymentClassificationTests()
        {
            _facade = new EmploymentClassificationTypedWireServiceFacade(_companyFile, new EmploymentClassificationClient(_server.CreateChannelFactory()));
        }

        [Fact]
        public void ClassificationsAreAddedChangedListedAndDeleted()
        {
            var easyAdd = new EasyAddEmploymentClassificationTypedWireServiceFacade(_companyFile, new EasyAddEmploymentClassificationClient(_server.CreateChannelFactory()));
            var lists = new EmploymentClassificationListContainerTypedWireServiceFacade(_companyFile, new EmploymentClassificationListContainerClient(_server.CreateChannelFactory()));
            // GetNewItem takes the description up front, and Insert returns the stored
            // classification, whose Id is used for the delete below.
            IEmploymentClassification casual = easyAdd.Insert(easyAdd.GetNewItem("Casual"));
            IEmploymentClassification fullTime = _facade.GetNewItem();
            fullTime.Description = "Full Time";
            IEnumerable<IValidationResult> results;
            // InsertItem's return value replaces the local object so that the update below carries
            // the stored Id.
            fullTime = _facade.InsertItem(fullTime, out results);

            fullTime.Description = "Full Time Permanent";
            _facade.UpdateItem(fullTime, out results);
            // Deleting the casual classification leaves exactly one, which each assertion below
            // expects as the sole entry.
            _facade.DeleteItem(casual.Id);

            Assert.Equal(new[] { "Full Time Permanent" }, _facade.GetAllItems().Select(c => c.Description));
            // The parameterless and the null-argument overloads of GetCompositeObject must both
            // return that single entry.
            Assert.Equal(new[] { fullTime.Id }, lists.GetCompositeObject().ObjectContainer.EmploymentClassifications.Select(s => s.Id));
            Assert.Equal("Full Time Permanent", lists.GetCompositeObject(null).ObjectContainer.EmploymentClassifications.Single().Description);
        }
    }
}
