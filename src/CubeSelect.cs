/*
 * Lets a tap highlight one object in red, restoring the previous selection's colour first.
 * OnEnable subscribes the tap handler, OnDisable and OnDestroy remove it, and Start clears the
 * stored selection.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;

public class CubeSelect : MonoBehaviour 
{
    GameObject selection = null;

	public void EnableTapSelection()
	{
		// Subscribe to events
		EasyTouch.On_SimpleTap += EasyTouch_On_SimpleTap;		
	}
	
	void OnDestroy()
	{		
		// Unsubscribe 
		EasyTouch.On_SimpleTap -= EasyTouch_On_SimpleTap;
	}

	void OnDisable()
	{
		OnDestroy();
	}

	public void ClearSelection()
	{
		selection =null;
	}

	void EasyTouch_On_SimpleTap(TouchSnapshot gesture)
	{					
		// Only an object whose name equals the decrypted string becomes selected, and other taps
		// are ignored.
		if (gesture.pickedObject != null && gesture.pickedObject.name == CipherStrings.Decrypt("oJheKR1Ilhsfm6+kZeNRGriPMscsruGcu+PWJD3Y8XTZxOlWs7Sn9qsVg8yiDXVT6celpx+u063knk4goi9wIjW4QsQQ8uP7wrXahjDh4i9lXPe9FAZudOTsXR7gxkyXQqu2GdbawyF+SNxUKWpBqOETQYGGj/B4GojMfDpzjPY=", true))
		{
			ResetActivation();
			selection = gesture.pickedObject;
            selection.GetComponent<Renderer>().material.color = Color.red;
        }
	}	
    void ResetActivation()
    {
        if (selection != null)
        {
            // Restores a fixed blue tint, given as 0-255 components divided by 255.
            selection.GetComponent<Renderer>().material.color = new Color (60/255F, 143/255F, 201/255F, 255/255F);
        }
    }
    #region monobehaviour callbacks

    void OnEnable()
    {
        EnableTapSelection();
    }

    void Start()
    {
        ClearSelection();
    }
    #endregion
}
