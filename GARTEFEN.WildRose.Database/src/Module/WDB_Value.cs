/*
 * Wraps one raw driver value and converts it on demand. Get<T> tries an exact type match first,
 * then special rules for Guid, enums, bool, DateTime and byte[], and finally Convert.ChangeType.
 * TryGet turns any exception into a failed WC_Result. The As* helpers build on TryGet to return
 * defaults. Set normalises outgoing values: null becomes DBNull, enums become integers or names,
 * and Guids become strings.
 */
using System.Data.Common;
using System.Globalization;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WExtension;

namespace GARTEFEN.WildRose.Database.Module
{
    public class WDB_Value
    {
        /// <summary>
        /// Static, so it affects every instance at once. It changes only how Set stores enums,
        /// while Get accepts both the numeric and the name form.
        /// </summary>
        public static bool EnumIsInteger = true;

        /// <summary>
        /// Raw data, directly from the driver/composition
        /// </summary>
        private object? _Value;

        public WDB_Value(object? value)
        {
            _Value = value;
        }

        public object? Original => _Value;

        /// <summary>
        /// Both a CLR null and DBNull.Value count as null, and Set stores null as DBNull.
        /// </summary>
        public bool IsNull => _Value == null || _Value == DBNull.Value;

        public override string ToString()
        {
            return IsNull ? "<null>" : _Value!.ToString() ?? "<null>";
        }

        /// <summary>
        /// Normal try to convert to T, no exception is thrown outward
        /// </summary>
        public WC_Result TryGet<T>(out T? result)
        {
            try
            {
                // Every conversion failure, such as a FormatException or an InvalidCastException,
                // is caught here, and result is set to default.
                result = Get<T>();
                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                result = default;
                return WC_Result.Fail(ex);
            }
        }

        /// <summary>
        /// Generic conversion (recommended for bulk reading): Handles reading-to-protocol conversion, not just a simple Convert
        /// </summary>
        public T? Get<T>()
        {
            if (IsNull)
            {
                // A null value returns default(T), which is 0 for int and null for int?.
                return default;
            }

            var obj = _Value!;
            // Unwraps Nullable, so for T = int? the conversion targets int.
            var targetType = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);

            // Direct match
            if (targetType.IsInstanceOfType(obj))
            {
                return (T)obj;
            }

            // Common special cases: Guid/Enum/bool/DateTime
            if (targetType == typeof(Guid))
            {
                // Parses the invariant string form, so both Guid objects and Guid strings work,
                // while malformed text throws.
                return (T)(object)Guid.Parse(Convert.ToString(obj, CultureInfo.InvariantCulture)!);
            }

            if (targetType.IsEnum)
            {
                // If string -> Parse, otherwise try via underlying type
                if (obj is string s)
                {
                    // Enum names match case-insensitively, so "red" parses to a member named Red.
                    return (T)Enum.Parse(targetType, s, ignoreCase: true);
                }

                var u = Enum.GetUnderlyingType(targetType);
                var x = Convert.ChangeType(obj, u, CultureInfo.InvariantCulture);
                // For example, a long 2 is converted to the underlying int 2 and then wrapped as
                // the enum value 2.
                return (T)Enum.ToObject(targetType, x);
            }

            if (targetType == typeof(bool))
            {
                // Integer types map nonzero to true. Types not listed here fall through to
                // Convert.ChangeType.
                switch (obj)
                {
                    case long l: return (T)(object)(l != 0);
                    case int i : return (T)(object)(i != 0);
                    case short s: return (T)(object)(s != 0);
                    case byte b: return (T)(object)(b != 0);
                    case string t:
                        return (T)(object)t.Trim().ToBoolean();
                }
            }

            if (targetType == typeof(DateTime))
            {
                if (obj is DateTime dt)
                {
                    return (T)(object)dt;
                }

                // Text is parsed with the invariant culture and treated as local time when it has
                // no offset.
                if (obj is string str && DateTime.TryParse(str, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out var parsed))
                {
                    return (T)(object)parsed;
                }

                // Time stamp heuristic: seconds/milliseconds
                if (obj is double d)
                {
                    // Treat as seconds
                    var dto = DateTimeOffset.FromUnixTimeMilliseconds((long)Math.Round(d * 1000.0, MidpointRounding.AwayFromZero));
                    // For example, 1.5 becomes 1500 ms after the epoch, returned as local time.
                    return (T)(object)dto.LocalDateTime;
                }

                if (obj is long v)
                {
                    // Values of at least 1_000_000_000_000 are treated as milliseconds, smaller
                    // ones as seconds. An int timestamp misses this branch and reaches
                    // Convert.ChangeType.
                    return (T)(object)(v >= 1_000_000_000_000L ? DateTimeOffset.FromUnixTimeMilliseconds(v) : DateTimeOffset.FromUnixTimeSeconds(v)).LocalDateTime;
                }
            }

            // Any other source type goes on to Convert.ChangeType, which throws for pairs it
            // cannot convert.
            if (targetType == typeof(byte[]))
            {
                if (obj is byte[] bytes)
                {
                    return (T)(object)bytes;
                }

                // Other conversions: Depends on upstream to return byte[]
            }

            // General case
            return (T)Convert.ChangeType(obj, targetType, CultureInfo.InvariantCulture);
        }

        public void Set(object? value)
        {
            if (value == null)
            {
                // After this, Original returns DBNull.Value, not null.
                _Value = DBNull.Value;
                return;
            }

            var underlying = Nullable.GetUnderlyingType(value.GetType()) ?? value.GetType();

            // Enum and int/long/short/byte/sbyte
            if (underlying.IsEnum)
            {
                if (EnumIsInteger)
                {
                    var u = Enum.GetUnderlyingType(underlying); // int/uint/long/ushort/short/byte/sbyte...
                    // For example, an int-based enum member with value 3 is stored as the int 3.
                    _Value = Convert.ChangeType(value, u, CultureInfo.InvariantCulture);
                }
                else
                {
                    _Value = value.ToString();
                }
                return;
            }

            // Guid -> string
            if (underlying == typeof(Guid))
            {
                // Stored as text, and Get<Guid> parses it back.
                _Value = value.ToString();
                return;
            }

            _Value = value; // pass-through (e.g. int, double, string, bool, DateTime)
        }

        public string AsString(string defVal = "")
        {
            // Non-string values go through Convert.ChangeType to string, and a null value yields
            // defVal.
            return TryGet<string>(out var result).IsSuccess ? result ?? defVal : defVal;
        }

        public int AsInt(int defVal = 0)
        {
            // A null value converts successfully to 0, so defVal is returned only when the
            // conversion throws. AsBool, AsEnum and AsDateTime behave the same way.
            return TryGet<int>(out var result).IsSuccess ? result : defVal;
        }

        public bool AsBool(bool defVal = false)
        {
            return TryGet<bool>(out var result).IsSuccess ? result : defVal;
        }

        public T AsEnum<T>(T defVal = default) where T : struct, Enum
        {
            return TryGet<T>(out var result).IsSuccess ? result : defVal;
        }

        public DateTime AsDateTime(DateTime defVal)
        {
            return TryGet<DateTime>(out var result).IsSuccess ? result : defVal;
        }
    }
}
