/*
 * Checks small standalone helpers: a rotating component, the frame-rate display of the game scene,
 * the session countdown, the Remap float extension and the two string decryptors.
 */
using System;
using System.Text;
using UnityEngine;
using Xunit;

public class CoreTests : EngineTest
{
    [Fact]
    public void KunaiRotationTurnsByItsRatesTimesTimeRun()
    {
        var kunai = new GameObject("kunai").AddComponent<KunaiRotation>();
        kunai.RotationSpeedY = 90f;
        // 90° per second over one second of frames gives about 90°.
        Host.Run(1f);
        Assert.InRange(kunai.transform.eulerAngles.y, 89f, 91f);
    }

    [Fact]
    public void FpsSmoothsTheFrameTimeAndDrawsItsHiddenFormatAsCipherText()
    {
        Program.Start("game");
        Program.Execute("run 2");
        Fps fps = UnityEngine.Object.FindObjectOfType<Fps>();
        // The private smoothed frame time is read by reflection; after two seconds it is within 1%
        // of the fixed frame time.
        float smoothed = (float)typeof(Fps).GetField("deltaTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(fps);
        Assert.InRange(smoothed, Host.FrameTime * 0.99f, Host.FrameTime * 1.01f);
        Assert.Equal(300, Application.targetFrameRate);
        var label = Assert.Single(GUI.labels);
        // Fps draws exactly one label, and its text begins with this fixed cipher text.
        Assert.StartsWith("Zuz+VPTayl1m5A8h", label.text);
    }

    [Fact]
    public void SessionTimerCountsDownAndStopsAtZero()
    {
        long before = (long)(DateTime.UtcNow - DateTime.UnixEpoch).TotalMilliseconds;
        Assert.InRange(SessionTimer.UnixTimeMilliseconds(), before, before + 1000);
        SessionTimer.Start(TimeSpan.FromSeconds(60));
        Assert.InRange(SessionTimer.TimeLeft.TotalSeconds, 59, 60);
        // Moving the start 70 s back, past the 60 s length, clamps TimeLeft at zero instead of
        // going negative.
        SessionTimer.StartTime = DateTime.UtcNow.AddSeconds(-70);
        Assert.Equal(TimeSpan.Zero, SessionTimer.TimeLeft);
    }

    [Fact]
    public void RemapMapsAValueFromOneRangeOntoAnotherEvenAReversedOne()
    {
        // 3 is halfway from 2 to 4, and halfway from 1 to -3 is -1.
        Assert.Equal(-1f, 3f.Remap(2f, 4f, 1f, -3f));
    }

    [Fact]
    public void DecryptRejectsNonBase64BeforeCachingAndKeepsOtherTextHidden()
    {
        // Text that is not Base64 throws before anything is cached.
        Assert.Throws<FormatException>(() => CipherStrings.Decrypt("not base64!", true));
        Assert.Throws<FormatException>(() => SecureStrings.Decrypt("not base64!", true));
        string cipher = Convert.ToBase64String(Encoding.UTF8.GetBytes("hidden-1"));
        string first = CipherStrings.Decrypt(cipher, true);
        // Base64 that does not decrypt comes back unchanged, and a later call with the flag false
        // returns that same string instance.
        Assert.Equal(cipher, first);
        Assert.Same(first, CipherStrings.Decrypt(cipher, false));
        Assert.Equal(cipher, SecureStrings.Decrypt(cipher, true));
        Assert.NotEqual(first, CipherStrings.Decrypt(Convert.ToBase64String(Encoding.UTF8.GetBytes("hidden-2")), true));
    }
}
