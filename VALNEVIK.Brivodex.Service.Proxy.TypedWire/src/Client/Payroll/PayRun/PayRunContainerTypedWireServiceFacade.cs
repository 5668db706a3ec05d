/*
 * Implements the pay run container service by passing a subset of its calls straight to a
 * PayRunContainerClient and throwing NotSupportedException for the rest. The company file is used
 * only to report the application and the company file back to callers, and the client does all the
 * work. The two readonly fields are set once in the constructor, so each instance stays bound to
 * one company file and one client.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.DTO;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Projections;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PayRun
{
    public sealed class PayRunContainerTypedWireServiceFacade : IPayRunContainerService
    {
        private readonly ICompanyFile _companyFile;
        private readonly PayRunContainerClient _client;

        /// <summary>
        /// The factory call runs before the internal constructor's null checks, so a null
        /// companyFile reaches PayRunContainerClientFactory.Create first, and that call decides
        /// what happens.
        /// </summary>
        public PayRunContainerTypedWireServiceFacade(ICompanyFile companyFile)
            : this(companyFile, PayRunContainerClientFactory.Create(companyFile))
        {
        }

        /// <summary>
        /// Lets code in the same assembly supply its own client. Either argument being null throws
        /// ArgumentNullException, so the forwarding members never see a null field.
        /// </summary>
        internal PayRunContainerTypedWireServiceFacade(ICompanyFile companyFile, PayRunContainerClient client)
        {
            _companyFile = companyFile ?? throw new ArgumentNullException(nameof(companyFile));
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        /// <summary>
        /// Read through the company file on each access rather than cached, so it reflects whatever
        /// the company file returns at that moment.
        /// </summary>
        public IApplication Application => _companyFile.Application;

        /// <summary>
        /// Explicit interface implementation, so CompanyFile is reachable only through a reference
        /// typed as IService.
        /// </summary>
        ICompanyFile API.Services.Core.IService.CompanyFile => _companyFile;

        /// <summary>
        /// Passes the caller's set versions unchanged; the client alone decides what the composite
        /// object holds.
        /// </summary>
        public ICompositeObject<IPayRunContainer> GetCompositeObject(IEnumerable<IObjectSetVersion> setVersions)
        {
            return _client.GetCompositeObject(setVersions);
        }

        public ICompositeObject<IPayRunContainer> GetCompositeObject()
        {
            return _client.GetCompositeObject();
        }

        /// <summary>
        /// Callers going through the interface must be ready for NotSupportedException from this
        /// member and the unsupported members below it.
        /// </summary>
        public ICompositeObject<IPayRunContainer> GetCompositeObjectById(IEnumerable<IObjectSetVersion> objectSetVersions, int id)
        {
            throw new NotSupportedException("GetCompositeObjectById is not a Desktop Process Payroll TypedWire operation.");
        }

        public ICompositeObject<IPayRunContainer> GetCompositeObjectNewContainer(IEnumerable<IObjectSetVersion> objectSetVersions)
        {
            throw new NotSupportedException("GetCompositeObjectNewContainer is not a Desktop Process Payroll TypedWire operation.");
        }

        public IPayRunContainer GetContainerObjectById(int id)
        {
            throw new NotSupportedException("GetContainerObjectById is not on the Process Payroll TypedWire contract.");
        }

        public IPayRunContainer GetNewContainer()
        {
            throw new NotSupportedException("GetNewContainer is not on the Process Payroll TypedWire contract.");
        }

        public bool ProcessContainer(IPayRunContainer container, out IEnumerable<IValidationResult> results)
        {
            // Gives the out parameter a value, but the throw that follows means callers never
            // receive it.
            results = null;
            throw new NotSupportedException("ProcessContainer is not on the Process Payroll TypedWire contract.");
        }

        public void ProcessContainer(IPayRunContainer container)
        {
            throw new NotSupportedException("ProcessContainer is not on the Process Payroll TypedWire contract.");
        }

        /// <summary>
        /// Both this and StartPayRun take the same argument shape and return the client's composite
        /// object without change.
        /// </summary>
        public ICompositeObject<IPayRunContainer> InitiatePayRun(IEnumerable<IObjectSetVersion> objectSetVersions, IStartPayRunContainer startPayRunContainer)
        {
            return _client.InitiatePayRun(objectSetVersions, startPayRunContainer);
        }

        public ICompositeObject<IPayRunContainer> StartPayRun(IEnumerable<IObjectSetVersion> objectSetVersions, IStartPayRunContainer container)
        {
            return _client.StartPayRun(objectSetVersions, container);
        }

        public ICompositeObject<IPayRunContainer> EnhancePayrunCalculateStartPayrun(IEnumerable<IObjectSetVersion> objectSetVersions, IStartPayRunContainer payRunParameters)
        {
            throw new NotSupportedException("EnhancePayrunCalculateStartPayrun is not a Desktop TypedWire operation.");
        }

        /// <summary>
        /// Forwards the container as given; any failure comes from the client.
        /// </summary>
        public void SavePayRunDocument(IPayRunContainer container)
        {
            _client.SavePayRunDocument(container);
        }

        public void DeletePayRunDocument()
        {
            _client.DeletePayRunDocument();
        }

        public IList<IPayrollTimesheetSummaryProjection> LoadTimeSheets(IStartPayRunContainer startPayRunContainer)
        {
            return _client.LoadTimeSheets(startPayRunContainer);
        }

        public IPayRunStatus GetPayRunStatus()
        {
            return _client.GetPayRunStatus();
        }

        public IPayRunDocument LoadPayRunDocument()
        {
            return _client.LoadPayRunDocument();
        }

        /// <summary>
        /// The category id array is passed by reference, not copied, so the client sees the
        /// caller's array.
        /// </summary>
        public void AddPayrollCategories(int employeePayrollDetailId, int[] payrollCategories)
        {
            _client.AddPayrollCategories(employeePayrollDetailId, payrollCategories);
        }

        /// <summary>
        /// Returns the client's validation results unchanged, with no filtering or wrapping here.
        /// </summary>
        public IEnumerable<IValidationResult> DeclareStpPayRun(IDeclareStpPayRunContainer container)
        {
            return _client.DeclareStpPayRun(container);
        }
    }
}
