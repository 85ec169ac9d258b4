/*
 * Serializable exception type: the protected constructor rebuilds an instance from
 * SerializationInfo when it is deserialized, and the public ones pass a message and an optional
 * inner exception to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace CrtImplementationDetails
{
    [Serializable]
    class ModuleLoadException : Exception
    {
        protected ModuleLoadException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public ModuleLoadException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        public ModuleLoadException(String message)
            : base(message)
        {
        }
    }
}
