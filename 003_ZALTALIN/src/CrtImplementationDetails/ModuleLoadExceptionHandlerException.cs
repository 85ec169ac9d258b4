using System;
using System.Runtime.Serialization;

namespace CrtImplementationDetails
{
    //! ModuleLoadException is the exception thrown when a module load fails. This is
    //!  a specialization of Exception and may contain additional information about
    //!  the error being reported. In particular, the InnerException member may
    //!  contain an exception that specifies the specifics of the module load failure.
    [Serializable]	// Allows this type to propagate across application domains.
    class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        /// <summary>
        /// Placeholders: {0} the exception type, {1} the message, {2} the InnerException text as
        /// the primary failure, {3} the nested exception text.
        /// </summary>
        private const String formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
        private Exception nestedException;

        // Called by the [de]serializer
        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The key must match the one written in GetObjectData, or SerializationInfo.GetValue
            // throws.
            nestedException = (Exception)info.GetValue("NestedException", typeof(System.Exception));
        }

        public ModuleLoadExceptionHandlerException(String message, Exception innerException, Exception nestedException)
            : base(message, innerException)
        {
            this.nestedException = nestedException;
        }

        /// <summary>
        /// Kept apart from InnerException, so both failures survive and are printed as separate
        /// sections.
        /// </summary>
        public Exception NestedException { get { return nestedException; } set { nestedException = value; } }

        public override String ToString()
        {
            // A missing inner or nested exception prints as an empty section instead of breaking
            // the format.
            String innerString = InnerException != null ? InnerException.ToString() : String.Empty;
            String nestedString = NestedException != null ? NestedException.ToString() : String.Empty;
            return String.Format(formatString, GetType(),
                (Message != null ? Message : String.Empty),
                (innerString != null ? innerString : String.Empty),
                (nestedString != null ? nestedString : String.Empty));
        }

        // Called by the [de]serializer
        [System.Security.SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data goes first; the nested exception follows under the key the serialization
            // constructor reads back.
            base.GetObjectData(info, context);
            info.AddValue("NestedException", NestedException, typeof(System.Exception));
        }
    }
}
