/*
 * Builds the one-line text that C, E and PRDebug log: a bracketed tag, the message, then each
 * non-null extra value after a separator. Text renders each piece, falling back from JSON to
 * ToString.
 */
using System.Text;
using Newtonsoft.Json;

namespace sylalia
{
    public static class LogFormat
    {
        public static string Line(object message, string tag, object arg0, object arg1, object arg2, string separator)
        {
            var sb = new StringBuilder();
            // A null or empty tag falls back to "default", so Line("hi", "net", 1, null, "x", "")
            // gives "[net] hi 1 x".
            sb.Append('[').Append(string.IsNullOrEmpty(tag) ? "default" : tag).Append("] ");
            sb.Append(Text(message));
            var sep = string.IsNullOrEmpty(separator) ? " " : separator;
            foreach (var arg in new[] { arg0, arg1, arg2 })
            {
                if (arg != null) sb.Append(sep).Append(Text(arg));
            }
            return sb.ToString();
        }

        // Strings as they are; anything else (exceptions aside) as its JSON, so anonymous objects and arrays read well.
        public static string Text(object value)
        {
            if (value == null) return "null";
            if (value is string || value is System.Exception || value.GetType().IsPrimitive) return value.ToString();
            try
            {
                return JsonConvert.SerializeObject(value);
            }
            catch (JsonException)
            {
                return value.ToString();
            }
        }
    }
}
