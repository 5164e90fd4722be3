/*
 * ベータリリースのライセンス。SerialNo.ini はこのインストールのシリアル番号、License.ini は購入後に
 * 送られるライセンス（シリアル番号に対する署名、Base64）で、tegami.exe と同じフォルダに置く。
 * 署名は発行元の秘密鍵で作られ、ここには公開鍵しかないので、このプロジェクトの中ではライセンスを作れない。
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace tegami
{
    static class License
    {
        private const string SERIAL_FILE  = "./SerialNo.ini";
        private const string LICENSE_FILE = "./License.ini";

        // 発行元の公開鍵 (RSA 2048, e = 65537)
        private const string PUBLIC_KEY_MODULUS =
            "tLhIPUSzm4KLwI5LJUNk9cgWhP6d/Y6Ic/2cndgi18MX7DXwig4ZX83SVh8mSePhzWksrHJgwaj8kcfBI0SVKpmWoDWGKmFA/yH0lxZuC0pd+Z9HWJee4sEz0TSHa7U8oSPlBD3AoOL7S4+NiwGt03qyD5ITUMUfvHkCmHmGLStVf5yc0WD1HHO9nIWzOFk3OTUCWbeQ66C8BIahrrgg3av5QkQA8Orb7vLHtnGxSchd7Y404Kv82ZYrpX84cFuvucHHj/RqOdMuU3wAZZiOyNe4b5c/ppRJ3NkOLRUjXw0smUHbJ6C/hqOvS+bOozR7MBWdd16Qi/uh4mcFh94eSQ==";

        /// <summary>
        /// SerialNo.ini が無ければ、このインストールのシリアル番号を作って書く（最初の起動だけ）。
        /// </summary>
        public static void SerialNo()
        {
            if (File.Exists(SERIAL_FILE)) return;

            byte[] rnd = new byte[8];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(rnd);
            }
            string hex = BitConverter.ToString(rnd).Replace("-", "");
            string serial = hex.Substring(0, 4) + "-" + hex.Substring(4, 4) + "-" + hex.Substring(8, 4) + "-" + hex.Substring(12, 4);

            File.WriteAllText(SERIAL_FILE, serial + "\r\n", Encoding.ASCII);
        }

        /// <summary>
        /// License.ini が SerialNo.ini のシリアル番号に対して発行された署名のときだけ true。
        /// </summary>
        public static bool Check()
        {
            try
            {
                string serial = File.ReadAllText(SERIAL_FILE).Trim();
                byte[] sign = Convert.FromBase64String(File.ReadAllText(LICENSE_FILE).Trim());

                using (var rsa = new RSACryptoServiceProvider())
                {
                    rsa.ImportParameters(new RSAParameters
                    {
                        Modulus  = Convert.FromBase64String(PUBLIC_KEY_MODULUS),
                        Exponent = new byte[] { 1, 0, 1 }
                    });
                    return rsa.VerifyData(Encoding.ASCII.GetBytes(serial), new SHA256CryptoServiceProvider(), sign);
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
