using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Linq;
using System.Reflection;
using VALNEVIK.Brivodex.API.Configuration;
using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.BusinessLayer.Framework.Core
{
    /// <summary>
    /// Creates the services of a company file: the class of the given assemblies that carries
    /// [RegisterProfiledType] for the interface, built with its (ICompanyFile) constructor.
    /// </summary>
    public class Application : IApplication
    {
        private readonly Assembly[] _assemblies;

        public Application(params Assembly[] assemblies)
        {
            _assemblies = assemblies;
        }

        /// <summary>
        /// The appSettings of the program's configuration file.
        /// </summary>
        public NameValueCollection ConfigurationSettings => ConfigurationManager.AppSettings;

        /// <summary>
        /// A registration for the company file's product and region comes first, then one for its product in
        /// every region, then one for every profile. Throws when none fits.
        /// </summary>
        public T CreateService<T>(ICompanyFile companyFile) where T : class, IServiceBase
        {
            IProductProfile profile = companyFile.ProductProfile;
            Type serviceType = (from assembly in _assemblies
                                from type in assembly.GetTypes()
                                from RegisterProfiledTypeAttribute registration in type.GetCustomAttributes(typeof(RegisterProfiledTypeAttribute), false)
                                where registration.RegisteredType == typeof(T)
                                let rank = GetRank(registration, profile)
                                where rank >= 0
                                orderby rank descending
                                select type).FirstOrDefault();
            if (serviceType == null)
            {
                throw new InvalidOperationException("No service is registered for " + typeof(T).FullName + " in this product profile.");
            }
            return (T)Activator.CreateInstance(serviceType, companyFile);
        }

        /// <summary>
        /// How closely a registration fits the profile: 2 product and region, 1 product in every region, 0 every
        /// profile, -1 not at all.
        /// </summary>
        private static int GetRank(RegisterProfiledTypeAttribute registration, IProductProfile profile)
        {
            if (registration.ProductCode == ProductCode.None)
            {
                return 0;
            }
            if (profile == null || profile.ProductCode != registration.ProductCode)
            {
                return -1;
            }
            if (registration.ComplianceRegion == profile.ComplianceRegion)
            {
                return 2;
            }
            return registration.ComplianceRegion == ComplianceRegion.Wide ? 1 : -1;
        }
    }
}
