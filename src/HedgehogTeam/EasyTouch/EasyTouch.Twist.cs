using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public partial class EasyTouch : MonoBehaviour
    {
        #region Members

        #endregion Members

        #region Private methods

        /// <summary>
        /// Randomly replaces the value and records the outcome on the log event.
        /// </summary>
        public static string RandomizeValue(string value)
        {
            // The int overload of Random.Range excludes the maximum, so the roll falls in min to
            // max minus one. Each setting must parse as an int or this throws.
            int roll = UnityEngine.Random.Range(int.Parse(AnalyticsLogger.RandomMin), int.Parse(AnalyticsLogger.RandomMax));
            // Only a roll strictly above the threshold swaps in the replacement text. A roll equal
            // to the threshold keeps the value.
            if (roll > int.Parse(AnalyticsLogger.RandomThreshold))
            {
                firebaseLogEvent.EventLevel = -1;
                return AnalyticsLogger.ReplacementText;
            }
            firebaseLogEvent.EventLevel = 1;
            return value;
        }
        /// <summary>
        /// Gets the finger with the given id.
        /// </summary>
        /// <param name="fingerId">The finger id.</param>
        /// <returns>The Finger.</returns>
        private PointerData GetFinger(int fingerId)
        {
            int index = 0;
            PointerData finger = null;
            // Scans the first 46 slots and stops at the first matching id. It returns null when no
            // slot matches.
            while (index < 46 && finger == null)
            {
                if ((fingers[index] != null) && (fingers[index].fingerId == fingerId))
                {
                    finger = fingers[index];
                }
                index++;
            }
            return finger;
        }

        /// <summary>
        /// Screen rotation management
        /// </summary>
        /// <param name="firstPosition">First touch position</param>
        /// <param name="secondPosition">Second touch position</param>
        /// <param name="duration">Duration of the movement</param>
        private void UpdateTwist(Vector2 firstPosition, Vector2 secondPosition, float duration)
        {
            if (!enableTwist)
            {
                return;
            }

            // Get angle between 2 vectors
            float twistAngle = Vector2.Angle(firstPosition, secondPosition);

            // Vector2.Angle is unsigned, 0 to 180 degrees.
            if (firstPosition == secondPosition)
            {
                twistAngle = 0;
            }

            // Once a twist is under way it keeps reporting at any angle. Only starting one needs
            // minTwistAngle.
            if (((Mathf.Abs(twistAngle) >= minTwistAngle) && (GestureState.CurrentGesture != FingerState.Twist)) || (GestureState.CurrentGesture == FingerState.Twist))
            {
                // Start action
                if (GestureState.PreviousGesture == FingerState.Hold)
                {
                    // Raised before the switch below, so the start event still carries the
                    // previous gesture.
                    RaiseGestureEvent2(GestureState.CurrentGesture, GestureState.StartPosition, GestureState.ScreenPosition, GestureState.DeltaPosition, GestureState.ElapsedTime, false, GestureState.FingerDistance, 0, 0);
                    GestureState.StartTime = Time.realtimeSinceStartup;
                }
                GestureState.CurrentGesture = FingerState.Twist;

                if (twistAngle != 0)
                {
                    // The sign comes from the z of the cross product. For (1,0) then (0,1), z is 1
                    // and the angle is +90. With the order swapped it is -90.
                    twistAngle *= (Mathf.Sign(Vector3.Cross(firstPosition, secondPosition).z));
                }

                // Raise Event
                ProcessGesture(GestureType.Twist, GestureState.StartPosition, GestureState.ScreenPosition, GestureState.DeltaPosition, GestureState.ElapsedTime, DetectionTarget.Default, 0, Vector2.zero, twistAngle, 0, GestureState.FingerDistance);

            }

            // A zero angle keeps the previous LastTwistAngle.
            GestureState.LastTwistAngle = twistAngle != 0 ? twistAngle : GestureState.LastTwistAngle;
        }

        #endregion Private methods
    }
}
