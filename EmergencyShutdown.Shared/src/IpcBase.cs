using System;
using System.Collections.Generic;

namespace EmergencyShutdown.Shared
{
    /// <summary>
    /// Base of both ends of the named pipe between the service and the console.
    /// </summary>
    public abstract class IpcBase
    {
        [Serializable]
        public class Message
        {
            public enum CommandType
            {
                Add,
                Remove,
                Update,
                Shutdown,
                Execute,
                Order,
                VmScript,
                RemoveCriticalHostFromList
            }

            public CommandType Command { get; set; }

            public Type ContentType { get; set; }

            public object Content { get; set; }

            public override bool Equals(object obj)
            {
                return obj is Message other && Command == other.Command && ContentType == other.ContentType;
            }

            public override int GetHashCode()
            {
                return Command.GetHashCode() ^ (ContentType?.GetHashCode() ?? 0);
            }
        }

        public abstract Dictionary<Message, Action<Message>> Handlers { get; }

        public void HandleMessage(Message message)
        {
            if (Handlers.TryGetValue(message, out var handler))
            {
                handler(message);
            }
            else
            {
                LogHandler.Log.Warn($"No handler for the message '{message.Command}' of '{message.ContentType}'");
            }
        }
    }
}
