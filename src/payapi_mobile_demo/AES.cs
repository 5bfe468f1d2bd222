/*
 * Converts text to and from Base64 AES ciphertext with a caller-supplied key, and generates
 * 16-character keys for it. Encrypt and Decrypt share the same settings: the key string's UTF-8
 * bytes used as the key, ECB mode and PKCS7 padding. Text from Encrypt therefore decrypts only
 * with the identical key string.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace payapi_mobile_demo
{
    class AES
    {
        public AES()
        {

        }

        public static string Encrypt(string toEncrypt, string key)
        {
            byte[] keyArray = Encoding.UTF8.GetBytes(key);
                                                         // 转比特
            byte[] toEncryptArray = Encoding.UTF8.GetBytes(toEncrypt); //toEncrypt->待加密字符串

            RijndaelManaged rDel = new RijndaelManaged();
            // The key bytes must number 16, 24 or 32, or this assignment throws. A 16-character
            // key from GenerateAESKey gives 16 bytes.
            rDel.Key = keyArray;  // 加密key数组
            rDel.Mode = CipherMode.ECB;
            // PKCS7 always adds padding, so 5 input bytes give one 16-byte block and 16 input
            // bytes give two.
            rDel.Padding = PaddingMode.PKCS7;

            ICryptoTransform cTransform = rDel.CreateEncryptor();
            // 加密后转Base64
            byte[] resultArray = cTransform.TransformFinalBlock(
            toEncryptArray, 0, toEncryptArray.Length);

            return Convert.ToBase64String(resultArray, 0,
            resultArray.Length);
        }

        public static string Decrypt(string toDecrypt, string key)
        {

            byte[] keyArray = Encoding.UTF8.GetBytes(key);
                                                         // toDecrypt->待解密字符串 base64转字节
            byte[] toEncryptArray = Convert.FromBase64String(toDecrypt);

            // 实例化RijndaelManaged类对象
            RijndaelManaged rDel = new RijndaelManaged();
            // Key
            rDel.Key = keyArray;
            rDel.Mode = CipherMode.ECB;
            rDel.Padding = PaddingMode.PKCS7;
            // 创建解密器对象
            ICryptoTransform cTransform = rDel.CreateDecryptor();
            // A wrong key usually surfaces here as a padding error thrown by TransformFinalBlock.
            byte[] resultArray = cTransform.TransformFinalBlock(
            toEncryptArray, 0, toEncryptArray.Length);

            // 结果返回UTF-8
            return Encoding.UTF8.GetString(resultArray);
        }

        public static String GenerateAESKey()
        {
            String KEY_CHAR = string.Empty;
            RandomNumberGenerator random = new RNGCryptoServiceProvider();
            byte[] buffer = new byte[4];
            for (int i = 0; i < 16; i++)
            {
                char output;
                random.GetBytes(buffer);
                // Masking with int.MaxValue clears the sign bit, so the remainders below are never
                // negative.
                int intVal = BitConverter.ToInt32(buffer, 0) & int.MaxValue;
                // Even values give a digit from intVal % 10, and odd values give a letter from
                // intVal % 26. For example, 37 is odd and 37 % 26 = 11, which gives 'L'.
                if ((intVal % 2) == 0)
                {
                    output = (char)('0' + (ushort)(intVal % 10));
                }
                else
                {
                    output = (char)('A' + (ushort)(intVal % 26));
                }
                KEY_CHAR += output.ToString();
            }
            return KEY_CHAR;
        }
    }
}
