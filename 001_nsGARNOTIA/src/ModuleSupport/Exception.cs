using System;

namespace ModuleSupport
{
    /// <summary>
    /// This is a general exception in namespace ModuleSupport. It adds nothing beyond the base
    /// type and can be caught as System.Exception.
    /// </summary>
    [Serializable]
    class Exception : System.Exception
    {
        public Exception(string message)
            : base(message)
        {

        }

        public Exception(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// The serialization constructor lets instances cross a serialization boundary while
        /// keeping their message and inner exception.
        /// </summary>
        protected Exception(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {

        }
    }
}
