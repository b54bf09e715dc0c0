// Stand-in for the NamedPipeWrapper library (not served by NuGet): only the members this project calls.
// Byte-mode pipes without PipeSecurity (all Mono supports). One NamedPipeServerStream waits at a time; as soon
// as a client connects, a new one is created, so any number of clients can be connected at once.
using System;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Threading;

namespace NamedPipeWrapper
{
    public class NamedPipeServer<T>
    {
        private readonly object _lock = new object();
        private readonly string _pipeName;
        private readonly List<NamedPipeConnection<T, T>> _connections = new List<NamedPipeConnection<T, T>>();

        public NamedPipeServer(string pipeName)
        {
            _pipeName = pipeName;
        }

        /// <summary>Raised on the new connection's reader thread, after it joined the list PushMessage sends to.</summary>
        public event ConnectionEventHandler<T, T> ClientConnected;
        public event ConnectionMessageEventHandler<T, T> ClientMessage;
        public event ConnectionEventHandler<T, T> ClientDisconnected;
        public event PipeExceptionEventHandler Error;

        public void Start()
        {
            new Thread(AcceptLoop) { IsBackground = true, Name = "NamedPipeServer " + _pipeName }.Start();
        }

        /// <summary>Sends the message to every connected client.</summary>
        public void PushMessage(T message)
        {
            var frame = NamedPipeConnection<T, T>.Frame(message, OnError);
            if (frame == null) return;
            lock (_lock) foreach (var connection in _connections) connection.Enqueue(frame);
        }

        private void AcceptLoop()
        {
            while (true)
            {
                NamedPipeServerStream pipe = null;
                try
                {
                    pipe = new NamedPipeServerStream(_pipeName, PipeDirection.InOut,
                        NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte, PipeOptions.None);
                    pipe.WaitForConnection();
                }
                catch (Exception ex)
                {
                    try { pipe?.Dispose(); } catch (Exception) { }
                    OnError(ex);
                    Thread.Sleep(1000); // do not spin if the pipe cannot be created
                    continue;
                }

                var connection = new NamedPipeConnection<T, T>(pipe, "Client");
                connection.Opened += c => ClientConnected?.Invoke(c);
                connection.Received += (c, message) => ClientMessage?.Invoke(c, message);
                connection.Failed += OnError;
                connection.Closed += c =>
                {
                    lock (_lock) _connections.Remove(c);
                    ClientDisconnected?.Invoke(c);
                };
                lock (_lock) _connections.Add(connection);
                connection.Open();
            }
        }

        private void OnError(Exception exception) => Error?.Invoke(exception);
    }
}
