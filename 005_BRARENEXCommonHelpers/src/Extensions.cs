using Newtonsoft.Json;
using System;
using System.Linq;
using System.Security;

namespace BRARENEX.Common.Helpers
{
    public static class Extensions
    {
        public static string ToJson(this object obj)
        {
            // Null members are left out and output is indented, so reading it back with FromJson
            // leaves those members at their defaults.
            return JsonConvert.SerializeObject(obj, Formatting.Indented,
                new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore
                });
        }

        public static T FromJson<T>(this string obj)
        {
            return JsonConvert.DeserializeObject<T>(obj);
        }

        /// <summary>
        /// Returns leftmask for string.
        /// </summary>
        /// <param name="val"></param>
        /// <param name="skipLength"></param>
        /// <returns></returns>
        public static string LeftMask(this string val, int skipLength)
        {
            var maskCharacter = '*';
            // Keeps the last skipLength characters: "123456789" with 4 gives "*****6789". A
            // skipLength at or above the length masks nothing.
            return new string(val.Select((c, i) => i < val.Length - skipLength ? maskCharacter : c).ToArray());
        }

        /// <summary>
        /// Return rightmask for string.
        /// </summary>
        /// <param name="val"></param>
        /// <param name="skipLength"></param>
        /// <returns></returns>
        public static string RightMask(this string val, int skipLength)
        {
            var maskCharacter = '*';
            // Keeps the first skipLength characters: "123456789" with 4 gives "1234*****". Zero or
            // less masks everything.
            return new string(val.Select((c, i) => i < skipLength ? c : maskCharacter).ToArray());
        }

        /// <summary>
        /// Convert string to securestring.
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static SecureString ToSecureString(this string val)
        {
            // The caller owns the returned SecureString and should dispose it.
            var secPswd = new SecureString();
            foreach (var chr in val)
            {
                secPswd.AppendChar(chr);
            }
            return secPswd;
        }

        /// <summary>
        /// string.Format with the invariant culture.
        /// </summary>
        public static string InvariantFormat(this string format, params object[] args)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, format, args);
        }

        /// <summary>
        /// Get string 64 bit character by appending another string.
        /// </summary>
        /// <param name="mainStr"></param>
        /// <param name="appendStr"></param>
        /// <returns></returns>
        public static string Get64CharString(string mainStr, string appendStr = "")
        {
            // Longer input is cut to its first 64 characters.
            if (mainStr.Length > 64)
            {
                return mainStr.Substring(0, 64);
            }
            else
            {
                var count = 64 - appendStr.Length;
                for (var i = 0; i < count; i++)
                {
                    mainStr = mainStr + '=';
                }
            }
            return mainStr;
        }

        /// <summary>
        /// The message of the exception and of each inner exception, one per line.
        /// </summary>
        public static string HCGetCompleteError(this Exception ex)
        {
            return Logging.LogHelper.FormatException(ex, false);
        }
    }
}
