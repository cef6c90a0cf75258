/*
 * Turns Base64 ciphertext into text by RSA-decrypting it with a fixed XML key and reading the
 * bytes as UTF-8. Results are kept in a static cache keyed by the Base64 input.
 */
using System;
using System.Collections.Generic;
using System.Text;
using OPS.Rsa;

public class SecureStrings {
   private static string DecryptWithRsa(string xmlKey, byte[] data) {
      byte[] decrypted = Process.Decrypt(xmlKey, ERsaStrength.RSA_ES_1024, data);
      return Encoding.UTF8.GetString(decrypted);
   }

   public static string DefaultValue = "";
   private static Dictionary<string, string> decryptCache = new Dictionary<string, string>();

   [Obfuscator.Attribute.DoNotObfuscateMethodBody]
   public static string Decrypt(string b64Key, bool cache) {
      string xmlKey =
         "<RSAKeyValue>\r\n<Modulus>oNiBcOp/i/DtaVq8jllzjL3FCFjmlfRhdPkbVcMADIvav8yTYuV2ObjswCch/qySwAkZ7WHNBd1+8TlTUxA47/341FPrC8qjMe48rwbW08pT1IgZQLV3XHQCZCj6JJ5+qNgNAXjdlGCEfbjGbtittJgoq5/T6/e2BY8k5UXHBTk=</Modulus>\r\n<Exponent>EQ==</Exponent>\r\n</RSAKeyValue>";
      string result = null;
      // The cache is checked even when cache is false, since that flag only decides whether a new
      // result is stored. Add cannot collide because the lookup has just missed.
      if (!decryptCache.TryGetValue(b64Key, out result)) {
         byte[] data = Convert.FromBase64String(b64Key);
         string decrypted = DecryptWithRsa(xmlKey, data);
         if (cache) {
            decryptCache.Add(b64Key, decrypted);
         }

         result = decrypted;
      }

      return result;
   }
}
