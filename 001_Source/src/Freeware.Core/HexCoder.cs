/*
 * Converts text to and from space-separated hexadecimal character codes.
 */
using System;

namespace Freeware.Core
{
    public static class HexCoder
    {
        /// <summary>
        /// Writes each UTF-16 code unit as unpadded lowercase hex, so "Hi" gives "48 69".
        /// </summary>
        public static string Encode(string strInput)
        {
            string strOutput = "";
            char ch;
            for (int i = 0; i < strInput.Length; i++)
            {
                ch = strInput[i];
                strOutput += (Convert.ToInt32(ch).ToString("x") + " ");
            }

            return strOutput.TrimEnd(' ');
        }

        /// <summary>
        /// Each token is read as base 16 and passed to ConvertFromUtf32, so a token above ffff
        /// becomes a surrogate pair.
        /// </summary>
        public static string Decode(string strInput)
        {
            string strOutput = "";
            string[] chars = strInput.Split(' ');
            int i;

            foreach (string s in chars)
            {
                i = Convert.ToInt32(s, 16);
                strOutput += Char.ConvertFromUtf32(i);
            }

            return strOutput;
        }
    }
}
