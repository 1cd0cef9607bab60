/*
 * Opens Main.exe.config from the folder the test assembly was loaded from. For the production and
 * the sandbox trading endpoint, it checks the client endpoints named by eBayAPIManagerType's
 * private BDXconfigName and FTconfigName fields. Each must exist once, use the contract its
 * service interface declares, point at the matching environment over https, and name a custom
 * binding the config defines.
 */
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using eBayAPIManager;
using Xunit;

namespace Main.Tests
{
    /// <summary>
    /// What the eBay menu's calls need outside the code: the bulk data exchange and file transfer
    /// clients in Main's config.
    /// </summary>
    public class eBayMenuCallsTests
    {
        [Fact]
        public void MainConfig_HoldsTheLmsClientsTheManagerNamesForEachEnvironment()
        {
            // CodeBase is a URI, so it goes through Uri.LocalPath to become a file path before its
            // directory is taken.
            string folder = Path.GetDirectoryName(new System.Uri(typeof(eBayMenuCallsTests).Assembly.CodeBase).LocalPath);
            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(folder, "Main.exe.config") }, ConfigurationUserLevel.None);
            ServiceModelSectionGroup serviceModel = ServiceModelSectionGroup.GetSectionGroup(config);

            foreach (string tradingEndPoint in new[] { "https://api.ebay.com/wsapi", "https://api.sandbox.ebay.com/wsapi" })
            {
                // Only the trading endpoint matters here; the manager is built just to read which
                // config names it picks for that environment.
                var manager = new eBayAPIManagerType(tradingEndPoint, "app", "dev", "cert", "ru", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
                foreach (var client in new[] { new { Field = "BDXconfigName", Contract = typeof(eBayAPIManager.BDX.BulkDataExchangeServicePort) },
                                               new { Field = "FTconfigName", Contract = typeof(eBayAPIManager.FT.FileTransferServicePort) } })
                {
                    // Reflection reads the private field; if the field is renamed, GetField
                    // returns null and the test fails with a NullReferenceException.
                    string name = (string)typeof(eBayAPIManagerType).GetField(client.Field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager);
                    // Single fails when no endpoint, or more than one, has that name.
                    ChannelEndpointElement endpoint = serviceModel.Client.Endpoints.Cast<ChannelEndpointElement>().Single(e => e.Name == name);

                    Assert.Equal(((ServiceContractAttribute)System.Attribute.GetCustomAttribute(client.Contract, typeof(ServiceContractAttribute))).ConfigurationName, endpoint.Contract);
                    // A sandbox trading endpoint must pair with a sandbox host, and a production
                    // one with a host that is not sandbox.
                    Assert.Equal(tradingEndPoint.Contains(".sandbox."), endpoint.Address.Host.Contains(".sandbox."));
                    Assert.Equal("https", endpoint.Address.Scheme);
                    Assert.True(serviceModel.Bindings.CustomBinding.Bindings.ContainsKey(endpoint.BindingConfiguration));
                }
            }
        }
    }
}
