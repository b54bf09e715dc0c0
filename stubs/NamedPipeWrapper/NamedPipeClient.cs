// Stand-in for the NamedPipeWrapper library (not served by NuGet): only the members this project calls.
// Connects on a background thread and connects again whenever the server goes away, until Stop().
// Messages go only to a connected server: pushed while none is connected, they are dropped.
using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;

namespace NamedPipeWrapper
{
    public class NamedPipeClient<T>
    {
        private readonly object _lock = new object();
        private readonly string _pipeName;
        private readonly ManualResetEventSlim _connected = new ManualResetEventSlim(false);
        private NamedPipeConnection<T, T> _connection;
        private bool _running;

        public NamedPipeClient(string pipeName)
        {
            _pipeName = pipeName;
        }

        public event ConnectionMessageEventHandler<T, T> ServerMessage;
        public event PipeExceptionEventHandler Error;

        public void Start()
        {
            lock (_lock)
            {
                if (_running) return;
                _running = true;
            }
            new Thread(ConnectLoop) { IsBackground = true, Name = "NamedPipeClient " + _pipeName }.Start();
        }

        public void Stop()
        {
            NamedPipeConnection<T, T> connection;
            lock (_lock)
            {
                _running = false;
                connection = _connection;
            }
            connection?.Close();
        }

        /// <summary>Blocks until connected; returns false on timeout.</summary>
        public bool WaitForConnection(int millisecondsTimeout = Timeout.Infinite) => _connected.Wait(millisecondsTimeout);

        public void PushMessage(T message)
        {
            var frame = NamedPipeConnection<T, T>.Frame(message, OnError);
            if (frame == null) return;
            lock (_lock)
            {
                _connection?.Enqueue(frame);
            }
        }

        private void ConnectLoop()
        {
            while (true)
            {
                lock (_lock) if (!_running) return;
                var pipe = new NamedPipeClientStream(".", _pipeName, PipeDirection.InOut, PipeOptions.None);
                try
                {
                    pipe.Connect(500);
                }
                catch (Exception ex)
                {
                    pipe.Dispose();
                    if (!(ex is TimeoutException || ex is IOException)) OnError(ex);
                    Thread.Sleep(200);
                    continue;
                }

                var connection = new NamedPipeConnection<T, T>(pipe, "Server");
                connection.Received += (c, message) => ServerMessage?.Invoke(c, message);
                connection.Failed += OnError;
                connection.Closed += c =>
                {
                    lock (_lock) if (_connection == c) _connection = null;
                    _connected.Reset();
                };
                lock (_lock)
                {
                    if (!_running) { pipe.Dispose(); return; }
                    _connection = connection;
                    _connected.Set();
                    connection.Open();
                }
                connection.WaitUntilClosed();
            }
        }

        private void OnError(Exception exception) => Error?.Invoke(exception);
    }
}
