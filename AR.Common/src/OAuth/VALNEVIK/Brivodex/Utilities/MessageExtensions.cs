using System;
using System.Net;
using System.Reflection;
using System.ServiceModel.Channels;

namespace AR.Common.oAuth.VALNEVIK.Brivodex.Utilities
{
    /// <summary>
    /// Extension Methods for Message handling.
    /// </summary>
    public static class MessageExtensions
    {
        /// <summary>
        /// Product name used in the client User-Agent header.
        /// </summary>
        public const string ArlUserAgent = "AccountRightLive";

        /// <summary>
        /// Sets the Authorisation Bearer Header for a Message. Use when an oAuth authorisation bearer is presented for service
        /// authentication and authorisation (across the Internet or within the Autonomous Network).
        /// Requires: System.ServiceModel.Channels;.
        /// </summary>
        /// <param name="message">Message to attach.</param>
        /// <param name="value">Value to set.</param>
        public static void SetAuthorizationBearerHeader(this Message message, string value)
        {
            // see http://tools.ietf.org/html/rfc6750#section-2.2
            // HttpRequestHeader.Authorization.ToString() gives "Authorization". The header is not
            // overwritten if a value is already set.
            SetHttpHeader(message, HttpRequestHeader.Authorization.ToString(), "Bearer " + value);
        }

        /// <summary>
        /// Sets the User Agent for a Message to AccountRight.
        /// Requires: System.ServiceModel.Channels;.
        /// </summary>
        /// <param name="message">Message to attach.</param>
        public static void SetArlClientUserAgentHeader(this Message message)
        {
            // The version is this assembly's version, not the entry assembly's.
            SetHttpHeader(message, "User-Agent", string.Format("{0}/{1}", ArlUserAgent, Assembly.GetExecutingAssembly().GetName().Version));
        }

        /// <summary>
        /// Sets a header on the Message using HttpRequestMessageProperty.
        /// Requires: System.ServiceModel.Channels;.
        /// </summary>
        /// <param name="message">Message to attach.</param>
        /// <param name="header">Header name.</param>
        /// <param name="headerValue">Value to set.</param>
        public static void SetHttpHeader(this Message message, string header, string headerValue)
        {
            HttpRequestMessageProperty requestMessage;
            object property;
            if (message.Properties.TryGetValue(HttpRequestMessageProperty.Name, out property))
            {
                // If another type is stored under this name, the as cast gives null and the next
                // line throws.
                requestMessage = property as HttpRequestMessageProperty;
                // The first non-empty value wins, so later calls never overwrite it.
                if (string.IsNullOrEmpty(requestMessage.Headers[header]))
                {
                    requestMessage.Headers[header] = headerValue;
                }
            }
            else
            {
                // Create new HttpRequestMessageProperty object for holding HTTP headers
                requestMessage = new HttpRequestMessageProperty();

                // You can have other other properties like method request method, suppress entity body etc.
                requestMessage.Headers.Add(header, headerValue);

                // The HttpRequestMessageProperty object needs to be added to Properties collection
                message.Properties.Add(HttpRequestMessageProperty.Name, requestMessage);
            }
        }

        /// <summary>
        /// Tries to get a header that has been set on the Message using HttpRequestMessageProperty.
        /// Requires: System.ServiceModel.Channels;.
        /// </summary>
        /// <param name="message">Message to get header from.</param>
        /// <param name="headerName">Header name we're trying to get.</param>
        /// <param name="headerValue">Out variable to catch the value from the message if found.</param>
        /// <returns>True if successfully able to get header value from the Message else false.</returns>
        public static bool TryGetHttpHeader(this Message message, string headerName, out string headerValue)
        {
            headerValue = null;
            if (message == null || string.IsNullOrWhiteSpace(headerName))
            {
                return false; // Cannot read
            }

            object property;
            if (message.Properties != null && message.Properties.TryGetValue(HttpRequestMessageProperty.Name, out property))
            {
                // Check if property is HTTP Request message
                if (property is HttpRequestMessageProperty requestMessage)
                {
                    // This returns true even when the header is absent, in which case the value is
                    // null.
                    headerValue = requestMessage.Headers[headerName];
                    return true;
                }
            }

            return false; // Cannot read
        }

        /// <summary>
        /// Tries to get a header that has been set on the Message using HttpRequestMessageProperty.
        /// Requires: System.ServiceModel.Channels;.
        /// </summary>
        /// <param name="message">Message to get header from.</param>
        /// <param name="headerName">Header name we're trying to get.</param>
        /// <returns>Header Value is successful, otherwise null.</returns>
        public static string GetHttpHeader(this Message message, string headerName)
        {
            if (message == null || string.IsNullOrWhiteSpace(headerName))
            {
                return null; // Cannot read
            }

            // A false result and a missing header both end up as null.
            return !message.TryGetHttpHeader(headerName, out var value) ? null : value;
        }
    }
}
