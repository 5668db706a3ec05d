/*
 * Client for the pay-run container typed-wire service: it loads, initiates, starts, saves and
 * deletes the active pay run, loads timesheet summaries, adds payroll categories, reads status and
 * declares STP pay runs. Every method opens a new IPayRunContainerTypedWireService channel,
 * converts arguments to wire form with the contract adapters, and converts replies back. Composite
 * replies are rebuilt in a fixed order: apply the wire container, restore its reference data from
 * the serialized payload, then wrap the result in the envelope. Saving reverses this by capturing
 * reference data alongside the wire container.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.DTO;
using VALNEVIK.Brivodex.API.Projections;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared.Adapters;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PayRun;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Shared;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PayRun
{
    public sealed class PayRunContainerClient
    {
        private readonly IChannelFactory _channelFactory;

        public PayRunContainerClient(IChannelFactory channelFactory)
        {
            _channelFactory = channelFactory ?? throw new ArgumentNullException(nameof(channelFactory));
        }

        /// <summary>
        /// Binds a new PayrollChannelFactory to the IPayRunContainerTypedWireService contract and
        /// delegates to the channel-factory constructor.
        /// </summary>
        public PayRunContainerClient(
            Uri webServicesBaseAddress,
            IServiceContext serviceContext,
            IConfigurationHelper configurationHelper)
            : this(new PayrollChannelFactory(
                webServicesBaseAddress,
                typeof(IPayRunContainerTypedWireService),
                serviceContext,
                configurationHelper))
        {
        }

        /// <summary>
        /// Sends the caller's object set versions in wire form. A null reply yields null rather
        /// than an empty composite, so callers must check the result.
        /// </summary>
        public ICompositeObject<IPayRunContainer> GetCompositeObject(IEnumerable<IObjectSetVersion> objectSetVersions)
        {
            var channel = _channelFactory.CreateChannel<IPayRunContainerTypedWireService>();
            var wire = channel.GetCompositeObject(ObjectSetVersionContractAdapter.ToWire(objectSetVersions));
            return wire == null ? null : ApplyWire(wire);
        }

        /// <summary>
        /// Same as the versioned overload but sends no version input; a null reply also gives null.
        /// </summary>
        public ICompositeObject<IPayRunContainer> GetCompositeObject()
        {
            var channel = _channelFactory.CreateChannel<IPayRunContainerTypedWireService>();
            var wire = channel.GetCompositeObject();
            return wire == null ? null : ApplyWire(wire);
        }

        /// <summary>
        /// Sends the object set versions and the start container, both converted by the adapters,
        /// and rebuilds the composite from the reply. This method and StartPayRun differ only in
        /// the service operation they call.
        /// </summary>
        public ICompositeObject<IPayRunContainer> InitiatePayRun(
            IEnumerable<IObjectSetVersion> objectSetVersions,
            IStartPayRunContainer startPayRunContainer)
        {
            var channel = _channelFactory.CreateChannel<IPayRunContainerTypedWireService>();
            var wire = channel.InitiatePayRun(
                ObjectSetVersionContractAdapter.ToWire(objectSetVersions),
                PayRunContainerContractAdapter.ToWire(startPayRunContainer));
            return wire == null ? null : ApplyWire(wire);
        }

        public ICompositeObject<IPayRunContainer> StartPayRun(
            IEnumerable<IObjectSetVersion> objectSetVersions,
            IStartPayRunContainer container)
        {
            var channel = _channelFactory.CreateChannel<IPayRunContainerTypedWireService>();
            var wire = channel.StartPayRun(
                ObjectSetVersionContractAdapter.ToWire(objectSetVersions),
                PayRunContainerContractAdapter.ToWire(container));
            return wire == null ? null : ApplyWire(wire);
        }

        /// <summary>
        /// Null handling of the reply is left to FromWireTimesheetSummaries; this method adds no
        /// check of its own.
        /// </summary>
        public IList<IPayrollTimesheetSummaryProjection> LoadTimeSheets(IStartPayRunContainer startPayRunContainer)
        {
            var channel = _channelFactory.CreateChannel<IPayRunContainerTypedWireService>();
            return PayRunContainerContractAdapter.FromWireTimesheetSummaries(
                channel.LoadTimeSheets(PayRunContainerContractAdapter.ToWire(startPayRunContainer)));
        }

        /// <summary>
        /// Reads the active pay run composite, rehydrates the container and
        /// projects it into an <see cref="IPayRunDocument"/>.
        /// </summary>
        public IPayRunDocument LoadPayRunDocument()
        {
            var channel = _channelFactory.CreateChannel<IPayRunContainerTypedWireService>();
            var wire = channel.LoadPayRunDocument();
            // A reply without an ObjectContainer is treated the same as no reply, since there is
            // nothing to rehydrate, and the caller gets null.
            if (wire == null || wire.ObjectContainer == null)
            {
                return null;
            }

            var container = PayRunContainerContractAdapter.ApplyWire(wire.ObjectContainer);
            // Reference data is restored after ApplyWire because RestoreReferenceData takes the
            // rebuilt container as its target.
            PayRunContainerContractAdapter.RestoreReferenceData(container, wire.SerializedData);

            // Unlike the composite methods, no envelope is applied here; the container is
            // projected straight into the desktop document.
            return PayRunContainerContractAdapter.ToDesktopDocument(container);
        }

        public void SavePayRunDocument(IPayRunContainer container)
        {
            // A null container fails here, before any channel is created.
            if (container == null)
            {
                throw new ArgumentNullException(nameof(container));
            }

            // Mirrors LoadPayRunDocument: the wire container and its captured reference data
            // travel together in one composite DTO.
            var composite = new PayRunContainerCompositeDto
            {
                ObjectContainer = PayRunContainerContractAdapter.ToWire(container),
                SerializedData = PayRunContainerContractAdapter.CaptureReferenceData(container)
            };

            var channel = _channelFactory.CreateChannel<IPayRunContainerTypedWireService>();
            channel.SavePayRunDocument(composite);
        }

        public void DeletePayRunDocument()
        {
            var channel = _channelFactory.CreateChannel<IPayRunContainerTypedWireService>();
            channel.DeletePayRunDocument();
        }

        public void AddPayrollCategories(int employeePayrollDetailId, int[] payrollCategories)
        {
            var channel = _channelFactory.CreateChannel<IPayRunContainerTypedWireService>();
            channel.AddPayrollCategories(employeePayrollDetailId, payrollCategories);
        }

        public IPayRunStatus GetPayRunStatus()
        {
            var channel = _channelFactory.CreateChannel<IPayRunContainerTypedWireService>();
            // The status object is returned exactly as the service gives it, with no adapter
            // conversion.
            return channel.GetPayRunStatus();
        }

        /// <summary>
        /// Sends the declare command for the active pay run and returns the validation list
        /// the server hands back, or an empty list when there is none.
        /// </summary>
        public IEnumerable<IValidationResult> DeclareStpPayRun(IDeclareStpPayRunContainer container)
        {
            var channel = _channelFactory.CreateChannel<IPayRunContainerTypedWireService>();
            var wire = channel.DeclareStpPayRun(PayRunContainerContractAdapter.ToWire(container));
            // The ?. and ?? operators cover two cases: a null reply and a reply whose
            // ValidationResults is null both end in Enumerable.Empty.
            return wire?.ValidationResults ?? System.Linq.Enumerable.Empty<IValidationResult>();
        }

        /// <summary>
        /// Shared by the three composite-returning operations. Each caller has already screened out
        /// a null reply, so wire itself is not null on any path into this method.
        /// </summary>
        private static ICompositeObject<IPayRunContainer> ApplyWire(PayRunContainerCompositeDto wire)
        {
            var container = PayRunContainerContractAdapter.ApplyWire(wire.ObjectContainer);
            PayRunContainerContractAdapter.RestoreReferenceData(container, wire.SerializedData);
            return CompositeEnvelopeContractAdapter.ApplyEnvelope(wire, container);
        }
    }
}
