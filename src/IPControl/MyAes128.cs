using System.Security.Cryptography;

namespace IPControl
{
    /// <summary>
    /// AES-128 in place over a buffer whose length is a multiple of 16. The frame carries no IV,
    /// so each block is ciphered on its own (ECB).
    /// </summary>
    class MyAes128
    {
        public void aes_encrypt(ref byte[] data, byte[] key)
        {
            using (Aes aes = Create(key))
            using (ICryptoTransform t = aes.CreateEncryptor())
                t.TransformBlock(data, 0, data.Length, data, 0);
        }

        public void aes_decrypt(ref byte[] data, byte[] key)
        {
            using (Aes aes = Create(key))
            using (ICryptoTransform t = aes.CreateDecryptor())
                t.TransformBlock(data, 0, data.Length, data, 0);
        }

        static Aes Create(byte[] key)
        {
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.None;
            aes.Key = key;
            return aes;
        }
    }
}
