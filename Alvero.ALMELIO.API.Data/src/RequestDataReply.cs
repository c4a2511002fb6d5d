/*
 * Both Write and Read throw an Exception. In MessageFactory.GetMessage the failure turns into an
 * UnknownMessage; in GetBuffer it propagates to the caller.
 */
using System;
using Alvero.Serialization.Fast;

namespace Alvero.ALMELIO.API.Data
{
    public class RequestDataReply : IMessage
    {
        #region ISerial Members

        public void Write(SerializationWriter sw)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Read(SerializationReader sr)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
