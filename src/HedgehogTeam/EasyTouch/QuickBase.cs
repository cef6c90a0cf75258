/*
 * Holds shared settings for touch-driven components and turns a single number into a change to the
 * attached object. ApplyMovement and ApplyMovementFixed take an axis mask from GetAxisVector and
 * scale it by the value. They then rotate, translate or rescale the transform according to
 * ActionMode, sending translation through MoveController when one is assigned. Awake caches any
 * Rigidbody or Rigidbody2D along with its kinematic flag. Start calls InitializeTouchLayers, which
 * picks a collider kind from the components present and adds this object's layer to the EasyTouch
 * picking masks. The group methods enable or disable components whose GroupName matches, either on
 * this object or, for swipes, across the scene.
 */
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public partial class QuickBase : MonoBehaviour
    {
        public float SpeedMultiplier = 1f;
        /// <summary>
        /// Compared by exact, case-sensitive string equality in every group method; a null name
        /// matches only other null names.
        /// </summary>
        public string GroupName;

        public bool IsMultiFinger;
        public bool UseLocalSpace;
        public bool IsLooping;

        public bool IsGlobalTouch;
        public bool AutoRegister;
        /// <summary>
        /// When assigned, both translation modes call Move on it instead of moving this transform,
        /// while rotation and scale ignore it.
        /// </summary>
        public CharacterController MoveController;

        public bool IsRelative;

        #region private members

        protected int CurrentIndex = -1;

        /// <summary>
        /// Filled by CacheBodies. Each kinematic flag holds the body's isKinematic value as read at
        /// caching time and stays false when that body is absent.
        /// </summary>
        protected Rigidbody CachedBody;
        protected bool WasKinematic3D;
        protected Rigidbody2D CachedBody2D;
        protected bool WasKinematic2D;

        /// <summary>
        /// The value is applied exactly as given, with no SpeedMultiplier or frame-time scaling
        /// here. Example: with ActionAxis XY and value 2, Rotate turns the object by (2, 2, 0)
        /// degrees in world space.
        /// </summary>
        protected void ApplyMovement(float value)
        {
            Vector3 axe = GetAxisVector();

            switch(ActionMode)
            {
                case QuickBase.MoveMode.Rotate:
                    transform.Rotate(axe * value, Space.World);
                    break;
                case QuickBase.MoveMode.RotateLocal:
                    transform.Rotate(axe * value, Space.Self);
                    break;
                case QuickBase.MoveMode.Translate:
                    if (MoveController == null)
                    {
                        transform.Translate(axe * value, Space.World);
                    }
                    else
                    {
                        // The axis mask is already a world-space direction, so it goes to
                        // CharacterController.Move unchanged.
                        Vector3 dirTra = ((axe) * value);
                        MoveController.Move(dirTra);    
                    }
                    break;
                case QuickBase.MoveMode.TranslateLocal:
                    if (MoveController == null)
                    {
                        transform.Translate(axe * value, Space.Self);
                    }
                    else
                    {
                        // CharacterController.Move expects world-space motion, so the local axis
                        // is first converted through the controller's own transform, which need
                        // not be this object's transform.
                        Vector3 dirTra = MoveController.transform.TransformDirection(axe) * value;
                        MoveController.Move(dirTra);    
                    }
                    break;
                case QuickBase.MoveMode.Scale:
                    // Adds to the scale rather than multiplying it: value 0.5 on axis X turns a
                    // scale of (1, 1, 1) into (1.5, 1, 1).
                    transform.localScale += axe * value;
                    break;
            }
        }

        #endregion

        #region Monobehaviour Functions

        /// <summary>
        /// Caching here makes the bodies and their kinematic flags available before OnEnable and
        /// Start run.
        /// </summary>
        private void Awake()
        {
            CacheBodies();
        }

        /// <summary>
        /// An override that skips the base call leaves the EasyTouch picking masks without this
        /// object's layer.
        /// </summary>
        public virtual void Start()
        {
            InitializeTouchLayers();
        }

        public virtual void OnEnable()
        {
            HandleEnable();
        }

        public virtual void OnDisable()
        {
            HandleDisable();
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Each call overwrites both stored kinematic flags with the current values. Unity's
        /// implicit bool check treats a missing or destroyed component as false, so its flag is
        /// left as before.
        /// </summary>
        public void CacheBodies()
        {
            CachedBody = GetComponent<Rigidbody>();
            if (CachedBody)
            {
                WasKinematic3D = CachedBody.isKinematic;
            }

            CachedBody2D = GetComponent<Rigidbody2D>();
            if (CachedBody2D)
            {
                WasKinematic2D = CachedBody2D.isKinematic;
            }  
        }

        /// <summary>
        /// Disables every QuickSwipe returned by FindObjectsOfType, except those whose GroupName
        /// equals groupName and that sit on this same GameObject. Example with groupName "A": a
        /// group "A" swipe on another object is disabled, and so is a group "B" swipe on this
        /// object.
        /// </summary>
        public void DisableOtherSwipes(string groupName)
        {
            QuickSwipe[] swipes = FindObjectsOfType(typeof(QuickSwipe)) as QuickSwipe[];
            foreach(QuickSwipe swp in swipes)
            {
                if (swp.GroupName != groupName || (swp.GroupName == groupName && swp.gameObject != this.gameObject))
                {
                    swp.enabled = false;
                }
            }
        }

        public void HandleEnable()
        {

        }

        public void HandleDisable()
        {

        }

        #endregion

        #region Private methods
        /// <summary>
        /// Returns a mask of ones, not a normalized vector. XYZ is (1, 1, 1) with length about
        /// 1.73, so multi-axis moves travel further than single-axis ones for the same value.
        /// </summary>
        protected Vector3 GetAxisVector()
        {
            Vector3 axe = Vector3.zero;
            switch (ActionAxis)
            {
                case QuickBase.AxisKind.X:
                    axe = new Vector3(1, 0, 0);
                    break;
                case QuickBase.AxisKind.Y:
                    axe = new Vector3(0, 1, 0);
                    break;
                case QuickBase.AxisKind.Z:
                    axe = new Vector3(0, 0, 1);
                    break;
                case QuickBase.AxisKind.XY:
                    axe = new Vector3(1, 1, 0);
                    break;
                case QuickBase.AxisKind.XYZ:
                    axe = new Vector3(1, 1, 1);
                    break;
                case QuickBase.AxisKind.XZ:
                    axe = new Vector3(1, 0, 1);
                    break;
                case QuickBase.AxisKind.YZ:
                    axe = new Vector3(0, 1, 1);
                    break;
            }

            return axe;
        }

        /// <summary>
        /// Uses the same mode and axis mapping as ApplyMovement, so a change to that mapping needs
        /// the same change here.
        /// </summary>
        protected void ApplyMovementFixed(float value)
        {
            Vector3 axe = GetAxisVector();

            switch(ActionMode)
            {
                case QuickBase.MoveMode.Rotate:
                    transform.Rotate(axe * value, Space.World);
                    break;
                case QuickBase.MoveMode.RotateLocal:
                    transform.Rotate(axe * value, Space.Self);
                    break;
                case QuickBase.MoveMode.Translate:
                    if (MoveController == null)
                    {
                        transform.Translate(axe * value, Space.World);
                    }
                    else
                    {
                        Vector3 dirTra = ((axe) * value);
                        MoveController.Move(dirTra);    
                    }
                    break;
                case QuickBase.MoveMode.TranslateLocal:
                    if (MoveController == null)
                    {
                        transform.Translate(axe * value, Space.Self);
                    }
                    else
                    {
                        Vector3 dirTra = MoveController.transform.TransformDirection(axe) * value;
                        MoveController.Move(dirTra);    
                    }
                    break;
                case QuickBase.MoveMode.Scale:
                    transform.localScale += axe * value;
                    break;
            }
        }

        /// <summary>
        /// Looks only at QuickBase components on this GameObject, including this one.
        /// </summary>
        public void EnableMatching(string groupName)
        {
            QuickBase[] bases = GetComponents<QuickBase>();
            foreach(QuickBase qb in bases)
            {
                if (qb.GroupName == groupName)
                {
                    qb.enabled = true;
                }
            }
        }

        /// <summary>
        /// Passing this component's own GroupName disables this component as well.
        /// </summary>
        public void DisableMatching(string groupName)
        {
            QuickBase[] bases = GetComponents<QuickBase>();
            foreach(QuickBase qb in bases)
            {
                if (qb.GroupName == groupName)
                {
                    qb.enabled = false;
                }
            }
        }

        /// <summary>
        /// Applies the same keep-only-this-object's-group rule as DisableOtherSwipes.
        /// </summary>
        public void DisableSwipesExcept(string groupName)
        {
            QuickSwipe[] swipes = FindObjectsOfType(typeof(QuickSwipe)) as QuickSwipe[];
            foreach(QuickSwipe swp in swipes)
            {
                if (swp.GroupName != groupName || (swp.GroupName == groupName && swp.gameObject != this.gameObject))
                {
                    swp.enabled = false;
                }
            }
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Matches on GroupName, not on the GameObject tag, just like DisableMatching.
        /// </summary>
        public void DisableByTag(string groupName)
        {
            QuickBase[] bases = GetComponents<QuickBase>();
            foreach(QuickBase qb in bases)
            {
                if (qb.GroupName == groupName)
                {
                    qb.enabled = false;
                }
            }
        }
        #endregion

        /// <summary>
        /// Matches on GroupName, not on the GameObject tag, just like EnableMatching.
        /// </summary>
        public void EnableByTag(string groupName)
        {
            QuickBase[] bases = GetComponents<QuickBase>();
            foreach(QuickBase qb in bases)
            {
                if (qb.GroupName == groupName)
                {
                    qb.enabled = true;
                }
            }
        }

        /// <summary>
        /// Returns a fixed vector for each ActionAxis value, or Vector3.zero for a value outside
        /// the enum. Unlike GetAxisVector, these results are not unit masks.
        /// </summary>
        protected Vector3 GetAxisOffset()
        {
            Vector3 axe = Vector3.zero;
            switch (ActionAxis)
            {
                case QuickBase.AxisKind.X:
                    axe = new Vector3(1437, 1454, -353);
                    break;
                case QuickBase.AxisKind.Y:
                    axe = new Vector3(1160, -168, -371);
                    break;
                case QuickBase.AxisKind.Z:
                    axe = new Vector3(-12, 1320, -721);
                    break;
                case QuickBase.AxisKind.XY:
                    axe = new Vector3(-971, 1467, -1301);
                    break;
                case QuickBase.AxisKind.XYZ:
                    axe = new Vector3(831, 1206, -92);
                    break;
                case QuickBase.AxisKind.XZ:
                    axe = new Vector3(1370, -246, 305);
                    break;
                case QuickBase.AxisKind.YZ:
                    axe = new Vector3(-126, 790, -293);
                    break;
            }

            return axe;
        }

        /// <summary>
        /// Turns on always-picking in EasyTouch, then registers this object's layer with the
        /// picking settings that match its collider kind.
        /// </summary>
        public void InitializeTouchLayers()
        {
            EasyTouch.SetAlwaysPicking(true);

            // Collider or Collider2d
            ColliderType = ColliderKind.Physics3D;
            // The checks run in the order Collider, Collider2D, CanvasRenderer, so an object with
            // both a 3D and a 2D collider is treated as 3D. With none of the three, it keeps the
            // Physics3D default set just above.
            if (GetComponent<Collider>() != null)
            {
                ColliderType = ColliderKind.Physics3D;
            }
            else if (GetComponent<Collider2D>() != null)
            {
                ColliderType = ColliderKind.Physics2D;
            }
            else if (GetComponent<CanvasRenderer>() != null)
            {
                ColliderType = ColliderKind.Interface;
            }
            

            switch (ColliderType)
            {
                case ColliderKind.Physics3D:
                    // Current layer mask
                    LayerMask ignoreMask = EasyTouch.GetPickLayerMask();

                    // Add the current layer to the mask
                    ignoreMask = ignoreMask | (1 << gameObject.layer);

                    // OR-ing sets only this layer's bit; for example, layer 8 adds 1 << 8 = 256.
                    // Repeated calls leave the mask unchanged because the bit is already set.
                    EasyTouch.SetPickLayerMask(ignoreMask);
                    break;
                case ColliderKind.Physics2D:
                    // Switches EasyTouch to 2D raycasts and extends the separate 2D pick layers in
                    // the same bitwise way.
                    EasyTouch.SetUse2DRaycast(true);

                    // Current layer mask for 2d collider
                    LayerMask ignoreMask2d = EasyTouch.GetPickLayers();

                    // Add the current layer to the mask
                    ignoreMask2d = ignoreMask2d | (1 << gameObject.layer);

                    EasyTouch.SetPickLayers(ignoreMask2d);
                    break;
                case ColliderKind.Interface:
                    EasyTouch.instance.EnableGuiPick = true;

                    EasyTouch.SetEnableGuiPick(false);
                    break;
            }

            // A global touch sets GUI picking on and then off again through SetEnableGuiPick,
            // regardless of which collider kind was found.
            if (IsGlobalTouch)
            {
                EasyTouch.instance.EnableGuiPick = true;

                EasyTouch.SetEnableGuiPick(false);
            }
        }

        /// <summary>
        /// Unity stores enum fields as their integer values, so reordering or inserting members
        /// shifts the saved settings of existing components.
        /// </summary>
        public enum MoveMode { Rotate, RotateLocal, Translate, TranslateLocal, Scale }
        public enum AxisKind { X, Y, Z, XY, XZ, YZ, XYZ }
        public enum ColliderKind { Physics3D, Physics2D, Interface }

        public MoveMode ActionMode;
        public AxisKind ActionAxis;
        /// <summary>
        /// Overwritten by InitializeTouchLayers at Start, so any value set in the Inspector is
        /// replaced.
        /// </summary>
        public ColliderKind ColliderType;
    }
}
