/*
 * Delegate signature whose handlers receive one DragObjectClass instance and no sender argument.
 */
namespace Alvero.Trader.Framework
{
    using Alvero.Trader.Shared;

    public delegate void ControlDropThroughEventDelegate(DragObjectClass newObject);
}
