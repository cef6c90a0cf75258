/// <summary>
/// Holds a title, body and status code behind read-only getters that overlap. GetBody, GetMessage
/// and GetBodyText all return body, GetTitle and GetTitleText return title, and GetStatus and
/// GetStatusCode return statusCode.
/// </summary>
public class TaggedMessage {
   private string body;
   private int statusCode;
   private string title;

   public string GetBody() {
      return this.body;
   }

   public string GetTitle() {
      return this.title;
   }

   public override string ToString() {
      // Joins title, a decrypted separator, body, another decrypted string and the status code; a
      // null title or body adds nothing.
      return
         this.title +
         CipherStrings.Decrypt(
            "bH0ih2BhvVJQrfp25rBQ+OH6yKTKnEJ4wHRPv1DtayoGoIatJMa6sThq1NWEOklbe1WfaCE1T/0lYfqN0H1GRMDO+5C3ISzPM1lEpJoLZ2lLw3byrBWVsetQThmzS+8Qa+QZtLACWEeTrhodKCpRouz2nxZSdlAxyGVP2hr1Fng=",
            true) +
         this.body +
         CipherStrings.Decrypt(
            "l/a46k5SP5obiGIdcHSSn0fkvOTiCk2B0wcPETtO4x3INzaZ7ltkkRLJCz6gST7O6RlnD/bfcO2cLjiGf+4HdMby4wQBXkEagm5Y2FlAzWbeu8RH61WC5rxItSq7YZtPbqYnDBpKDJXTsdD4Lj1dwcbm2zpyoxNdw2ljOqLvdg0=",
            true) +
         this.statusCode;
   }

   public int GetStatus() {
      return this.statusCode;
   }

   public string GetMessage() {
      return this.body;
   }

   public int GetStatusCode() {
      return this.statusCode;
   }

   public string GetTitleText() {
      return this.title;
   }

   public string GetBodyText() {
      return this.body;
   }
}
