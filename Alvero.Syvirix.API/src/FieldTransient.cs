/*
 * Marker attribute that can be applied only to fields and carries no data of its own.
 */
namespace Alvero.Syvirix.API
{
    using System;

    [AttributeUsage(AttributeTargets.Field)]
    public class FieldTransient : Attribute
    {
        public FieldTransient()
        {
        }

    }
}
