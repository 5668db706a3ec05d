namespace Brivodex.Tests.Part012
{
    using VALNEVIK.Brivodex.API.Configuration;
    using VALNEVIK.Brivodex.API.Core;
    using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;

    public interface IProfiledTestService : IServiceBase
    {
    }

    [RegisterProfiledType(typeof(IProfiledTestService))]
    public class EveryProfileTestService : IProfiledTestService
    {
        public EveryProfileTestService(ICompanyFile companyFile)
        {
        }
    }

    [RegisterProfiledType(typeof(IProfiledTestService), ProductCode.Brivodex1, ComplianceRegion.Wide)]
    public class WideTestService : IProfiledTestService
    {
        public WideTestService(ICompanyFile companyFile)
        {
        }
    }

    [RegisterProfiledType(typeof(IProfiledTestService), ProductCode.Brivodex1, ComplianceRegion.Australia)]
    public class AustraliaTestService : IProfiledTestService
    {
        public AustraliaTestService(ICompanyFile companyFile)
        {
        }
    }
}
