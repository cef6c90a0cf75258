/*
 * Four static read-only properties each return the result of passing a fixed base64-looking string
 * and true to CipherStrings.Decrypt.
 */
using UnityEngine;

/// <summary>
/// The class has no fields, so it keeps no state and needs no call order.
/// </summary>
public static class AdPlacements
{
    /// <summary>
    /// Nothing is cached: each read of this property, or of the three below, calls Decrypt again.
    /// </summary>
    public static string REWARDED_VIDEO
    {
        get
        {
            return CipherStrings.Decrypt("IKmQb8smsxj/F8tblyTQ0GyBZfp38rby0zjOB0O8aV2U+hml4VfO0f6UkmfqMrJdLRbwENYYaPT+gRN1vqNDvF1cUBvtX0scp8ZuGYw3ZnECllsFh6kY04Tb+JWp6jkoC7vgZpAn2DRCpragjSUDadtGZLN/D25kVItQjaHQaM0=", true);
        }
    }

    public static string INTERSTITIAL
    {
        get
        {
            return CipherStrings.Decrypt("ax4WBBjUGcu7rUFLg7T5mhOOO3O42T5kkpGTKiCYn04vt5cqO2jhMPBOZgICsBgBu6lNZC8ChKVFFnlc3zY+WUD9w+qY151kHH2x7T127q2taDK0vvx9gCR2VJ/D3Uh2V9HZeYv/MnYwA/Ja85xwu97q2GA+bCzPw2Vzl4yA3YU=", true);
        }
    }

    public static string BANNER
    {
        get
        {
            return CipherStrings.Decrypt("IcaEJMinqwjrBeynmc844YDjYjmPoAQ4b0nXfcjPzLnGQzkvSbtsPHZ3rMc63NSnHGYE8TRNEvtduZJh489ALTDN0jeHwJyrJbH6S4+NSoQkvuZN9ecFw25xRiGcvnoUtVobRRQln40z+6lP6vSNP3AZcv+dHgKctT9OPxFroLM=", true);
        }
    }

    /// <summary>
    /// Same pattern as the properties above, with its own input string.
    /// </summary>
    public static string OFFERWALL
    {
        get
        {
            return CipherStrings.Decrypt("NORczZ4EtXLoRIl8I0jBAy0vXQLOvH8QY96w6q1cPRxWDMDxy/9EuPU/Nw4oXYbgfGk1NiU//U04hs4JFTXirCRc3T3y2msJKjRIlMxl4526TTGSW5cEtDnFeN4xoNBo9tLoa960lmV5RMKUEs7yi3OiwDSN7RCP0zIdrAfC5Bk=", true);
        }
    }

}
