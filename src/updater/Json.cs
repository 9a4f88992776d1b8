// Reads one field of a flat JSON object, as the site's replies are.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Web.Script.Serialization;

namespace CalreLio.Updater
{
    /// <summary>
    /// Each call parses the whole JSON text again; malformed or non-object input throws, and
    /// TryGetValue leaves value null when the key is absent.
    /// </summary>
    public static class Json
    {
        public static string Str(string json, string key)
        {
            object value = Field(json, key);
            // An absent key or a JSON null gives "", and numbers or booleans are formatted with
            // the invariant culture.
            return value == null ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public static long Num(string json, string key)
        {
            object value = Field(json, key);
            // An absent key gives 0, a numeric string such as "42" is converted, and non-numeric
            // text throws.
            return value == null ? 0 : Convert.ToInt64(value, CultureInfo.InvariantCulture);
        }

        private static object Field(string json, string key)
        {
            object value;
            new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(json).TryGetValue(key, out value);
            return value;
        }
    }
}
