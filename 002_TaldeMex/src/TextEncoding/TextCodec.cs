/*
 * Static wrappers convert among strings, char arrays and bytes with Encoding.Default or
 * Encoding.ASCII, and format each UTF-16 char through a Resources3 format string; the methods
 * share no state.
 */
using System.Runtime.CompilerServices;
using System.Text;
using System.Linq;

namespace TextEncoding
{
    class TextCodec
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] ToDefaultBytes(string a)
        {
            return Encoding.Default.GetBytes(a);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToDefaultString(byte[] a)
        {
            return Encoding.Default.GetString(a);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static char[] ToAsciiChars(byte[] a)
        {
            // Bytes above 0x7F are not ASCII and decode to '?' under the ASCII encoding's default
            // replacement fallback.
            return Encoding.ASCII.GetChars(a);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] CharsToDefaultBytes(char[] a)
        {
            return Encoding.Default.GetBytes(a);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToUnicodeHex(string a)
        {
            char[] chars = a.ToCharArray();
            byte[] bytes;
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < chars.Length; i++)
            {
                // Splits the code unit by truncating casts, so 'é' (0x00E9) gives bytes {0xE9,
                // 0x00}.
                bytes = new byte[] { (byte)chars[i], (byte)(chars[i] >> 8) };
                // The high byte is format argument 0 and the low byte argument 1.
                stringBuilder.Append(string.Format(Resources3.StringTable.GetString2(126412), bytes[1], bytes[0]));
            }
            return stringBuilder.ToString();
        }
    }
}
