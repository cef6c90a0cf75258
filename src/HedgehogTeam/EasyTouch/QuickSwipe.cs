using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
	/// <summary>
	/// Quick component for swipes: while a swipe runs (a two-finger swipe when IsMultiFinger is
	/// set), it rotates, moves or scales its object along ActionAxis by the swipe's movement this
	/// frame times SpeedMultiplier. The leading component of the movement gives the amount and
	/// sign, so (30,-10) gives 30 and (5,-20) gives -20.
	/// </summary>
	[AddComponentMenu("EasyTouch/Quick Swipe")]
	public class QuickSwipe : QuickBase
	{
		public override void OnEnable()
		{
			base.OnEnable();
			EasyTouch.On_Swipe += On_Swipe;
			EasyTouch.On_Swipe2Fingers += On_Swipe2Fingers;
		}

		public override void OnDisable()
		{
			base.OnDisable();
			EasyTouch.On_Swipe -= On_Swipe;
			EasyTouch.On_Swipe2Fingers -= On_Swipe2Fingers;
		}

		void On_Swipe(TouchSnapshot gesture)
		{
			if (!IsMultiFinger)
			{
				DoSwipe(gesture);
			}
		}

		void On_Swipe2Fingers(TouchSnapshot gesture)
		{
			if (IsMultiFinger)
			{
				DoSwipe(gesture);
			}
		}

		void DoSwipe(TouchSnapshot gesture)
		{
			Vector2 delta = gesture.deltaPosition;
			float value = Mathf.Abs(delta.x) >= Mathf.Abs(delta.y) ? delta.x : delta.y;
			ApplyMovement(value * SpeedMultiplier);
		}
	}
}
