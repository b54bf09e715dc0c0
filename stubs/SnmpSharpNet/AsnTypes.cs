// Stand-in for the SnmpSharpNet library: the value types an SNMPv1 GET hands back
// (Oid, Integer32, UInteger32 for Counter32 and Gauge32, TimeTicks, OctetString), each printing its value.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SnmpSharpNet
{
    /// <summary>The SNMP protocol version of a request. Only version 1 is implemented.</summary>
    public enum SnmpVersion
    {
        Ver1 = 0
    }

    /// <summary>Base of every value in a response; ToString gives the value.</summary>
    public abstract class AsnType
    {
    }

    /// <summary>An object identifier such as 1.3.6.1.2.1.33.1.2.2.0 (a leading dot is accepted).</summary>
    public sealed class Oid : AsnType, IEquatable<Oid>
    {
        private readonly uint[] _components;

        public Oid(string oid)
        {
            if (oid == null)
                throw new ArgumentNullException(nameof(oid));
            string text = oid.Trim().TrimStart('.');
            if (text.Length == 0)
                throw new ArgumentException("An OID needs at least two components.", nameof(oid));
            try
            {
                _components = text.Split('.').Select(p => uint.Parse(p, NumberStyles.None, CultureInfo.InvariantCulture)).ToArray();
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                throw new ArgumentException($"'{oid}' is not an OID.", nameof(oid), ex);
            }
            if (_components.Length < 2 || _components[0] > 2 || (_components[0] < 2 && _components[1] > 39))
                throw new ArgumentException($"'{oid}' is not an OID.", nameof(oid));
        }

        internal Oid(uint[] components)
        {
            _components = components;
        }

        internal uint[] Components => _components;

        public bool Equals(Oid other) => other is not null && _components.SequenceEqual(other._components);

        public override bool Equals(object obj) => Equals(obj as Oid);

        public override int GetHashCode()
        {
            int hash = 17;
            foreach (uint c in _components)
                hash = unchecked(hash * 31 + (int)c);
            return hash;
        }

        public override string ToString() => string.Join(".", _components.Select(c => c.ToString(CultureInfo.InvariantCulture)));
    }

    /// <summary>A signed 32 bit INTEGER.</summary>
    public class Integer32 : AsnType
    {
        public Integer32(int value)
        {
            Value = value;
        }

        public int Value { get; }

        public static explicit operator int(Integer32 value)
        {
            if (value is null)
                throw new InvalidCastException("The value is not an Integer32.");
            return value.Value;
        }

        public override string ToString() => Value.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>An unsigned 32 bit value (Counter32, Gauge32; base of TimeTicks).</summary>
    public class UInteger32 : AsnType
    {
        public UInteger32(uint value)
        {
            Value = value;
        }

        public uint Value { get; }

        public override string ToString() => Value.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>TimeTicks (application tag 3): hundredths of a second.</summary>
    public sealed class TimeTicks : UInteger32
    {
        public TimeTicks(uint value) : base(value) { }

        public long Milliseconds => Value * 10L;
    }

    /// <summary>An OCTET STRING; ToString gives the text (or hex bytes when it is not printable).</summary>
    public sealed class OctetString : AsnType
    {
        private readonly byte[] _bytes;

        public OctetString(byte[] bytes)
        {
            _bytes = bytes ?? new byte[0];
        }

        public override string ToString()
        {
            bool printable = _bytes.All(b => b >= 0x20 || b == '\t' || b == '\r' || b == '\n');
            if (printable)
                return Encoding.UTF8.GetString(_bytes);
            return string.Join(" ", _bytes.Select(b => b.ToString("X2", CultureInfo.InvariantCulture)));
        }
    }

    /// <summary>Any other value type an agent sends (IpAddress, Opaque, ...): kept as raw bytes.</summary>
    internal sealed class RawValue : AsnType
    {
        private readonly byte _tag;
        private readonly byte[] _bytes;

        public RawValue(byte tag, byte[] bytes)
        {
            _tag = tag;
            _bytes = bytes;
        }

        public override string ToString()
        {
            if (_tag == 0x40 && _bytes.Length == 4) // IpAddress
                return string.Join(".", _bytes.Select(b => b.ToString(CultureInfo.InvariantCulture)));
            return string.Join(" ", _bytes.Select(b => b.ToString("X2", CultureInfo.InvariantCulture)));
        }
    }

    /// <summary>Thrown for SNMP failures; the callers also throw it themselves with a message.</summary>
    public class SnmpException : Exception
    {
        public SnmpException(string message) : base(message) { }
    }
}
