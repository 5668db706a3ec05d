/*
 * Checks that the cloudClient section reads its service URLs and timeouts, in seconds, from the
 * test assembly's configuration. ReloadConfiguration runs first so the values come from a fresh
 * read, and the last assertion expects Configuration to return the same cached instance on
 * repeated reads.
 */
namespace Brivodex.Tests.Part002
{
    using AR.Common.Configuration;
    using Xunit;

    /// <summary>
    /// The cloudClient section of the test assembly's configuration.
    /// </summary>
    public class CloudClientConfigurationTests
    {
        [Fact]
        public void SectionGivesTheConfiguredEndpointsAndDefaultTimeouts()
        {
            CloudClientConfigurationSection.ReloadConfiguration();
            var configuration = CloudClientConfigurationSection.Configuration;

            Assert.Equal("https://services.example/collaboration/", configuration.CollaborationServicesUrl);
            Assert.Equal("https://services.example/identity/", configuration.ValnevikIdentityProviderUrl);
            Assert.Equal(600, configuration.CreateCompanyFileTimeoutSeconds);
            Assert.Equal(3600, configuration.RestoreCompanyFileTimeoutSeconds);
            Assert.Equal(10800, configuration.ProvisionCloudFileMaxPollTimeSeconds);
            Assert.Same(configuration, CloudClientConfigurationSection.Configuration);
        }
    }
}
