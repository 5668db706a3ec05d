/*
 * Pays owed superannuation end to end. The constructor adds one employee to the server's store and
 * records a pay with a 172.5 superannuation expense line, so the facade reports that amount as
 * owed. The first test pays 100, reads the payment back, then builds and processes its reversal,
 * and the owed amount goes 172.5, 72.5, then 172.5 again. The second test only asks for a recap
 * journal and saves nothing. Each facade call goes over a channel from the same server, so the
 * facade and the store share state.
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
    using VALNEVIK.Brivodex.API.Entities;
    using VALNEVIK.Brivodex.API.Entities.PayrollAU;
    using VALNEVIK.Brivodex.ApplicationServices.Container.API;
    using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PaySuperannuation;
    using Xunit;

    /// <summary>
    /// Paying superannuation through the pay superannuation facade and the payroll stand-in.
    /// </summary>
    public class PaySuperannuationTests
    {
        /// <summary>
        /// xUnit builds a fresh instance for each test, so each test starts from its own store
        /// holding only the employee and pay added in the constructor.
        /// </summary>
        private readonly PayrollServer _server = new PayrollServer();
        private readonly PaySuperannuationContainerTypedWireServiceFacade _facade;
        private readonly int _ann;

        public PaySuperannuationTests()
        {
            _facade = new PaySuperannuationContainerTypedWireServiceFacade(new CompanyFile(new Application(), null), new PaySuperannuationContainerClient(_server.CreateChannelFactory()));
            _ann = _server.Store.AddEmployee().Id;
            IEmployeePaymentTemplate pay = ARLiveDynamicType<IEmployeePaymentTemplate>.NewOrderedInstance();
            pay.EmployeeId = _ann;
            pay.Lines.Add(PayLines.Of<IEmployeePaymentTemplateSuperannuationExpenseLine>(172.5m));
            PayRules.Record(_server.Store, pay);
        }

        [Fact]
        public void SuperOwedIsPaidAndReversed()
        {
            IPaySuperannuationContainer container = _facade.GetCompositeObjectNewContainer(new IObjectSetVersion[0]).ObjectContainer;
            // The summary reflects the recorded pay: 172.5 is owed for this employee before any
            // payment.
            Assert.Equal(172.5m, container.PaySuperannuationSummaryList.Single(owed => owed.EmployeeId == _ann).Amount);
            container.PaySuperannuationEvent.Lines.Add(Line(_ann, 100));

            IEnumerable<IValidationResult> results;
            int? paymentId;
            // The saved payment's id comes back through paymentId, and the same container is
            // refreshed in place. Its summary then shows 172.5 - 100 = 72.5 left, and its event
            // carries the new id.
            Assert.True(_facade.ProcessContainer(container, out results, out paymentId));

            Assert.Equal(72.5m, container.PaySuperannuationSummaryList.Single().Amount);
            Assert.Equal(paymentId, container.PaySuperannuationEvent.Id);
            Assert.Equal(100m, _facade.GetCompositeObjectById(new IObjectSetVersion[0], paymentId.Value).ObjectContainer.PaySuperannuationEvent.Lines.Single().Amount.Value);
            // The reversal container negates each line of the stored payment, so 100 becomes -100.
            IPaySuperannuationContainer reversal = _facade.GetReversalCompositeObjectById(new IObjectSetVersion[0], paymentId.Value).ObjectContainer;
            Assert.Equal(-100m, reversal.PaySuperannuationEvent.Lines.Single().Amount.Value);

            // Processing with reset saves the reversal and returns a new, empty container. Its
            // summary shows the full 172.5 owed again because the reversal cancels the payment.
            ICompositeObject<IPaySuperannuationContainer> next = _facade.ProcessContainerWithReset(reversal, new IObjectSetVersion[0], out results);

            Assert.Empty(next.ObjectContainer.PaySuperannuationEvent.Lines);
            Assert.Equal(172.5m, next.ObjectContainer.PaySuperannuationSummaryList.Single().Amount);
        }

        [Fact]
        public void RecapJournalBalancesThePaymentFromTheBank()
        {
            IPaySuperannuationContainer container = _facade.GetCompositeObject(new IObjectSetVersion[0]).ObjectContainer;
            container.PaySuperannuationEvent.Lines.Add(Line(_ann, 100));
            container.PaySuperannuationEvent.Lines.Add(Line(_ann, 50));

            IJournalTransaction journal = _facade.RecapJournalTransaction(container);

            // The journal lines follow the event lines in order, then add one balancing line for
            // the total: 100 + 50 = 150 gives -150.
            Assert.Equal(new[] { 100m, 50m, -150m }, journal.JournalLines.Select(line => line.Amount));
            Assert.All(journal.JournalLines, line => Assert.Same(journal, line.JournalParent));
        }

        /// <summary>
        /// Builds an unsaved event line for one employee, with the amount wrapped in an Amount
        /// value.
        /// </summary>
        private static IPaySuperannuationEventLine Line(int employeeId, decimal amount)
        {
            IPaySuperannuationEventLine line = ARLiveDynamicType<IPaySuperannuationEventLine>.NewInstance();
            line.EmployeeId = employeeId;
            line.Amount = new Amount { Value = amount };
            return line;
        }
    }
}
