using System;
using System.Security.Cryptography;
using System.Text;

namespace DevelopEngine.Network
{
    public class MD5Common
    {
        /// <summary>
        /// MD5 of the UTF-8 bytes of input, as 32 lower-case hex digits.
        /// </summary>
        public static string GetMd5Hash(string input)
        {
            return Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(input)));
        }
    }
}
