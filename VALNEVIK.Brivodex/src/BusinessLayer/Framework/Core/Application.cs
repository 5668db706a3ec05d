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
        /// Throws when no registration fits the company file's product profile.
        /// </summary>
        public T CreateService<T>(ICompanyFile companyFile) where T : class, IServiceBase
        {
            Type serviceType = (from assembly in _assemblies
                                from type in assembly.GetTypes()
                                from RegisterProfiledTypeAttribute registration in type.GetCustomAttributes(typeof(RegisterProfiledTypeAttribute), false)
                                where registration.RegisteredType == typeof(T) && Fits(registration, companyFile.ProductProfile)
                                select type).FirstOrDefault();
            if (serviceType == null)
            {
                throw new InvalidOperationException("No service is registered for " + typeof(T).FullName + " in this product profile.");
            }
            return (T)Activator.CreateInstance(serviceType, companyFile);
        }

        /// <summary>
        /// A registration for every profile fits any; one for a product fits it in its region, or in every region
        /// when registered as Wide.
        /// </summary>
        private static bool Fits(RegisterProfiledTypeAttribute registration, IProductProfile profile)
        {
            return registration.ProductCode == ProductCode.None
                || (profile != null && profile.ProductCode == registration.ProductCode
                    && (registration.ComplianceRegion == ComplianceRegion.Wide || registration.ComplianceRegion == profile.ComplianceRegion));
        }
    }
}
