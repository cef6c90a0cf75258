/*
 * Unity component that responds to touch gestures by giving its renderer a random color, writing
 * gesture data into a child TextMesh, or restoring its starting local scale. Start calls
 * CacheComponents, which stores the TextMesh and initial scale that the text and scale methods
 * rely on. Several public methods do the same work under different names.
 */
using System;
using UnityEngine;

public class SimpleActionExample : MonoBehaviour

{
    /// <summary>
    /// Found by GetComponentInChildren in CacheComponents; if no child has a TextMesh this stays
    /// null and every text-writing method throws.
    /// </summary>
    private TextMesh textMesh;
    /// <summary>
    /// Captured once in CacheComponents, so ResetScale and RestoreScale return to the scale held
    /// when caching ran, not to later changes.
    /// </summary>
    private Vector3 initialScale;

    public void ResetScale()
    {
        transform.localScale = initialScale;
    }

    public void ChangeColor(TouchSnapshot gesture)
    {
        ApplyRandomColor();
    }

    public void RandomizeColorOnGesture(TouchSnapshot gesture)
    {
        ApplyRandomColor();
    }

    public void DisplayGestureValue(TouchSnapshot gesture)
    {
        float angle = gesture.SwipeAngle();
        // Text is the swipe angle formatted with a decrypted format string, then a decrypted
        // separator, then the swipe value's own ToString.
        textMesh.text = angle.ToString(CipherStrings.Decrypt("LGpabZl3KdPlJBiIztGigUp/wf37bV0NoNMIUczimgmPmrh5ACsK+5jVwxsdhD2+hgrAZ99MAiebioxVaN08S7QtF+PvhwJD1IUlmPvRNn0vmQKvF0og6Tzo/wNl88t4JiEaCw6wJDKPUhY4nPwv+et/YwTOnqE3eSA/RmtyBjw=", true)) + CipherStrings.Decrypt("FCvf0t0EQCtjgEcKOo1Z8DfiHR0ssb7MxsVWQ+Uz/S9i3M0EYXgfSe1k5oarwbGSFHEWQ5P4HmDam/1aOLEJ9yY50rHPi7Yrue9i/aiOkycGsTFWMj6TaHU3fhZMw7qWfCG3dopZtfgD4BTy4FeMLTbWy1fDMe9bveuXuHNF2qk=", true) + gesture.swipe.ToString();
    }

    public void ChangeText(string text)
    {
        textMesh.text = text;
    }

    //*****Helper Methods*****//

    //Method to initialize our Text and Cube Scale
    public void CacheComponents()
    {
        //Get Text Handle
        textMesh = GetComponentInChildren<TextMesh>();

        //Store Cube Scale
        initialScale = transform.localScale;
    }

    /// <summary>
    /// Reading material gives this renderer its own material instance, so only this object changes
    /// color; each channel is drawn from 0 to 1 and alpha stays 1.
    /// </summary>
    private void ApplyRandomColor()
    {
        //Set Cube Color to Random Color
        gameObject.GetComponent<Renderer>().material.color = new Color(UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f));
    }

    //Method to Update the Time Pressed Count on our Text
    public void TimePressed(TouchSnapshot gesture)
    {
        // Shows a decrypted label followed by the gesture's elapsed time, formatted with another
        // decrypted format string.
        textMesh.text = CipherStrings.Decrypt("Nv8C7MZy3e4SyU3NceA2FyNoinf1U22avdr+gHqvDRJdMQpa173dbJtKu5f2Wsc3wFPMSXCrmu+qkRgXm4MT3776D6T//KfY+iHSOLLBWBOXaq4WSkSyxZ5nLlyV11DsBQsmUwWeIU6u8HfrK7RI0zac7eSVv6/knJldK7Wp3Ik=", true) + gesture.elapsedTime.ToString(CipherStrings.Decrypt("N/9W0ELMM4htCUbzrJHyq6pb/cW5vwv+uLXy7ut/EXEhAqlyZ+4l+AVQN2pyLktd9ezWnU5K+NPVFhe4YYdfdCio5LZVwVbowX/I6ZjwjuWbWxhhNQAgfvn6TsuZ7Ns0xTrxmtZnza7/R5RKoG3JDWtoiLpPAIlMi+WMUe2SVIQ=", true));
    }

    public void ShowGestureStatus(TouchSnapshot gesture)
    {
        textMesh.text = CipherStrings.Decrypt("Nv3C7MZy2e0SyU7NceA5FyNoinf2U00avdr+gHqvDRJdMQpa335dbJtKu2f4Wsc4wFPMSXCrmu+qkRgXm2MT2121D4T//KfY+iHSOLLBWBOXaq0WSkSyxZ8nLlyV28DsBQsmUwWeIU4u4HfrK5RI2zac2eSVv8/knJldK6Wp8Ik=", true) + gesture.elapsedTime.ToString(CipherStrings.Decrypt("N/3W4ELMM5htCUbzrJHyq0pb/cW8vwv+uLXy0ut/EXEhAqlyZ+8l+AVQN2pyLktd1ezWnU8K+NPVFhe7YYdfdCio0LZVwVbowX/I7ZjwjuWbWxhhNQAgfvn1TsuZ1Ns1xTrxmtZnza1/R1RKoG2JDWtoiLpPAIlMi+WMUe0SVIQ=", true));
    }

    public void DisplayGestureDelta(TouchSnapshot gesture)
    {
        float angle = gesture.SwipeAngle();
        textMesh.text = angle.ToString(CipherStrings.Decrypt("LGpabZl8KdPlJBiIztGigUp/wf25bV7NoNMIUczimgmPmrh7ACsK+5jVwxsdhD1+hgrAZ43MAiebioxVaN01S1QtF+PvhwJD2IUlmPvRNn6vmQKvF3og3Tzo/wNl60t0JiEaCw8wJDKPUhY1nPwv+et/YwTOnqE8eSA/RmtyBjw=", true)) + CipherStrings.Decrypt("FCvf2t8EQCtjgEcKOo0Z0DfiHR2ssb5MxsVWQ+Uz/S5i0M1EYXgfSe6k4oarwbGSFHEWQ5P6HmDam/1aOLEJ2yY85rHPi5Yrue2i/aiOkycGsTFWMj7TaHU1fhZMw1qWfCG7dopZtfgD7BTy7FeMLTbWy7fDMe0bveuXuHNF1qk=", true) + gesture.swipe.ToString();
    }

    public void SetCaption(string text)
    {
        textMesh.text = text;
    }

    public void RestoreScale()
    {
        transform.localScale = initialScale;
    }

    /// <summary>
    /// Caching here means gesture handlers called before Start see a null textMesh and a zero
    /// initialScale.
    /// </summary>
    void Start()
    {
        CacheComponents();
    }
}
