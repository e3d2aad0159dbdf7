using System;
using System.Text;
using System.Security.Cryptography;

namespace Mivezo.TakeMealForm.Common
{
    public class TokenHelp
    {
        /// <summary>
        /// Always returns 32 lowercase hex characters, since 16 hash bytes give two digits each.
        /// Null input throws.
        /// </summary>
        public static string GetMd5String(string paramsString)
        {
            // Create a new instance of the MD5CryptoServiceProvider object.
            MD5 md5Hasher = MD5.Create();

            // Convert the input string to a byte array and compute the hash.
            byte[] data = md5Hasher.ComputeHash(Encoding.UTF8.GetBytes(paramsString));

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            foreach (var t in data)
            {
                // x2 pads each byte to two digits, so 0x0A becomes 0a rather than a.
                sBuilder.AppendFormat("{0:x2}", t);
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();
        }
    }
}
