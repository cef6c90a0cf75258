using UnityEngine;
using HedgehogTeam.EasyTouch;

public class UICompatibility : MonoBehaviour {

	/// <summary>
	/// Both methods pass the toggle state to EasyTouch's UI compatibility setting.
	/// </summary>
	public void SetUiCompatibilityEnabled(bool state){
		EasyTouch.SetEnableGuiPick (state);
	}
		
	public void SetUiCompatibilityActive(bool state){
	EasyTouch.SetEnableGuiPick (state);
	}
}
