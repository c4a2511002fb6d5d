using System;

namespace Alvero.Trader.Data
{
    /// <summary>
    /// Marks a field that the object databases do not store; they are configured with
    /// MarkTransient("Alvero.Trader.Data.FieldTransient"), so the name must not change.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class FieldTransient : Attribute
    {
    }
}
