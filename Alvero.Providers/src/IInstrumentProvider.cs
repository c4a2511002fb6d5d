using System;

namespace Alvero.Providers
{
    /// <summary>
    /// A provider that sends the definitions of the instruments it trades.
    /// </summary>
    public interface IInstrumentProvider : IProvider
    {
        event EventHandler<InstrumentDefinitionEventArgs> InstrumentDefinition;
    }
}
