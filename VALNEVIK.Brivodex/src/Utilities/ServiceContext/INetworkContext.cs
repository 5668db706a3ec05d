/*
 * The server name and port that the network endpoint address is built from.
 */
namespace VALNEVIK.Brivodex.Utilities.ServiceContext
{
    public interface INetworkContext
    {
        string ServerName { get; }
        int Port { get; }
    }
}
