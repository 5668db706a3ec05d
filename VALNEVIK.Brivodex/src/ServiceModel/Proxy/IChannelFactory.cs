namespace VALNEVIK.Brivodex.ServiceModel.Proxy
{
    /// <summary>
    /// Hands out a channel for one call of a service contract.
    /// </summary>
    public interface IChannelFactory
    {
        TChannel CreateChannel<TChannel>();
    }
}
