/*
 * Pairs a FileActions value with an IOrderMessage, both freely settable.
 */
using System;

namespace Alvero.Syvirix.API
{
    public class OrderActionMessage
    {
        public FileActions Action { get; set; }
        public IOrderMessage Message { get; set; }
    }
}
