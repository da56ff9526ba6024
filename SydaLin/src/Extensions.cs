using System;
using System.Text;
using System.Linq;

namespace SydaLin
{
    public static class Extensions
    {
        /// <summary>
        /// Converts string into bytes then to its hexadecimal representation
        /// </summary>
        /// <param name="str"></param>
        public static string AsciiToHex(this string str)
        {
            // Null or empty input gives null, because ToBytes returns null for both.
            byte[] bytes = str?.ToBytes();
            if (bytes == null) return null;
            return bytes.BytesToHex();
        }

        /// <summary>
        /// Converts hexadecimal string to bytes then to ascii string
        /// </summary>
        /// <param name="str"></param>
        public static string HexToAscii(this string str)
        {
            byte[] bytes = str?.HexToBytes();
            if (bytes == null) return null;
            return bytes.ToStr();
        }

        public static string BytesToHex(this byte[] data)
        {
            // Gives upper-case hex with no separators, e.g. {0x0A, 0xFF} becomes "0AFF".
            return BitConverter.ToString(data).Replace("-", "");
        }

        // hexa to bytes:
        public static byte[] HexToBytes(this string hex)
        {
            // With an odd length the final character is ignored, e.g. "ABC" gives one byte, 0xAB.
            // Characters that are not hex throw FormatException.
            byte[] bytes = new byte[hex.Length / 2];

            for (int i = 0; i + 1 < hex.Length; i += 2)
                bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);

            return bytes;
        }

        // bytes to string:
        public static string ToStr(this byte[] source)
        {
            // select all bytes before 0x00
            var selectedBytes = source.TakeWhile(x => x != 0x00).ToArray();
            // create string from selected bytes:
            var str = Encoding.ASCII.GetString(selectedBytes);

            // Stops at the first 0x00, so {0x41, 0x00, 0x42} gives "A". Bytes above 0x7F decode as
            // '?' in ASCII.
            return str;
        }

        // string to bytes:
        public static byte[] ToBytes(this string source)
        {
            // An empty string gives null rather than an empty array.
            byte[] bytes = null;
            if(!string.IsNullOrEmpty(source))
                bytes = Encoding.ASCII.GetBytes(source);
                return bytes;
        }
    }
}
