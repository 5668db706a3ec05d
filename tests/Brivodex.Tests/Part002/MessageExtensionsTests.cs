/*
 * Tests the extensions that put HTTP request headers onto WCF messages: a bearer token, the client
 * user agent, and reads that return nothing when the message has no HTTP property.
 */
namespace Brivodex.Tests.Part002
{
    using System.ServiceModel.Channels;
    using AR.Common.oAuth.VALNEVIK.Brivodex.Utilities;
    using Xunit;

    /// <summary>
    /// HTTP headers on WCF messages.
    /// </summary>
    public class MessageExtensionsTests
    {
        [Fact]
        public void BearerTokenAndUserAgentAreSetOnceEach()
        {
            var message = Message.CreateMessage(MessageVersion.Soap11, "urn:test");
            message.SetAuthorizationBearerHeader("token-1");
            // The second token does not replace the first, so the header stays "Bearer token-1".
            message.SetAuthorizationBearerHeader("token-2");
            message.SetArlClientUserAgentHeader();

            Assert.Equal("Bearer token-1", message.GetHttpHeader("Authorization"));
            // The user agent is the fixed prefix, a slash, and the version of the assembly that
            // holds the extensions.
            Assert.Equal(MessageExtensions.ArlUserAgent + "/" + typeof(MessageExtensions).Assembly.GetName().Version, message.GetHttpHeader("User-Agent"));
        }

        [Fact]
        public void MessageWithoutHttpPropertyHasNoHeaders()
        {
            // A fresh message has no HTTP request property, so TryGetHttpHeader returns false and
            // GetHttpHeader returns null.
            var message = Message.CreateMessage(MessageVersion.Soap11, "urn:test");
            Assert.False(message.TryGetHttpHeader("Authorization", out var value));
            Assert.Null(message.GetHttpHeader("Authorization"));
        }
    }
}
