using UnityEngine;
using HedgehogTeam.EasyTouch;
using UnityEngine.UI;

/// <summary>
/// Shows on screen which object a touch picked and where the touch is, and clears both labels when the
/// touch ends.
/// </summary>
public class MultiLayerTouch : MonoBehaviour {
	
	public Text PrimaryLabel;
	public Text SecondaryLabel;

	#region Event management : for enable and disable feature
	/// <summary>
	/// Handlers are added on each enable and removed on disable and destroy, so a disable/enable
	/// cycle keeps one subscription.
	/// </summary>
	void OnEnable(){
		SubscribeTouchEvents();
	}
	
	public void SubscribeTouchEvents(){
		EasyTouch.On_TouchDown += On_TouchDown;
		EasyTouch.On_TouchUp += On_TouchUp;
	}

	/// <summary>
	/// Unsubscribing matters because EasyTouch events are static and would keep calling into a
	/// destroyed component.
	/// </summary>
	void OnDestroy(){
		EasyTouch.On_TouchDown -= On_TouchDown;
		EasyTouch.On_TouchUp -= On_TouchUp;
	}

	void OnDisable(){
		OnDestroy();
	}
	#endregion

	void On_TouchDown(TouchSnapshot gesture)
    {
        // pickedObject comes from EasyTouch's own pick, while the secondary pick below can use a
        // different layer mask.
        if (gesture.pickedObject != null)
        {
            // Re-picking on every event picks a different label, with the same object name and position appended.
            if (!EasyTouch.IsRepickOnEachEvent())
                PrimaryLabel.text = CipherStrings.Decrypt("PZDqW5sredvv3l9u3Cpr7BhH8MUN/mEsxGx+urxkz9cA23C7YEDPPoir2LPnBidd2tGvR5Tf0SPEJkU1bVjOuv8KxMZSTzv45oHa4lku5gQTd5HnXNjp9Wpn/9qa07CYaatdMaS8eWH/tgF7busZRZAGR7FhzZVJANWLEhfy4rE=", true) + gesture.pickedObject.name + CipherStrings.Decrypt("bD/PfQKVS1DaS0lv8n4nSodQZSHUFL+O6mpvtz6opbmr13V9yhRTD2hMPP1b3EyGNtB+ueBzg/ez0aOfZYyDZz/GiIR7RsSIoJvvEULpyP7nA2BzZyXIUdSAiBHrYaUDth7gkRGXNAN31Ba2PsewJBqVbpyN3LYpwiNCeH21/yQ=", true) + gesture.screenPosition;
            else
                PrimaryLabel.text = CipherStrings.Decrypt("HA8Wh/BhthX2GdyRZcI8eCtJOzBKKc5NKXMaXbKhA5obTLxxLQpB/bjZZzBb/04YpEusaiE4hxgNp9TYJ9JeRvXj2/Ghk+6ZYWGnMI4SXpQkaKstgqq1515K7xqRLVf8/3Tj1HTpp8jNUpsIEMtKZ54pexlhqdylBvTMahUuPIY=", true) + gesture.pickedObject.name + CipherStrings.Decrypt("NogqZghri1DgvGvmwwWSZ8Jh62oxdi4KLfR7CN0anbCc81a3S5BWnDnZiwLr7lr1toDtiCOzhgu5nr1HDGsp3G2kX2d6CWx/xHxG3BTDtwY24IcRneC054bTzgnU/Wy8StsZw88lb78FjM36vvjsEQY6n09JlzK024CUZ7JXup4=", true) + gesture.screenPosition;
        }
        else if (!EasyTouch.IsRepickOnEachEvent())
            PrimaryLabel.text = CipherStrings.Decrypt("YrShQYNx6NKPyqalQVOyTtYhRKprOfgYHiDoiT2vE5YFOyZUFKAQkbln4qMaq738pLIjFWgATR3MrokUK+MdRiOjX6qCFIVi7iSePNPQGAJ24jTLR8+CbxzDuwHgzu5FJXmB8PNie+qCDLPZYK9s3t/nuJQgyCq053PaJjWtlfQ=", true);
        else
            PrimaryLabel.text = CipherStrings.Decrypt("Ae2yjeeH4iHm/Eb3WNiUxnGOqzCsAHQJp/Kfzj8BmBlpfZFEphidS0QddCBz6rGnu0RrUIhlUPHPa0ajEG+EZnwiCzq8c0rTCnG028CV2OO1i6q0th9XPWobgvBCd1l7ehFApRlNd0n22tMuXSL77d16EOeKBr5MsP5SFeyvgO4=", true);

        //pick management (to pick another layer than the default
        SecondaryLabel.text = string.Empty;
        // No second pick is made while EasyTouch re-picks on every event, so SecondaryLabel stays empty.
        if(!EasyTouch.IsRepickOnEachEvent())
        {
            // GetCurrentObject(false) runs a fresh pick at the touch position.
            GameObject _pick = gesture.GetCurrentObject(false);
            if (_pick != null)
                SecondaryLabel.text = CipherStrings.Decrypt("Y4/GOlWGh7GESi4JHIAFbNg6fXMmrGaDfRDInZqFvM2PJgezc3qwki1YkejWvSQlRThY/K6aSwmy00cGjfDsKOEL3SYNt/sWwDXQfm00gMcbUuCRgaZ74ZIfYSS03HhMsjoNrXatpmuMcKpYATr7Ttka6QsTCsVzW3JXfME2AlU=", true) + _pick.name;
            else
                SecondaryLabel.text = CipherStrings.Decrypt("IqgJz/jw+M3MDmI0bBMVwj4A06RNGvwc/nElNwxbGPKet3VEQqy+VNr8czmVmIrSiP3MdvP1JjBEd91dQ7XvfDjeAm5o6ORvSTKG6/tiyg1vtmnLBBNWtnK8Nhi9FPR95CTS1T4G4zVDdorXv6Skm79abvjHQG4R/wdSyBJYfGk=", true);

        }
    }


	/// <summary>
	/// Both labels are cleared on release so no stale pick text stays on screen.
	/// </summary>
	void On_TouchUp(TouchSnapshot gesture){
		PrimaryLabel.text = string.Empty;
		SecondaryLabel.text = string.Empty;
	}

}
