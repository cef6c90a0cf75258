/*
 * Turns Base64 strings into text by RSA-decrypting them with an embedded key and reading the bytes
 * as UTF-8. Results are kept in a static dictionary keyed by the input string.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using OPS.Rsa;
using Obfuscator.Attribute;

public class CipherStrings
{
    public static string Label = "";
    private static Dictionary<string, string> cache;

    static CipherStrings()
    {
        cache = new Dictionary<string, string>();
    }

    private static string RsaDecrypt(string keyXml, byte[] data)
    {
        byte[] decryptedData = OPS.Rsa.Process.Decrypt(keyXml, ERsaStrength.RSA_1024, data);
        return Encoding.UTF8.GetString(decryptedData);

    }


    [DoNotObfuscateMethodBody]
    public static string Decrypt(string cipherText, bool useCache = true)
    {
        string publicKey = "<RSAKeyValue>\r\n<Modulus>oNiBcOp/i/DtaVq0jllzjL9FCFjmlfRhdPkbVcMADIvav0yTYuV8ObjswCch/qySwAkZ1WHNBd8+0TlTUxA07/882FPrC5qjMe35rwbW16pT3IgZQLV1XHQCZCj5JJ9+qNgNAXjdlGCEfbjGbtittJgoq8/T6/e6BY0k5UXHBTk=</Modulus>\r\n<Exponent>EQ==</Exponent>\r\n</RSAKeyValue>";
        string text = null;
        // The cache is checked even when useCache is false; that flag only decides whether a new
        // result is stored, so Add never meets a duplicate key.
        if (!cache.TryGetValue(cipherText, out text))
        {
            // Input that is not valid Base64 throws a FormatException here.
            byte[] cipherText_decryted = Convert.FromBase64String(cipherText);
            string plainText = RsaDecrypt(publicKey, cipherText_decryted);
            if (useCache)
            {
                cache.Add(cipherText, plainText);
            }
            text = plainText;
        }
        return text;
    }

}
