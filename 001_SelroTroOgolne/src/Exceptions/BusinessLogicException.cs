/*
 * Exception type for business-rule failures with the usual constructor set; the Serializable
 * attribute and the protected serialization constructor let an instance be restored from
 * serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace SelroTro.Ogolne.Exceptions
{
    [Serializable]
    public class BusinessLogicException : Exception
    {
        public BusinessLogicException() { }
        public BusinessLogicException(string message) : base(message) { }
        public BusinessLogicException(string message, Exception inner) : base(message, inner) { }
        protected BusinessLogicException(
          SerializationInfo info,
          StreamingContext context) : base(info, context) { }
    }
}
