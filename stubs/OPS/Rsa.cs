// Stand-in for the OPS obfuscator's RSA runtime (no vendor library here). It decodes nothing:
// Decrypt hands back the cipher text it was given (the bytes of its Base64 text), so every hidden
// string stays hidden and distinct, and the code around it still runs.
using System;
using System.Text;

namespace OPS.Rsa
{
    public enum ERsaStrength { RSA_512, RSA_1024, RSA_2048, RSA_ES_1024 }

    public static class Process
    {
        public static byte[] Decrypt(string xmlKey, ERsaStrength strength, byte[] data)
        {
            return Encoding.UTF8.GetBytes(Convert.ToBase64String(data));
        }
    }
}
