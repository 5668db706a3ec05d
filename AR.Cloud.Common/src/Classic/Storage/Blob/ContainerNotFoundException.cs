/*
 * Marks a missing blob container. GetContainer throws it when storage answers 404, with the
 * storage error as the inner exception, and Exists relies on it to return false.
 */
using System;
using System.Runtime.Serialization;

namespace AR.Cloud.Common.Classic.Storage.Blob
{
    [Serializable]
    public class ContainerNotFoundException : Exception
    {
        public ContainerNotFoundException()
        {
        }

        public ContainerNotFoundException(string message)
            : base(message)
        {
        }

        public ContainerNotFoundException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Needed so the [Serializable] exception can be rebuilt from serialized data.
        /// </summary>
        protected ContainerNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
