/*
 * Encrypts and decrypts byte arrays with two separate keys, one for AES and one for the HMAC.
 * Encrypt builds one buffer of IV, CBC ciphertext and tag. Decrypt checks the tag over IV and
 * ciphertext before it decrypts. Both calls must use the same key pair.
 */
using System;
using System.Security.Cryptography;

namespace Polar.NameExplorer.Internal
{
    /// <summary>
    /// Encrypt-then-MAC: AES-256-CBC with a random IV, then HMAC-SHA256 over IV and ciphertext.
    /// The output is IV, ciphertext, tag.
    /// </summary>
    internal static class AuthenticatedEncryption
    {
        private const int IvSize = 16;
        private const int TagSize = 32;

        public static byte[] Encrypt(byte[] message, byte[] cryptKey, byte[] authKey)
        {
            byte[] cipherText;
            byte[] iv;
            using (var aes = Aes.Create())
            {
                aes.Key = cryptKey;
                aes.GenerateIV();
                iv = aes.IV;
                cipherText = aes.EncryptCbc(message, iv, PaddingMode.PKCS7);
            }

            // Example: a 20-byte message pads to 32 bytes of ciphertext, so the buffer is 16 + 32
            // + 32 = 80 bytes.
            var encrypted = new byte[IvSize + cipherText.Length + TagSize];
            Buffer.BlockCopy(iv, 0, encrypted, 0, IvSize);
            Buffer.BlockCopy(cipherText, 0, encrypted, IvSize, cipherText.Length);

            // The tag covers the IV as well, so changing the IV also fails authentication.
            var tag = HMACSHA256.HashData(authKey, encrypted.AsSpan(0, IvSize + cipherText.Length));
            Buffer.BlockCopy(tag, 0, encrypted, IvSize + cipherText.Length, TagSize);

            return encrypted;
        }

        /// <summary>
        /// The tag is checked before anything is decrypted. Throws CryptographicException on a
        /// wrong key or altered bytes.
        /// </summary>
        public static byte[] Decrypt(byte[] encrypted, byte[] cryptKey, byte[] authKey)
        {
            // This check only makes sure there is room for an IV and a tag; whatever lies between
            // them is checked by the tag.
            if (encrypted == null || encrypted.Length < IvSize + TagSize)
            {
                throw new CryptographicException("Encrypted data is too short.");
            }

            var signedLength = encrypted.Length - TagSize;
            var tag = HMACSHA256.HashData(authKey, encrypted.AsSpan(0, signedLength));
            // FixedTimeEquals takes the same time wherever the bytes differ, so the timing does
            // not show how much of the tag matched.
            if (!CryptographicOperations.FixedTimeEquals(tag, encrypted.AsSpan(signedLength, TagSize)))
            {
                throw new CryptographicException("Encrypted data failed authentication.");
            }

            using (var aes = Aes.Create())
            {
                aes.Key = cryptKey;
                // The ciphertext is the bytes between the IV and the tag. Bad padding behind a
                // valid tag still ends in a CryptographicException from DecryptCbc.
                return aes.DecryptCbc(encrypted.AsSpan(IvSize, signedLength - IvSize), encrypted.AsSpan(0, IvSize), PaddingMode.PKCS7);
            }
        }
    }
}
