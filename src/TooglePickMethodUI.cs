/*
 * Lets two UI toggles switch EasyTouch's global pick method; a false value is ignored, so only the
 * toggle being turned on acts.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;

	public class TooglePickMethodUI : MonoBehaviour {


        public void SetPickMethod2Finger(bool value){
			if (value){
				EasyTouch.SetPickMethod( EasyTouch.PickMethod.TwoFinger);
			}
		}

		public void SetPickMethodDirect(bool value){
			if (value){
				EasyTouch.SetPickMethod( EasyTouch.PickMethod.OneFinger);
			}
		}
		
	}
