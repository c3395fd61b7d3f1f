// 替代品（stand-in）：第三方 PDSACryptographyCS.PDSASymmetric 的替代实现，只含 Utils.cs 调用的成员。
// DES-CBC，PKCS7 填充，UTF-8 文本，密文为 Base64；加解密交给 BouncyCastle.Cryptography
// （.NET 自带的 DES 拒绝 Utils.DESEncrypt_SyncClient 设定的全零密钥）。
using System;
using System.Text;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;

namespace PDSACryptographyCS
{
    /// <summary>
    /// 对称加密
    /// </summary>
    public class PDSASymmetric
    {
        /// <summary>
        /// 加密类型
        /// </summary>
        public enum PDSAEncryptionType
        {
            DES
        }

        public byte[] key;
        public byte[] IV;

        public PDSASymmetric(PDSAEncryptionType type)
        {
        }

        /// <summary>
        /// 加密，返回 Base64
        /// </summary>
        public string Encrypt(string str)
        {
            return Convert.ToBase64String(Process(true, Encoding.UTF8.GetBytes(str)));
        }

        /// <summary>
        /// 解密 Base64 密文
        /// </summary>
        public string Decrypt(string str)
        {
            return Encoding.UTF8.GetString(Process(false, Convert.FromBase64String(str)));
        }

        private byte[] Process(bool forEncryption, byte[] data)
        {
            IBufferedCipher cipher = new PaddedBufferedBlockCipher(new CbcBlockCipher(new DesEngine()), new Pkcs7Padding());
            cipher.Init(forEncryption, new ParametersWithIV(new KeyParameter(key), IV));
            return cipher.DoFinal(data);
        }
    }
}
