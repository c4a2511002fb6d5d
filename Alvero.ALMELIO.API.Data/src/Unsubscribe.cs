/*
 * Both Write and Read throw a plain Exception, so an instance can neither be put on nor taken from
 * a stream.
 */
using Alvero.Serialization.Fast;
using System;

namespace Alvero.ALMELIO.API.Data
{
    public class Unsubscribe : IMessage
    {
        #region IMessage Members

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
