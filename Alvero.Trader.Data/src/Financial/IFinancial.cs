/*
 * Contract for a financial record that resets itself with New, serializes through
 * SerializationReader and SerializationWriter, and compares itself with another record.
 */
namespace Alvero.Trader.Data.Financial
{
    using System;
    using Alvero.Serialization.Fast;


    public interface IFinancial
    {
        DateTime UpdatedDate { get; set; }
        void New();
        void Read(SerializationReader sr);
        void Write(SerializationWriter sw);
        bool Compare(IFinancial obj);
    }
}
