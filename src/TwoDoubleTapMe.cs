/*
 * Gives its own object a random colour on a two-finger double tap picked on it, with the handler
 * registered only while the component is enabled.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;

	public class TwoDoubleTapMe : MonoBehaviour {

        #region Monobehavior callbacks
        void OnEnable(){
            SubscribeDoubleTap();
        }

        void OnDisable()
        {
            StopDoubleTap();
        }

        private void OnDestroy()
        {
            UnsubscribeEvent();
        }
        #endregion

        #region Event Subscription
        public void SubscribeDoubleTap(){
			EasyTouch.On_DoubleTap2Fingers += On_DoubleTap2Fingers;
		}

		public void StopDoubleTap(){
			UnsubscribeEvent();
		}

		private void UnsubscribeEvent(){
			EasyTouch.On_DoubleTap2Fingers -= On_DoubleTap2Fingers;
		}

        #endregion

        #region Event callbacks
        void On_DoubleTap2Fingers( TouchSnapshot gesture){
			if (gesture.pickedObject == gameObject){
				// Each RGB channel is drawn from 0 to 1 and alpha is 1; Renderer.material gives
				// this renderer its own material copy, so the change stays on this object.
				gameObject.GetComponent<Renderer>().material.color = new Color(Random.Range(0.0f,1.0f), Random.Range(0.0f,1.0f),Random.Range(0.0f,1.0f));
			}
		}
        #endregion
    }
