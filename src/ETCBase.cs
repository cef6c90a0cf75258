using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Base of the on-screen controls. A control is registered with ETCInput, under its object's name, while it is
/// enabled. It takes one finger through the UI event system on its RectTransform, and each frame hands what the
/// finger does to its axes.
/// </summary>
public abstract class ETCBase : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler, IPointerEnterHandler
{
	public enum DPadAxisCount { TwoAxis, FourAxis }

	[System.Serializable] public class Vector2Event : UnityEvent<Vector2> { }

	[SerializeField] bool _visible = true;
	[SerializeField] bool _activated = true;
	/// <summary>A finger sliding in from outside takes over the control.</summary>
	public bool isSwipeIn;
	/// <summary>The control keeps the finger after it leaves the control; without it the control lets go.</summary>
	public bool isSwipeOut = true;
	public DPadAxisCount dPadAxisCount = DPadAxisCount.TwoAxis;

	public UnityEvent onTouchStart = new UnityEvent();
	public UnityEvent onTouchUp = new UnityEvent();
	public UnityEvent onMoveStart = new UnityEvent();
	public Vector2Event onMove = new Vector2Event();
	public Vector2Event onMoveSpeed = new Vector2Event();
	public UnityEvent onMoveEnd = new UnityEvent();
	public UnityEvent OnPressUp = new UnityEvent();
	public UnityEvent OnPressDown = new UnityEvent();
	public UnityEvent OnPressLeft = new UnityEvent();
	public UnityEvent OnPressRight = new UnityEvent();

	protected bool isOnTouch;
	protected int pointerId = -1;
	/// <summary>The finger in the control's local coordinates (0,0 at its centre).</summary>
	protected Vector2 touchPosition;
	/// <summary>Screen movement of the finger since the control last read it.</summary>
	protected Vector2 touchDelta;
	bool swipedIn;
	bool isMoving;

	public bool visible
	{
		get { return _visible; }
		set
		{
			_visible = value;
			foreach (Image image in GetComponentsInChildren<Image>(true)) image.enabled = value;
		}
	}

	public bool activated
	{
		get { return _activated; }
		set
		{
			_activated = value;
			if (!value) isOnTouch = false;
		}
	}

	protected virtual void OnEnable()
	{
		ETCInput.Register(this);
	}

	protected virtual void OnDisable()
	{
		isOnTouch = false;
		// During teardown the registry may already be gone; asking ETCInput.instance would make a new one.
		if (ETCInput.instanceCache) ETCInput.UnRegister(this);
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		if (!_activated || isOnTouch) return;
		isOnTouch = true;
		swipedIn = false;
		pointerId = eventData.pointerId;
		touchPosition = LocalPoint(eventData.position, eventData.pressEventCamera);
		touchDelta = Vector2.zero;
		onTouchStart.Invoke();
	}

	public void OnDrag(PointerEventData eventData)
	{
		if (!isOnTouch || eventData.pointerId != pointerId) return;
		touchPosition = LocalPoint(eventData.position, eventData.pressEventCamera);
		touchDelta += eventData.delta;
		if (!isSwipeOut && !RectTransformUtility.RectangleContainsScreenPoint(this.GetRectTransform(), eventData.position, eventData.pressEventCamera))
			OnPointerUp(eventData);
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		if (!isOnTouch || eventData.pointerId != pointerId) return;
		isOnTouch = false;
		pointerId = -1;
		onTouchUp.Invoke();
	}

	/// <summary>A finger that went down elsewhere and slides in takes over a swipe-in control (a finger going down
	/// enters the control before its press, at its press position).</summary>
	public void OnPointerEnter(PointerEventData eventData)
	{
		if (!isSwipeIn || isOnTouch || eventData.position == eventData.pressPosition) return;
		OnPointerDown(eventData);
		swipedIn = isOnTouch;
	}

	void Update()
	{
		// The UI events of a finger that slid in still go to the object it went down on, so the control reads it.
		if (swipedIn && isOnTouch) FollowSwipedInFinger();
		UpdateControl();
	}

	void FollowSwipedInFinger()
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if (touch.fingerId != pointerId) continue;
			touchPosition = LocalPoint(touch.position, null);
			touchDelta += touch.deltaPosition;
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled) return;
		}
		isOnTouch = false;
		onTouchUp.Invoke();
	}

	/// <summary>Reads the finger into the control's axes; called once a frame.</summary>
	protected abstract void UpdateControl();

	protected Vector2 LocalPoint(Vector2 screenPosition, Camera cam)
	{
		Vector2 local;
		RectTransformUtility.ScreenPointToLocalPointInRectangle(this.GetRectTransform(), screenPosition, cam, out local);
		return local;
	}

	/// <summary>Updates a horizontal and a vertical axis from raw input and raises the move and direction events.</summary>
	protected void UpdateAxes(ETCAxis axisX, ETCAxis axisY, Vector2 raw)
	{
		axisX.UpdateAxis(raw.x, isOnTouch, ETCAxis.AxisState.DownLeft, ETCAxis.AxisState.DownRight);
		axisY.UpdateAxis(raw.y, isOnTouch, ETCAxis.AxisState.DownDown, ETCAxis.AxisState.DownUp);
		axisX.DoDirectAction();
		axisY.DoDirectAction();
		bool moving = axisX.axisValue != 0f || axisY.axisValue != 0f;
		if (moving && !isMoving) onMoveStart.Invoke();
		if (moving)
		{
			onMove.Invoke(new Vector2(axisX.axisValue, axisY.axisValue));
			onMoveSpeed.Invoke(new Vector2(axisX.axisSpeedValue, axisY.axisSpeedValue));
		}
		if (!moving && isMoving) onMoveEnd.Invoke();
		isMoving = moving;
		if (axisY.axisState == ETCAxis.AxisState.PressUp) OnPressUp.Invoke();
		if (axisY.axisState == ETCAxis.AxisState.PressDown) OnPressDown.Invoke();
		if (axisX.axisState == ETCAxis.AxisState.PressLeft) OnPressLeft.Invoke();
		if (axisX.axisState == ETCAxis.AxisState.PressRight) OnPressRight.Invoke();
	}
}
