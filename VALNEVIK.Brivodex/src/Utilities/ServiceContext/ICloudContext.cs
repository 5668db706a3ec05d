/*
 * A service context that also carries the cloud service base address.
 */
using System;

namespace VALNEVIK.Brivodex.Utilities.ServiceContext
{
    public interface ICloudContext : IServiceContext
    {
        Uri CloudServiceAddress { get; }
    }
}
