// Stand-in for UnityEngine.EventSystems (no Unity here): EventSystem, the event data, the handler
// interfaces, ExecuteEvents, the raycasters and the input modules.
// RaycastAll returns the UI Graphics under a screen point (raycastTarget, active and enabled, under
// an enabled Canvas, not blocked by a CanvasGroup), topmost first: overlay canvases above the
// others, then a higher Canvas.sortingOrder, then later in a depth-first walk of the hierarchy
// (later siblings on top, children above parents). Each frame, after LateUpdate, the current
// EventSystem's enabled input module (StandaloneInputModule, as in Unity one is needed) turns the
// touches (or mouse button 0 when there are none) into pointer down/up, enter/exit and drag
// events, as Unity's input module does.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.EventSystems
{
    // ---------------------------------------------------------------- handler interfaces
    public interface IEventSystemHandler { }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IInitializePotentialDragHandler : IEventSystemHandler { void OnInitializePotentialDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IUpdateSelectedHandler : IEventSystemHandler { void OnUpdateSelected(BaseEventData eventData); }
    public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }

    // ---------------------------------------------------------------- event data
    public abstract partial class AbstractEventData
    {
        protected bool m_Used;
        public virtual void Reset() { m_Used = false; }
    }

    public partial class BaseEventData : AbstractEventData
    {
        readonly EventSystem system;
        public BaseEventData(EventSystem eventSystem) { system = eventSystem; }
    }

    public partial class PointerEventData : BaseEventData
    {
        public enum InputButton { Left = 0, Right = 1, Middle = 2 }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { eligibleForClick = false; pointerId = -1; clickCount = 0; }

        public GameObject pointerEnter { get; set; }
        GameObject m_PointerPress;
        public GameObject lastPress { get; private set; }
        public GameObject rawPointerPress { get; set; }
        public GameObject pointerDrag { get; set; }
        public RaycastResult pointerCurrentRaycast { get; set; }
        public RaycastResult pointerPressRaycast { get; set; }
        public List<GameObject> hovered = new List<GameObject>();
        public bool eligibleForClick { get; set; }
        public int pointerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
        public float clickTime { get; set; }
        public int clickCount { get; set; }
        public Vector2 scrollDelta { get; set; }
        public bool useDragThreshold { get; set; } = true;
        public bool dragging { get; set; }
        public InputButton button { get; set; }
        public Camera pressEventCamera { get { return pointerPressRaycast.module != null ? pointerPressRaycast.module.eventCamera : null; } }
        public GameObject pointerPress
        {
            get { return m_PointerPress; }
            set { if (m_PointerPress == value) return; lastPress = m_PointerPress; m_PointerPress = value; }
        }
        public bool IsPointerMoving() { return delta.sqrMagnitude > 0f; }
        public override string ToString()
        {
            return "Position: " + position + "\nDelta: " + delta + "\npointerEnter: " + (pointerEnter != null ? pointerEnter.name : "null")
                + "\npointerPress: " + (pointerPress != null ? pointerPress.name : "null") + "\npointerId: " + pointerId;
        }
    }

    public partial struct RaycastResult
    {
        GameObject m_GameObject;
        public GameObject gameObject { get { return m_GameObject; } set { m_GameObject = value; } }
        public BaseRaycaster module;
        public float distance;
        public float index;
        public int depth;
        public int sortingLayer;
        public int sortingOrder;
        public Vector3 worldPosition;
        public Vector3 worldNormal;
        public Vector2 screenPosition;
        public override string ToString() { return "Name: " + (m_GameObject != null ? m_GameObject.name : "null") + "\nmodule: " + module + "\ndistance: " + distance + "\ndepth: " + depth + "\nsortingOrder: " + sortingOrder; }
    }

    // ---------------------------------------------------------------- components
    public abstract partial class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() { return isActiveAndEnabled; }
    }

    public abstract partial class BaseRaycaster : UIBehaviour
    {
        public abstract Camera eventCamera { get; }
        public virtual int sortOrderPriority { get { return int.MinValue; } }
        public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);
        public override string ToString() { return "Name: " + (go != null ? go.name : "") + "\neventCamera: " + eventCamera; }
    }

    public abstract partial class BaseInputModule : UIBehaviour
    {
        protected EventSystem eventSystem { get { return GetComponent<EventSystem>(); } }
        /// <summary>
        /// This is an empty virtual body here, where Unity declares Process abstract. A module
        /// class that does not override it does nothing instead of failing to compile.
        /// </summary>
        public virtual void Process() { }
    }

    /// <summary>Unity's pointer input module: touches (or mouse button 0 when there are no touches)
    /// become pointer down/up, enter/exit and the drag events.</summary>
    public partial class PointerInputModule : BaseInputModule
    {
        public const int kMouseLeftId = -1;
        [NonSerialized] readonly Dictionary<int, PointerEventData> pointers = new Dictionary<int, PointerEventData>();

        public override void Process()
        {
            EventSystem es = eventSystem;
            if (es == null) return;
            SendUpdateToSelected(es);
            int n = Input.touchCount;
            if (n > 0)
            {
                for (int i = 0; i < n; i++)
                {
                    Touch t = Input.GetTouch(i);
                    if (t.type == TouchType.Indirect) continue;
                    ProcessPointer(es, t.fingerId, t.position, t.phase == TouchPhase.Began, t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
                }
                return;
            }
            // Mouse button 0, only while it is pressed or just released (no hovering without a press).
            bool down = Input.GetMouseButtonDown(0), up = Input.GetMouseButtonUp(0), held = Input.GetMouseButton(0);
            if (down || held || (up && pointers.ContainsKey(kMouseLeftId)))
                ProcessPointer(es, kMouseLeftId, Input.mousePosition, down, up);
        }

        static void SendUpdateToSelected(EventSystem es)
        {
            if (es.currentSelectedGameObject == null) return;
            ExecuteEvents.Execute(es.currentSelectedGameObject, new BaseEventData(es), ExecuteEvents.updateSelectedHandler);
        }

        void ProcessPointer(EventSystem es, int id, Vector2 position, bool pressed, bool released)
        {
            if (!pointers.TryGetValue(id, out PointerEventData data) || pressed)
            {
                if (data == null) { data = new PointerEventData(es) { pointerId = id }; pointers[id] = data; }
                data.position = position; data.delta = Vector2.zero;
            }
            else
            {
                data.delta = position - data.position;
                data.position = position;
            }
            data.Reset();
            data.button = PointerEventData.InputButton.Left;
            data.scrollDelta = Vector2.zero;
            var results = new List<RaycastResult>();
            es.RaycastAll(data, results);
            RaycastResult first = results.FirstOrDefault(r => r.gameObject != null);
            data.pointerCurrentRaycast = first;
            GameObject current = first.gameObject;

            if (pressed)
            {
                data.eligibleForClick = true;
                data.delta = Vector2.zero;
                data.dragging = false;
                data.useDragThreshold = true;
                data.pressPosition = data.position;
                data.pointerPressRaycast = data.pointerCurrentRaycast;
                es.DeselectIfSelectionChanged(data);
                if (data.pointerEnter != current) { HandleEnterExit(data, current); data.pointerEnter = current; }
                // When no object up the hierarchy handles pointer down, pointerPress stays null
                // here. Unity then falls back to the nearest pointer-click handler above the hit
                // object.
                GameObject newPressed = ExecuteEvents.ExecuteHierarchy(current, data, ExecuteEvents.pointerDownHandler);
                float time = Time.unscaledTime;
                if (newPressed == data.lastPress && time - data.clickTime < 0.3f) data.clickCount++;
                else data.clickCount = 1;
                data.clickTime = time;
                data.pointerPress = newPressed;
                data.rawPointerPress = current;
                data.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(current);
                if (data.pointerDrag != null) ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.initializePotentialDrag);
            }

            if (released)
            {
                // Release sends only pointer up and exit here: no click, drop or end-drag events
                // go out. Unity's module sends a click to the pressed object while the press is
                // still eligible for a click, a drop when dragging, and an end drag.
                ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);
                data.eligibleForClick = false;
                data.pointerPress = null;
                data.rawPointerPress = null;
                data.dragging = false;
                data.pointerDrag = null;
                ExecuteEvents.ExecuteHierarchy(data.pointerEnter, data, ExecuteEvents.pointerExitHandler);
                HandleEnterExit(data, null);
                data.pointerEnter = null;
                pointers.Remove(id);
                return;
            }

            // move: enter/exit, then drag
            if (data.pointerEnter != current) { HandleEnterExit(data, current); data.pointerEnter = current; }
            if (data.pointerDrag == null) return;
            // Starting a drag only sets the flag here; Unity's module also sends a begin-drag
            // event to the drag target at this point.
            if (!data.dragging && ShouldStartDrag(data.pressPosition, data.position, es.pixelDragThreshold, data.useDragThreshold))
                data.dragging = true;
            if (data.dragging && data.IsPointerMoving())
            {
                if (data.pointerPress != data.pointerDrag)
                {
                    ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);
                    data.eligibleForClick = false;
                    data.pointerPress = null;
                    data.rawPointerPress = null;
                }
                ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.dragHandler);
            }
        }

        static bool ShouldStartDrag(Vector2 pressPos, Vector2 currentPos, float threshold, bool useDragThreshold)
        {
            return !useDragThreshold || (pressPos - currentPos).sqrMagnitude >= threshold * threshold;
        }

        /// <summary>Exit the objects no longer under the pointer, enter the new ones (as Unity's HandlePointerExitAndEnter).</summary>
        static void HandleEnterExit(PointerEventData data, GameObject newEnter)
        {
            if (newEnter == null || data.pointerEnter == null)
            {
                foreach (GameObject h in data.hovered.ToArray()) ExecuteEvents.Execute(h, data, ExecuteEvents.pointerExitHandler);
                data.hovered.Clear();
                if (newEnter == null) { data.pointerEnter = null; return; }
            }
            if (data.pointerEnter == newEnter) return;
            Transform common = null;
            if (data.pointerEnter != null)
                for (Transform t = data.pointerEnter.transform; t != null && common == null; t = t.parent)
                    if (newEnter.transform.IsChildOf(t)) common = t;
            if (data.pointerEnter != null)
            {
                for (Transform t = data.pointerEnter.transform; t != null && t != common; t = t.parent)
                {
                    ExecuteEvents.Execute(t.gameObject, data, ExecuteEvents.pointerExitHandler);
                    data.hovered.Remove(t.gameObject);
                }
            }
            for (Transform t = newEnter.transform; t != null && t != common; t = t.parent)
            {
                ExecuteEvents.Execute(t.gameObject, data, ExecuteEvents.pointerEnterHandler);
                if (!data.hovered.Contains(t.gameObject)) data.hovered.Add(t.gameObject);
            }
        }
    }

    public partial class StandaloneInputModule : PointerInputModule
    {
    }

    public partial class EventSystem : UIBehaviour
    {
        static readonly List<EventSystem> systems = new List<EventSystem>();
        static EventSystem()
        {
            Host.AfterUpdate += ProcessAll;
            Host.ResetHooks += () => { systems.Clear(); Host.AfterUpdate += ProcessAll; };
        }

        public static EventSystem current
        {
            get { systems.RemoveAll(s => s.destroyed); return systems.Count > 0 ? systems[0] : null; }
            set { int i = systems.IndexOf(value); if (i > 0) { systems.RemoveAt(i); systems.Insert(0, value); } }
        }

        internal override void OnEnableInternal() { if (!systems.Contains(this)) systems.Add(this); }
        internal override void OnDisableInternal() { systems.Remove(this); }

        [NonSerialized] GameObject selected;
        [NonSerialized] bool selecting;
        public int pixelDragThreshold { get; set; } = 10;
        public GameObject currentSelectedGameObject { get { return selected; } }
        public bool alreadySelecting { get { return selecting; } }
        public BaseInputModule currentInputModule { get { return GetComponents<BaseInputModule>().FirstOrDefault(m => m.isActiveAndEnabled); } }

        static void ProcessAll()
        {
            EventSystem es = current;
            if (es == null || !es.isActiveAndEnabled) return;
            BaseInputModule module = es.currentInputModule;
            if (module == null) return;
            try { module.Process(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        public void SetSelectedGameObject(GameObject selected) { SetSelectedGameObject(selected, new BaseEventData(this)); }
        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (selecting) { Debug.LogError("Attempting to select " + selected + " while already selecting an object."); return; }
            selecting = true;
            // Only the old object hears of the change. Unity also sends a select event to the new
            // one, which this stub never does.
            if (selected != this.selected)
            {
                ExecuteEvents.Execute(this.selected, pointer, ExecuteEvents.deselectHandler);
                this.selected = selected;
            }
            selecting = false;
        }
        internal void DeselectIfSelectionChanged(BaseEventData data)
        {
            // Any selection is cleared on every press here, while Unity keeps it when the pressed
            // object's nearest select handler is the object already selected.
            if (selected != null) SetSelectedGameObject(null, data);
        }

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            // No raycaster component is asked here, so only UI Graphics can be hit. Unity's
            // EventSystem collects hits from every active raycaster, such as a PhysicsRaycaster on
            // a camera, and sorts them together.
            UIRaycast.Raycast(eventData.position, raycastResults);
            for (int i = 0; i < raycastResults.Count; i++) { RaycastResult rr = raycastResults[i]; rr.index = i; raycastResults[i] = rr; }
        }

        public override string ToString() { return "<b>Selected:</b>" + currentSelectedGameObject; }
    }

    /// <summary>The UI part of RaycastAll (the stand-in needs no GraphicRaycaster; the canvas's one is the result's module when present).</summary>
    internal static partial class UIRaycast
    {
        internal static void Raycast(Vector2 screenPos, List<RaycastResult> results)
        {
            var order = new Dictionary<Transform, int>();
            int n = 0;
            foreach (GameObject root in Host.Roots())
                foreach (Transform t in root.transform.SelfAndDescendants()) order[t] = n++;
            var found = new List<(RaycastResult r, bool overlay, int sorting, int depth)>();
            foreach (var kv in order)
            {
                Transform t = kv.Key;
                if (!t.gameObject.activeInHierarchy || !(t is RectTransform rt)) continue;
                foreach (Component c in t.gameObject.components)
                {
                    if (!(c is UI.Graphic g) || c.destroyed || !g.isActiveAndEnabled || !g.raycastTarget) continue;
                    Canvas canvas = g.canvas;
                    if (canvas == null || !canvas.isActiveAndEnabled) continue;
                    Canvas sortCanvas = canvas;
                    while (!sortCanvas.isRootCanvas && !sortCanvas.overrideSorting) sortCanvas = sortCanvas.transform.parent.GetComponentInParent<Canvas>();
                    Canvas root = canvas.rootCanvas;
                    bool overlay = root.renderMode == RenderMode.ScreenSpaceOverlay;
                    Camera cam = overlay ? null : root.worldCamera;
                    if (!overlay && cam == null) { overlay = true; }
                    if (!RectTransformUtility.RectangleContainsScreenPoint(rt, screenPos, cam)) continue;
                    if (!CanvasGroup.AllowAll(t, cg => cg.blocksRaycasts)) continue;
                    if (!g.Raycast(screenPos, cam)) continue;
                    float dist = 0f; Vector3 wp = new Vector3(screenPos.x, screenPos.y, t.position.z);
                    if (cam != null)
                    {
                        RectTransformUtility.ScreenPointToWorldPointInRectangle(rt, screenPos, cam, out wp);
                        dist = Vector3.Distance(cam.transform.position, wp);
                    }
                    var r = new RaycastResult
                    {
                        gameObject = g.gameObject, module = root.GetComponent<UI.GraphicRaycaster>(), distance = dist, depth = kv.Value,
                        sortingLayer = sortCanvas.sortingLayerID, sortingOrder = sortCanvas.sortingOrder,
                        screenPosition = screenPos, worldPosition = wp, worldNormal = -t.forward
                    };
                    found.Add((r, overlay, sortCanvas.sortingOrder, kv.Value));
                    break;
                }
            }
            // Sorting layer and distance are stored but play no part in this order. Unity's
            // comparer ranks by sorting layer before sortingOrder and breaks depth ties by
            // distance.
            results.AddRange(found.OrderByDescending(f => f.overlay).ThenByDescending(f => f.sorting).ThenByDescending(f => f.depth).Select(f => f.r));
        }
    }

    // ---------------------------------------------------------------- ExecuteEvents
    public static partial class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static T ValidateEventData<T>(BaseEventData data) where T : class
        {
            if (!(data is T t)) throw new ArgumentException("Invalid type: " + data?.GetType() + " passed to event expecting " + typeof(T));
            return t;
        }

        public static readonly EventFunction<IPointerEnterHandler> pointerEnterHandler = (h, d) => h.OnPointerEnter(ValidateEventData<PointerEventData>(d));
        public static readonly EventFunction<IPointerExitHandler> pointerExitHandler = (h, d) => h.OnPointerExit(ValidateEventData<PointerEventData>(d));
        public static readonly EventFunction<IPointerDownHandler> pointerDownHandler = (h, d) => h.OnPointerDown(ValidateEventData<PointerEventData>(d));
        public static readonly EventFunction<IPointerUpHandler> pointerUpHandler = (h, d) => h.OnPointerUp(ValidateEventData<PointerEventData>(d));
        public static readonly EventFunction<IInitializePotentialDragHandler> initializePotentialDrag = (h, d) => h.OnInitializePotentialDrag(ValidateEventData<PointerEventData>(d));
        public static readonly EventFunction<IDragHandler> dragHandler = (h, d) => h.OnDrag(ValidateEventData<PointerEventData>(d));
        public static readonly EventFunction<IUpdateSelectedHandler> updateSelectedHandler = (h, d) => h.OnUpdateSelected(d);
        public static readonly EventFunction<IDeselectHandler> deselectHandler = (h, d) => h.OnDeselect(d);

        static List<T> Handlers<T>(GameObject go) where T : IEventSystemHandler
        {
            var list = new List<T>();
            if (go == null || !go.activeInHierarchy) return list;
            foreach (Component c in go.components.ToArray())
                if (c is T h && !c.destroyed && (!(c is Behaviour b) || b.isActiveAndEnabled)) list.Add(h);
            return list;
        }

        /// <summary>Calls the handlers of type T on the object; true when there was at least one.</summary>
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            List<T> handlers = Handlers<T>(target);
            foreach (T h in handlers)
            {
                try { functor(h, eventData); }
                catch (Exception e) { Debug.LogException(e); }
            }
            return handlers.Count > 0;
        }

        /// <summary>Executes on the first object up the hierarchy that handles T and returns it.</summary>
        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
        {
            if (root == null) return null;
            for (Transform t = root.transform; t != null; t = t.parent)
                if (Execute(t.gameObject, eventData, callbackFunction)) return t.gameObject;
            return null;
        }

        public static bool CanHandleEvent<T>(GameObject go) where T : IEventSystemHandler { return Handlers<T>(go).Count > 0; }

        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            if (root == null) return null;
            for (Transform t = root.transform; t != null; t = t.parent)
                if (CanHandleEvent<T>(t.gameObject)) return t.gameObject;
            return null;
        }
    }
}
