/*
 * Routes EasyTouch gesture events to GameObjects through SendMessage, driven by a serialized list
 * of receiver entries. When the component is enabled it subscribes to the static EasyTouch event
 * for each gesture type that at least one entry names, and it unsubscribes from all of them on
 * disable or destroy. Each incoming gesture reaches a handler that tags it with its GestureType
 * and passes it to TriggerEvent. TriggerEvent walks the list and, for each enabled entry of that
 * type whose picking rule matches, sends the entry's method name with one chosen value from the
 * gesture. Entries added through AddReceiver or AddDefaultReceiver resubscribe at once, but an
 * entry put into the list directly for a gesture type not yet subscribed is heard only after the
 * next enable.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 168


using System;
using System.Collections.Generic;
using UnityEngine;

using HedgehogTeam.EasyTouch;
/*! \cond PRIVATE */
namespace HedgehogTeam.EasyTouch{
	[System.Serializable]
	[AddComponentMenu("EasyTouch/Trigger")]
	public partial class EasyTouchTrigger : MonoBehaviour {
		
		/// <summary>
		/// Receiver entries in dispatch order. Matching entries are messaged in this order, and
		/// name lookups return the first entry with the name.
		/// </summary>
		[SerializeField]
		public List<EasyTouchReceiver> receivers = new List<EasyTouchReceiver>();
		
		
		#region Monobehaviour callbacks	
		
		/// <summary>
		/// Unity calls OnEnable before Start on first activation, so events are already subscribed
		/// by the time Init turns on always-picking.
		/// </summary>
		void Start(){
			Init();
		}
		
		/// <summary>
		/// Subscribes afresh on every enable, so entries added to the list while the component was
		/// disabled are picked up here.
		/// </summary>
		void OnEnable(){						
			RegisterEvents();
		}
		
		/// <summary>
		/// Only removes the event handlers. Each entry's enable flag is left as it was, so
		/// re-enabling the component restores the same behaviour.
		/// </summary>
		void OnDisable(){
			DisableReceivers();
		}
		
		/// <summary>
		/// The EasyTouch events are static and outlive this component, so handlers are dropped here
		/// as well. Removing a handler that OnDisable already removed does nothing.
		/// </summary>
		void OnDestroy(){
			UnsubscribeEvent();
		}
		#endregion
		
		#region event subscribe / Unsubscribe

