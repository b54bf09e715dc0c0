// Stand-in for the NamedPipeWrapper library (not served by NuGet): only the members this project calls.
// One connection = one pipe stream. Messages are framed as a 4-byte little-endian length followed by the
// BinaryFormatter bytes of the object. A background thread reads, another writes queued frames.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.IO.Pipes;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;

namespace NamedPipeWrapper
{
    public delegate void ConnectionEventHandler<TRead, TWrite>(NamedPipeConnection<TRead, TWrite> connection);
    public delegate void ConnectionMessageEventHandler<TRead, TWrite>(NamedPipeConnection<TRead, TWrite> connection, TRead message);
    public delegate void PipeExceptionEventHandler(Exception exception);

    public sealed class NamedPipeConnection<TRead, TWrite>
    {
        private const int MaxMessageLength = 64 * 1024 * 1024;

        private readonly PipeStream _pipe;
        private readonly string _role;
        private readonly BlockingCollection<byte[]> _outbox = new BlockingCollection<byte[]>();
        private readonly ManualResetEventSlim _closed = new ManualResetEventSlim(false);
        private Thread _writer;

        internal event ConnectionEventHandler<TRead, TWrite> Opened;
        internal event ConnectionMessageEventHandler<TRead, TWrite> Received;
        internal event ConnectionEventHandler<TRead, TWrite> Closed;
        internal event PipeExceptionEventHandler Failed;

        internal NamedPipeConnection(PipeStream pipe, string role)
        {
            _pipe = pipe;
            _role = role;
        }

        /// <summary>Sends what is queued (waiting up to a second), then closes the pipe.</summary>
        public void Close()
        {
            _outbox.CompleteAdding();
            var writer = _writer;
            if (writer != null && writer != Thread.CurrentThread) writer.Join(1000);
            ShutPipe();
        }

        internal void Open()
        {
            _writer = new Thread(WriteLoop) { IsBackground = true, Name = _role + " writer" };
            _writer.Start();
            new Thread(ReadLoop) { IsBackground = true, Name = _role + " reader" }.Start();
        }

        internal void WaitUntilClosed() => _closed.Wait();

        internal void Enqueue(byte[] frame)
        {
            try { _outbox.Add(frame); }
            catch (InvalidOperationException) { } // connection closing: the message is dropped
        }

        /// <summary>Serializes a message into a frame; on failure reports to <paramref name="onError"/> and returns null.</summary>
        internal static byte[] Frame(object message, PipeExceptionEventHandler onError)
        {
            try
            {
                var buffer = new MemoryStream();
                buffer.Write(new byte[4], 0, 4);
                new BinaryFormatter().Serialize(buffer, message);
                var frame = buffer.ToArray();
                var length = frame.Length - 4;
                for (var i = 0; i < 4; i++) frame[i] = (byte)(length >> (8 * i));
                return frame;
            }
            catch (Exception ex)
            {
                onError?.Invoke(ex);
                return null;
            }
        }

        private void ReadLoop()
        {
            try
            {
                Raise(() => Opened?.Invoke(this));
                var header = new byte[4];
                while (ReadExactly(header))
                {
                    var length = header[0] | header[1] << 8 | header[2] << 16 | header[3] << 24;
                    if (length < 0 || length > MaxMessageLength)
                        throw new InvalidDataException($"{_role}: bad message length {length}");
                    var body = new byte[length];
                    if (!ReadExactly(body)) break;
                    TRead message;
                    try { message = (TRead)new BinaryFormatter().Deserialize(new MemoryStream(body)); }
                    catch (Exception ex) { Failed?.Invoke(ex); continue; } // framing intact: skip this message
                    Raise(() => Received?.Invoke(this, message));
                }
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException || ex is InvalidOperationException)
            {
                // broken or closed pipe: a normal disconnect (InvalidDataException is an IOException too, report it)
                if (ex is InvalidDataException) Failed?.Invoke(ex);
            }
            catch (ThreadAbortException)
            {
                // process exit: Mono aborts background threads, not an error
            }
            catch (Exception ex)
            {
                Failed?.Invoke(ex);
            }
            finally
            {
                _outbox.CompleteAdding();
                ShutPipe();
                _closed.Set();
                Raise(() => Closed?.Invoke(this));
            }
        }

        private void WriteLoop()
        {
            try
            {
                foreach (var frame in _outbox.GetConsumingEnumerable())
                {
                    _pipe.Write(frame, 0, frame.Length);
                    _pipe.Flush();
                }
            }
            catch (Exception)
            {
                ShutPipe(); // the reader then ends and reports the disconnect
            }
        }

        private bool ReadExactly(byte[] buffer)
        {
            var done = 0;
            while (done < buffer.Length)
            {
                var n = _pipe.Read(buffer, done, buffer.Length - done);
                if (n <= 0) return false;
                done += n;
            }
            return true;
        }

        private void Raise(Action handler)
        {
            try { handler(); }
            catch (Exception ex) { Failed?.Invoke(ex); }
        }

        private void ShutPipe()
        {
            try { _pipe.Dispose(); } catch (Exception) { }
        }
    }
}
