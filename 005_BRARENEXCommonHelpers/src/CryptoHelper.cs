using System;
using System.Security.Cryptography;
using System.Text;

namespace BRARENEX.Common.Helpers
{
    public class CryptoHelper
    {
        //Perform One-way Hashing Using a Secret Key
        public static string Encrypt(string plainText, string salt)
        {
            // Text is taken as UTF-16 bytes, so the same text hashed under another encoding gives
            // a different result.
            var plainTextBytes = Encoding.Unicode.GetBytes(plainText);

            string hashValue;
            using (var hmac = new HMACSHA512())
            {
                //Initialize the keyed hash object using the secret key as the key
                hmac.Key = Convert.FromBase64String(salt);

                //Computes the signature with the specified hash algorithm for byte array
                byte[] hashValues = hmac.ComputeHash(plainTextBytes);

                // The 64-byte HMAC-SHA512 result becomes an 88-character Base64 string.
                hashValue = Convert.ToBase64String(hashValues);
            }

            return hashValue;
        }

        //Perform One-way Hashing Using a Secret Key
        public static string Decrypt(string cipherText, string salt)
        {
            // Same steps as Encrypt, so equal input and salt give the same string.
            var cipherBytes = Encoding.Unicode.GetBytes(cipherText);

            string hash;
            using (var hmac = new HMACSHA512())
            {
                //Initialize the keyed hash object using the secret key as the key
                hmac.Key = Convert.FromBase64String(salt);

                //Computes the signature with the specified hash algorithm for byte array
                byte[] hashValues = hmac.ComputeHash(cipherBytes);

                hash = Convert.ToBase64String(hashValues);
            }

            return hash;
        }
    }
}
