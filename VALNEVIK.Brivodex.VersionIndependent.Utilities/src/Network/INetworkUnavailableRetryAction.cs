namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.Network
{
    using System;

    /// <summary>
    /// Runs an action again while it fails because the network is unavailable.
    /// </summary>
    public interface INetworkUnavailableRetryAction
    {
        void Execute(Action action);
    }
}