		/// <summary>
		/// Subscribes only to gesture types that have an entry, so unused gestures cost nothing
		/// here. It must not run twice without an UnsubscribeEvent in between, because a second +=
		/// would make each handler, and so each message, fire twice per gesture.
		/// </summary>
		void SubscribeEvent(){
			// HasReceiverForEvent ignores the entry's enable flag, so a disabled entry still keeps
			// its event subscribed. TriggerEvent is where disabled entries are filtered out.
			if (HasReceiverForEvent(EasyTouch.GestureType.Cancel))
			{
				EasyTouch.On_Cancel += On_Cancel;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.TouchStart))
			{
				EasyTouch.On_TouchStart += On_TouchStart;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.TouchDown))
			{
				EasyTouch.On_TouchDown += On_TouchDown;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.TouchUp))
			{
				EasyTouch.On_TouchUp += On_TouchUp;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.SimpleTap))
			{
				EasyTouch.On_SimpleTap += On_SimpleTap;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.LongTapStart))
			{
				EasyTouch.On_LongTapStart += On_LongTapStart;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.LongTap))
			{
				EasyTouch.On_LongTap += On_LongTap;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.LongTapEnd))
			{
				EasyTouch.On_LongTapEnd += On_LongTapEnd;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.DoubleTap))
			{
				EasyTouch.On_DoubleTap += On_DoubleTap;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.DragStart))
			{
				EasyTouch.On_DragStart += On_DragStart;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.Drag))
			{
				EasyTouch.On_Drag += On_Drag;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.DragEnd))
			{
				EasyTouch.On_DragEnd += On_DragEnd;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.SwipeStart))
			{
				EasyTouch.On_SwipeStart += On_SwipeStart;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.Swipe))
			{
				EasyTouch.On_Swipe += On_Swipe;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.SwipeEnd))
			{
				EasyTouch.On_SwipeEnd += On_SwipeEnd;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.TouchStart2Fingers))
			{
				EasyTouch.On_TouchStart2Fingers += On_TouchStart2Fingers;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.TouchDown2Fingers))
			{
				EasyTouch.On_TouchDown2Fingers += On_TouchDown2Fingers;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.TouchUp2Fingers))
			{
				EasyTouch.On_TouchUp2Fingers += On_TouchUp2Fingers;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.SimpleTap2Fingers))
			{
				EasyTouch.On_SimpleTap2Fingers += On_SimpleTap2Fingers;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.LongTapStart2Fingers))
			{
				EasyTouch.On_LongTapStart2Fingers += On_LongTapStart2Fingers;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.LongTap2Fingers))
			{
				EasyTouch.On_LongTap2Fingers += On_LongTap2Fingers;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.LongTapEnd2Fingers))
			{
				EasyTouch.On_LongTapEnd2Fingers += On_LongTapEnd2Fingers;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.DoubleTap2Fingers))
			{
				EasyTouch.On_DoubleTap2Fingers += On_DoubleTap2Fingers;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.SwipeStart2Fingers))
			{
				EasyTouch.On_SwipeStart2Fingers += On_SwipeStart2Fingers;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.Swipe2Fingers))
			{
				EasyTouch.On_Swipe2Fingers += On_Swipe2Fingers;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.SwipeEnd2Fingers))
			{
				EasyTouch.On_SwipeEnd2Fingers += On_SwipeEnd2Fingers;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.DragStart2Fingers))
			{
				EasyTouch.On_DragStart2Fingers += On_DragStart2Fingers;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.Drag2Fingers))
			{
				EasyTouch.On_Drag2Fingers += On_Drag2Fingers;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.DragEnd2Fingers))
			{
				EasyTouch.On_DragEnd2Fingers += On_DragEnd2Fingers;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.Pinch))
			{
				EasyTouch.On_Pinch += On_Pinch;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.PinchIn))
			{
				EasyTouch.On_PinchIn += On_PinchIn;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.PinchOut))
			{
				EasyTouch.On_PinchOut += On_PinchOut;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.PinchEnd))
			{
				EasyTouch.On_PinchEnd += On_PinchEnd;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.Twist))
			{
				EasyTouch.On_Twist += On_Twist;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.TwistEnd))
			{
				EasyTouch.On_TwistEnd += On_TwistEnd;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.OverUIElement))
			{
				EasyTouch.On_OverUIElement += On_OverUIElement;
			}

			if (HasReceiverForEvent(EasyTouch.GestureType.UIElementTouchUp))
			{
				EasyTouch.On_UIElementTouchUp += On_UIElementTouchUp;
			}
		}
		
		/// <summary>
		/// Removes every handler unconditionally, because removing a delegate that was never added
		/// leaves a C# event unchanged. This also makes it safe to call before SubscribeEvent to
		/// reset the subscriptions.
		/// </summary>
		void UnsubscribeEvent(){

			EasyTouch.On_Cancel -= On_Cancel;
			EasyTouch.On_TouchStart -= On_TouchStart;
			EasyTouch.On_TouchDown -= On_TouchDown;
			EasyTouch.On_TouchUp -= On_TouchUp;
			EasyTouch.On_SimpleTap -= On_SimpleTap;
			EasyTouch.On_LongTapStart -= On_LongTapStart;
			EasyTouch.On_LongTap -= On_LongTap;
			EasyTouch.On_LongTapEnd -= On_LongTapEnd;
			EasyTouch.On_DoubleTap -= On_DoubleTap;
			EasyTouch.On_DragStart -= On_DragStart;
			EasyTouch.On_Drag -= On_Drag;
			EasyTouch.On_DragEnd -= On_DragEnd;
			EasyTouch.On_SwipeStart -= On_SwipeStart;
			EasyTouch.On_Swipe -= On_Swipe;
			EasyTouch.On_SwipeEnd -= On_SwipeEnd;
			EasyTouch.On_TouchStart2Fingers -= On_TouchStart2Fingers;
			EasyTouch.On_TouchDown2Fingers -= On_TouchDown2Fingers;
			EasyTouch.On_TouchUp2Fingers -= On_TouchUp2Fingers;
			EasyTouch.On_SimpleTap2Fingers -= On_SimpleTap2Fingers;
			EasyTouch.On_LongTapStart2Fingers -= On_LongTapStart2Fingers;
			EasyTouch.On_LongTap2Fingers -= On_LongTap2Fingers;
			EasyTouch.On_LongTapEnd2Fingers -= On_LongTapEnd2Fingers;
			EasyTouch.On_DoubleTap2Fingers -= On_DoubleTap2Fingers;
			EasyTouch.On_SwipeStart2Fingers -= On_SwipeStart2Fingers;
			EasyTouch.On_Swipe2Fingers -= On_Swipe2Fingers;
			EasyTouch.On_SwipeEnd2Fingers -= On_SwipeEnd2Fingers;
			EasyTouch.On_DragStart2Fingers -= On_DragStart2Fingers;
			EasyTouch.On_Drag2Fingers -= On_Drag2Fingers;
			EasyTouch.On_DragEnd2Fingers -= On_DragEnd2Fingers;
			EasyTouch.On_Pinch -= On_Pinch;
			EasyTouch.On_PinchIn -= On_PinchIn;
			EasyTouch.On_PinchOut -= On_PinchOut;
			EasyTouch.On_PinchEnd -= On_PinchEnd;
			EasyTouch.On_Twist -= On_Twist;
			EasyTouch.On_TwistEnd -= On_TwistEnd;
			EasyTouch.On_OverUIElement -= On_OverUIElement;
			EasyTouch.On_UIElementTouchUp -= On_UIElementTouchUp;
		}
		
		#endregion
		
		#region Public methods
		/// <summary>
		/// Sets a global EasyTouch option rather than anything on this component, so it affects all
		/// gesture processing while it stays on.
		/// </summary>
		public void Init(){
			EasyTouch.SetAlwaysPicking(true);
		}

		/// <summary>
		/// Public entry point for subscribing. Calling it while already subscribed adds the
		/// handlers a second time, whereas AddReceiver unsubscribes first.
		/// </summary>
		public void RegisterEvents(){
			SubscribeEvent();
		}

		/// <summary>
		/// Appends an entry that reacts only when this trigger's own object is picked. It is
		/// restricted, with no target or other receiver. triggerType and parameter keep their first
		/// enum values, Self and None, and methodName stays unset.
		/// </summary>
		public void AddReceiver(EasyTouch.GestureType evnt){
			EasyTouchReceiver touchReceiver = new EasyTouchReceiver();
			touchReceiver.enable = true;
			touchReceiver.restricted =true;

			touchReceiver.eventName = evnt;
			touchReceiver.gameObject = null;
			touchReceiver.otherReceiver = false;
			// Name used later by the by-name lookups. Those lookups return only the first entry
			// with a given name.
			touchReceiver.name = CipherStrings.Decrypt("OMNiRbWjgHyAPzcg+69t4tY8y7glcDnmsw7pRnIBtRR0CvFw+FX4WUryTdW5HPirUW7Noy1bsiYAXkOci12N3xBcGxQc9bpFONdY9j576NibaTyDoTeosXjpopzj0+8DkEpaFZ1XJ7oaF0QmgNuyXpPktiKgrmv7nnrV9xE4WHw=", true);

			receivers.Add (touchReceiver);
			
			
			// Subscriptions change only in play mode and while the trigger is enabled, so adding
			// receivers from the editor leaves EasyTouch's static events untouched, and OnEnable
			// subscribes a disabled trigger later.
			if (Application.isPlaying && isActiveAndEnabled)
			{
				// Unsubscribing first keeps a gesture type from being subscribed twice when it
				// already had an entry before this one was added.
				UnsubscribeEvent();
				SubscribeEvent ();	
			}
			
		}

		/// <summary>
		/// Builds the same entry as AddReceiver and differs only in the name it assigns.
		/// </summary>
		public void AddDefaultReceiver(EasyTouch.GestureType evnt){
			EasyTouchReceiver touchReceiver = new EasyTouchReceiver();
			touchReceiver.enable = true;
			touchReceiver.restricted =true;

			touchReceiver.eventName = evnt;
			touchReceiver.gameObject = null;
			touchReceiver.otherReceiver = false;
			touchReceiver.name = CipherStrings.Decrypt("OMNiRbWjgHyAPzcg+40t0tY7y6glcDnmsw3pRnIBtRR4CvFw+FX6WUryTdW7HPirUW5Noy1bsiYAXkOci71N7xBcGxQc1bpFONdY3j386NibaTyDoTeosXjpopzj2+5DkEpaFZ3XJ8oaF6QmgNuyXpPktiKgrmv4nnrV7xE7WHw=", true);

			receivers.Add (touchReceiver);
			
			
			// Same play-mode and enabled guard as in AddReceiver.
			if (Application.isPlaying && isActiveAndEnabled)
			{
				// Resets all subscriptions and then subscribes again, so the new entry's gesture
				// type is included without doubling existing handlers.
				UnsubscribeEvent();
				SubscribeEvent ();	
			}
			
		}
		
		/// <summary>
		/// Returns false both for a missing name and for a disabled entry, so the result cannot
		/// tell these two cases apart. Behaves the same as IsReceiverEnabledByName.
		/// </summary>
		public bool IsReceiverEnabled(string receiverName){
			EasyTouchReceiver t= FindReceiverByName(receiverName);
			if (t!= null){
				return t.enable;
			}
			
			return false;
			
		}

		public bool IsReceiverEnabledByName(string receiverName){
			EasyTouchReceiver t= FindReceiverByName(receiverName);
			if (t!= null){
				return t.enable;
			}
			
			return false;
			
		}
		
		/// <summary>
		/// Returns whether an entry with that name was found. With duplicate names only the first
		/// entry changes. The subscription is not touched, since TriggerEvent checks the flag on
		/// every gesture.
		/// </summary>
		public bool SetReceiverEnabled(string receiverName, bool enable){
			EasyTouchReceiver t= FindReceiverByName(receiverName);
			if (t!= null){
				t.enable = enable;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Behaves the same as SetReceiverEnabled.
		/// </summary>
		public bool SetReceiverEnabledByName(string receiverName, bool enable){
			EasyTouchReceiver t= FindReceiverByName(receiverName);
			if (t!= null){
				t.enable = enable;
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Unsubscribe EasyTouch events and remove listener
		/// </summary>
		public void DisableReceivers(){
			// Entries are kept along with their flags, and OnEnable or RegisterEvents subscribes
			// again.
			UnsubscribeEvent();	
		}
		#endregion
		
		#region private methods
		/// <summary>
		/// Every matching entry gets its own message, so two entries for the same gesture and
		/// object both fire.
		/// </summary>
		void TriggerEvent(EasyTouch.GestureType evtName, TouchSnapshot gesture){
			foreach(EasyTouchReceiver r in receivers){
				
				// Entries of another gesture type can sit in the list when several types are
				// subscribed, so both the type and the enable flag are checked on each call.
				if (r.enable && r.eventName == evtName ){
					// A restricted Self entry fires only when the picked scene object is this
					// trigger's GameObject, and a restricted UI entry only when the picked UI
					// element is. An unrestricted entry with no target fires for every gesture of
					// its type, whatever its triggerType. An unrestricted entry with a target
					// fires when that target is the picked object for Self or the picked UI
					// element for UI.
					if ( (r.restricted && gesture.pickedObject== gameObject && r.triggerType == TriggerType.Self) ||
						 (r.restricted && gesture.pickedUIElement == gameObject && r.triggerType == TriggerType.UI)||
					     (!r.restricted && (r.gameObject == null || (r.gameObject == gesture.pickedObject && r.triggerType == TriggerType.Self) || (gesture.pickedUIElement == r.gameObject && r.triggerType == TriggerType.UI) )))
					{
				
						// The message goes to the trigger's own GameObject unless another receiver
						// is both requested and assigned. With otherReceiver set but no object
						// assigned, it falls back to this GameObject.
						GameObject receiver = gameObject;
						if (r.otherReceiver && r.gameObjectReceiver != null){
							receiver = r.gameObjectReceiver;
						}
						
						// DontRequireReceiver means a receiver without a method of that name is
						// skipped silently.
						switch(r.parameter){
							
						// Sends the message with no argument, so the receiving method takes no
						// parameters.
						case ParameterType.None:
							receiver.SendMessage(r.methodName, SendMessageOptions.DontRequireReceiver);
							break;
						case ParameterType.FingerIndex:
							receiver.SendMessage(r.methodName,gesture.fingerIndex, SendMessageOptions.DontRequireReceiver);
							break;
						case ParameterType.TwistAmount:
							receiver.SendMessage(r.methodName,gesture.deltaPinch, SendMessageOptions.DontRequireReceiver);
							break;
						case ParameterType.TouchCount:
							receiver.SendMessage(r.methodName,gesture.touchCount, SendMessageOptions.DontRequireReceiver);
							break;
						case ParameterType.DeltaTime:
							receiver.SendMessage(r.methodName,gesture.deltaTime, SendMessageOptions.DontRequireReceiver);
							break;
						case ParameterType.ActionTime:
							receiver.SendMessage(r.methodName,gesture.actionTime, SendMessageOptions.DontRequireReceiver);
							break;
							
						// Passes the whole TouchSnapshot, so the receiving method can read any
						// field of it.
						case ParameterType.Gesture:
							receiver.SendMessage(r.methodName, gesture, SendMessageOptions.DontRequireReceiver);
							break;

						// If nothing was picked, no message is sent at all, rather than a message
						// with a null argument.
						case ParameterType.ObjectPicked:
							if (gesture.pickedObject!= null){
								receiver.SendMessage(r.methodName,gesture.pickedObject, SendMessageOptions.DontRequireReceiver);
							}
							break;
						// Same rule for UI elements: when none was picked, the entry sends
						// nothing.
						case ParameterType.PickedUIElement:
							if (gesture.pickedUIElement != null){
								receiver.SendMessage(r.methodName,gesture.pickedUIElement, SendMessageOptions.DontRequireReceiver);
							}
							break;
						case ParameterType.StartPosition:
							receiver.SendMessage(r.methodName,gesture.startPosition, SendMessageOptions.DontRequireReceiver);
							break;
						case ParameterType.Position:
							receiver.SendMessage(r.methodName, gesture.position, SendMessageOptions.DontRequireReceiver);
							break;
						case ParameterType.ScaleFactor:
							receiver.SendMessage(r.methodName,gesture.swipeLength, SendMessageOptions.DontRequireReceiver);
							break;
						case ParameterType.DeltaPosition:
							receiver.SendMessage(r.methodName,gesture.deltaPosition, SendMessageOptions.DontRequireReceiver);
							break;
						case ParameterType.Direction:
							receiver.SendMessage(r.methodName, gesture.swipe, SendMessageOptions.DontRequireReceiver);
							break;
						case ParameterType.SwipeLength:
							receiver.SendMessage(r.methodName, gesture.swipeLength, SendMessageOptions.DontRequireReceiver);
							break;
						case ParameterType.ZoomAmount:
							receiver.SendMessage(r.methodName, gesture.twistAngle, SendMessageOptions.DontRequireReceiver);
							break;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// True as soon as any entry names the gesture type, whatever its enable flag or picking
		/// rule. FindIndex returns -1 when there is no match.
		/// </summary>
		bool HasReceiverForEvent(EasyTouch.GestureType evnt){
			
			int index = receivers.FindIndex( delegate(EasyTouchReceiver e) { return e.eventName == evnt; });
			if (index > -1){
				return true;
			}
			return false;
			
		}
		
		/// <summary>
		/// Returns null when no entry has the name and the first match when several do. A null name
		/// matches entries whose name was never set.
		/// </summary>
		EasyTouchReceiver FindReceiverByName(string name){
			
			
			EasyTouchReceiver receiver = receivers.Find(delegate(EasyTouchReceiver n) { return n.name == name; });
			
			return receiver;
			
		}	
		#endregion
		
		#region events callback
		/// <summary>
		/// Each handler passes the GestureType of the event it is subscribed to. If a handler
		/// passed a different type, its entries would never match and other entries would receive
		/// the gesture instead.
		/// </summary>
		void On_Cancel(TouchSnapshot gesture) {
			TriggerEvent(EasyTouch.GestureType.Cancel, gesture);
		}

		void On_TouchStart(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.TouchStart, gesture);
		}
		
		void On_TouchDown(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.TouchDown, gesture);
		}
		
		void On_TouchUp(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.TouchUp, gesture);
		}
		
		void On_SimpleTap(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.SimpleTap, gesture);
		}
		
		void On_DoubleTap(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.DoubleTap, gesture);
		}
		
		void On_LongTapStart(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.LongTapStart, gesture);
		}
		
		void On_LongTap(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.LongTap, gesture);
		}
		
		void On_LongTapEnd(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.LongTapEnd, gesture);
		}
		
		void On_SwipeStart(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.SwipeStart, gesture);
		}
		
		void On_Swipe(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.Swipe, gesture);
		}
		
		void On_SwipeEnd(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.SwipeEnd, gesture);
		}
		
		void On_DragStart(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.DragStart, gesture);
		}
		
		void On_Drag(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.Drag, gesture);
		}
		
		void On_TouchStart2Fingers(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.TouchStart2Fingers, gesture);
		}
		
		void On_TouchDown2Fingers(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.TouchDown2Fingers, gesture);
		}
		
		void On_TouchUp2Fingers(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.TouchUp2Fingers, gesture);
		}
		
		void On_SimpleTap2Fingers(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.SimpleTap2Fingers, gesture);
		}
		
		void On_DoubleTap2Fingers(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.DoubleTap2Fingers, gesture);
		}
		
		void On_LongTapStart2Fingers(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.LongTapStart2Fingers, gesture);
		}
		
		void On_LongTap2Fingers(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.LongTap2Fingers, gesture);
		}
		
		void On_LongTapEnd2Fingers(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.LongTapEnd2Fingers, gesture);
		}
		
		void On_SwipeStart2Fingers(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.SwipeStart2Fingers, gesture);
		}
		
		void On_Swipe2Fingers(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.Swipe2Fingers, gesture);
		}
		
		void On_SwipeEnd2Fingers(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.SwipeEnd2Fingers, gesture);
		}
		
		void On_DragStart2Fingers(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.DragStart2Fingers, gesture);
		}
		
		void On_Drag2Fingers(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.Drag2Fingers, gesture);
		}
		
		
		void On_Twist(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.Twist, gesture);
		}
		
		void On_Pinch(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.Pinch, gesture);
		}

		void On_PinchIn(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.PinchIn, gesture);
		}
		
		void On_PinchOut(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.PinchOut, gesture);
		}
		
		void On_PinchEnd(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.PinchEnd, gesture);
		}
		
		void On_DragEnd(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.DragEnd, gesture);
		}
		
		void On_DragEnd2Fingers(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.DragEnd2Fingers, gesture);
		}
		
		void On_TwistEnd(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.TwistEnd, gesture);
		}
		
		/// <summary>
		/// Subscribed only when some entry names OverUIElement. Otherwise it forwards the gesture
		/// like the other handlers.
		/// </summary>
		void On_OverUIElement(TouchSnapshot gesture){
			TriggerEvent(EasyTouch.GestureType.OverUIElement, gesture);
			
		}
		/// <summary>
		/// Forwards UI touch-up gestures. Only UI-type or untargeted entries can match, unless the
		/// picked scene object is also set.
		/// </summary>
		void On_UIElementTouchUp(TouchSnapshot gesture){
			
			TriggerEvent(EasyTouch.GestureType.UIElementTouchUp, gesture);
		}
		#endregion
		
		#region Receiver
		/// <summary>Self: the receiver's object was picked as a scene object; UI: as a UI element.</summary>
		public enum TriggerType { Self, UI }

		/// <summary>Which value of the gesture the message carries.</summary>
		public enum ParameterType { None, FingerIndex, TwistAmount, TouchCount, DeltaTime, ActionTime, Gesture, ObjectPicked, PickedUIElement, StartPosition, Position, ScaleFactor, DeltaPosition, Direction, SwipeLength, ZoomAmount }

		[System.Serializable]
		public partial class EasyTouchReceiver {
			
			
			
			/// <summary>
			/// Entries created through AddReceiver and AddDefaultReceiver set this to true. An
			/// entry added in the inspector starts disabled and is skipped until enabled.
			/// </summary>
			public bool enable = false;
			/// <summary>
			/// Key for the by-name lookup and toggle methods. Names are not required to be unique.
			/// </summary>
			public string name;
			/// <summary>
			/// When true, matching is against the trigger's own GameObject and gameObject below is
			/// ignored.
			/// </summary>
			public bool restricted = false;
			/// <summary>
			/// Target for unrestricted entries. Null makes the entry respond to every gesture of
			/// its type.
			/// </summary>
			public GameObject gameObject = null;
			/// <summary>
			/// Has an effect only when gameObjectReceiver is also assigned.
			/// </summary>
			public bool otherReceiver = false;
			public GameObject gameObjectReceiver = null;
			/// <summary>
			/// Name passed to SendMessage on the receiving GameObject.
			/// </summary>
			public string methodName;
			/// <summary>
			/// Gesture type the entry listens for. It also decides which EasyTouch events
			/// SubscribeEvent hooks.
			/// </summary>
			public EasyTouch.GestureType eventName;
			/// <summary>
			/// Chooses whether the picked scene object or the picked UI element is compared. It is
			/// ignored by an unrestricted entry with no target.
			/// </summary>
			public TriggerType triggerType;
			/// <summary>
			/// Selects the single gesture value passed as the message argument.
			/// </summary>
			public ParameterType parameter;
		}
		
		#endregion
	}
}
/*! \endcond */
