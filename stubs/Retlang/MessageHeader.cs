// Stands in for Retlang's message header (Retlang.Core).
namespace Retlang.Core
{
    internal class MessageHeader : IMessageHeader
    {
        internal MessageHeader(object topic)
        {
            Topic = topic;
        }

        public object Topic { get; }
    }
}
