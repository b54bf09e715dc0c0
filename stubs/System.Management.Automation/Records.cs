// Stand-in for Windows PowerShell's hosting API, which runs scripts through PowerShell 7 (pwsh):
// the data types a run hands back (output objects, error and verbose records) and the collection
// that holds them and tells about each added item.

using System;
using System.Collections;
using System.Collections.Generic;

namespace System.Management.Automation {

    /// <summary>An output object of a script: the plain value read back from pwsh.</summary>
    public class PSObject {
        public PSObject(object baseObject) {
            BaseObject = baseObject;
        }

        public object BaseObject { get; }

        public override string ToString() => BaseObject?.ToString () ?? "";
    }

    public class ErrorDetails {
        internal ErrorDetails(string message) {
            Message = message;
        }

        public string Message { get; }

        public override string ToString() => Message;
    }

    /// <summary>A record of the error stream, as far as pwsh's CLIXML tells it.</summary>
    public class ErrorRecord {
        internal ErrorRecord(Exception exception, ErrorDetails errorDetails, string scriptStackTrace) {
            Exception = exception;
            ErrorDetails = errorDetails;
            ScriptStackTrace = scriptStackTrace;
        }

        /// <summary>A plain <see cref="System.Exception"/> carrying the message of the exception pwsh reported.</summary>
        public Exception Exception { get; }

        public ErrorDetails ErrorDetails { get; }

        public string ScriptStackTrace { get; }

        public override string ToString() => ErrorDetails?.Message ?? Exception?.Message ?? "";
    }

    public class VerboseRecord {
        internal VerboseRecord(string message) {
            Message = message;
        }

        public string Message { get; }

        public override string ToString() => Message;
    }

    public class DataAddedEventArgs : EventArgs {
        internal DataAddedEventArgs(int index) {
            Index = index;
        }

        /// <summary>The index of the added item in the collection that raised the event.</summary>
        public int Index { get; }
    }

    /// <summary>A thread-safe list that raises <see cref="DataAdded"/> (sender: the collection) for each added item.</summary>
    public class PSDataCollection<T> : IEnumerable<T> {
        private readonly List<T> _items = new List<T> ();

        public event EventHandler<DataAddedEventArgs> DataAdded;

        public int Count {
            get { lock (_items) { return _items.Count; } }
        }

        public T this[int index] {
            get { lock (_items) { return _items[index]; } }
        }

        public void Add(T item) {
            int index;
            lock (_items) {
                _items.Add (item);
                index = _items.Count - 1;
            }
            DataAdded?.Invoke (this, new DataAddedEventArgs (index));
        }

        public IEnumerator<T> GetEnumerator() {
            lock (_items) {
                return ((IEnumerable<T>) _items.ToArray ()).GetEnumerator ();
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator ();
    }
}
