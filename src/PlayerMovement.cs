/*
 * Drives the player's cat, which is a Rigidbody moved by setting its velocity each frame. Awake
 * caches the needed components, Start applies the saved skin, and every Update moves the cat
 * forward along its facing, which drag gestures set through EasyTouch. When the cat hits an object
 * with a particular tag, it records the direction and the other object's AttackRange and switches
 * to the Hitted state. After the Infomation timer stops, ApplyKnockback pushes the cat away until
 * KnockbackDuration passes. A downward raycast each frame ends the round when the surface below
 * carries another particular tag.
 */
using System;
using UnityEngine;

public partial class PlayerMovement : MonoBehaviour
{
    private Rigidbody rig;
    [SerializeField] private MeshRenderer catMesh;
    [SerializeField] private GameObject crown;

    public Transform ballModel;

    private Vector3 hitDirection;
    private float hittedTime;


    SceneController sceneController;
	Infomation myInformation;

    GameObject lastEnemy;
    float enemyPower;

    GameManager gameManager;
    AudioController audioController;

    public void SetUpPlayer()
    {
        CacheComponents();
    }
    /// <summary>
    /// GetComponentInParent searches this object first and then its ancestors, so the controllers
    /// can sit on any parent of the player. Every later method relies on these cached references.
    /// </summary>
    private void CacheComponents(){
        rig = GetComponent<Rigidbody>();
        playerState = PlayerState.Normal;
        sceneController = GetComponentInParent<SceneController>();
        myInformation = GetComponent<Infomation>();
        gameManager = GetComponentInParent<GameManager>();
        audioController = GetComponentInParent<AudioController>();
    }

    public void ResetState()
    {
        
    }

    public void RotateTowardDrag(TouchSnapshot touch)
    {
        // The drag vector comes from the difference between the two touch positions. Atan2(x, y)
        // measures the angle from screen-up, so dragging up faces the cat along the camera's heading.
        Vector2 direction = touch.screenPosition - touch.startPosition;
        float heading = Mathf.Atan2(direction.x, direction.y)*Mathf.Rad2Deg + Camera.main.transform.eulerAngles.y;
        transform.rotation = Quaternion.Euler(Vector3.up * heading);
    }

    private void OnDestroy() {
        
    }

    public void ApplyMaterialOnStart()
    {
        ApplySkinMaterial();
    }

    private void ApplySkinMaterial()
    {
        // The saved material is assigned as a shared asset reference, so no per-renderer material
        // copy is created.
        catMesh.sharedMaterial = gameManager.GetSavedSkinMaterial();
    }

    public void UpdatePlayer()
    {
        Move();
        CheckFall();
        if (crown.activeSelf)
        {
            // The crown turns 2 degrees about its local z axis on each frame.
            crown.transform.Rotate(new Vector3(0,0,2));
        }
    }
    private void Move(){
         // While play is off or the game is over, horizontal speed is zeroed but y is kept, so
         // gravity still acts.
         if(!sceneController.isPLay || sceneController.isGameOver){
			rig.velocity = new Vector3(0,rig.velocity.y,0);
			return;
		}
        switch (playerState)
        {
            case PlayerState.Normal:
                // TransformDirection(forward) is the cat's unit facing vector, so horizontal speed
                // equals TargetSpeed. The current vertical velocity is kept.
                Vector3 forceDirection = transform.TransformDirection(Vector3.forward) * myInformation.TargetSpeed;
                rig.velocity = new Vector3(forceDirection.x, rig.velocity.y, forceDirection.z);
                break;
            case PlayerState.Hitted:
                // While the Infomation timer runs, a hit does not push the cat, and it keeps
                // moving forward. Because hittedTime does not advance here, the full knockback
                // still happens once the timer stops.
                if (myInformation.IsTimerRunning)
                {
                    Vector3 forwardVelocity = transform.TransformDirection(Vector3.forward) * myInformation.TargetSpeed;
                    rig.velocity = new Vector3(forwardVelocity.x, rig.velocity.y, forwardVelocity.z);
                    break;
                }
                ApplyKnockback();
                break;
            default:
                break;
        }
    }

    private void CheckFall()
    {

        RaycastHit hit;
        // The ray looks at most 20 units straight down.
        if (Physics.Raycast(transform.localPosition, Vector3.down, out hit, 20))
		{
            // The isWin and isGameOver checks stop a round that is already decided from being
            // ended again.
            if (hit.collider.CompareTag(CipherStrings.Decrypt("PQdSsGLyeQEseW5oUQ+Xu7TP2WqC1fdFXJD8KTrI573STtKfZIMVKE/g5PRLfYD/MfpLlA/4+whoPXnLv2lzby4VQc5JiCRCCGInfTkSrO6mQhsYz32yIecZD1C1BvzbCw2i0EO46oKdys1H3jYI2+dbgY3V1IXa94NeuT8jCxw=", true))&&!sceneController.isWin && !sceneController.isGameOver)
            {
				SetIsDead();

                sceneController.GameOver();
            }
                       
		}
    }

    /// <summary>
    /// Leaves the Hitted state once hittedTime reaches myInformation.KnockbackDuration seconds.
    /// Knockback is still applied on that final frame.
    /// </summary>
    private void ApplyKnockback(){
        hittedTime += Time.deltaTime;
        if(hittedTime >= myInformation.KnockbackDuration){
            playerState = PlayerState.Normal;
        }
        // Knockback strength is the enemy's AttackRange minus this cat's Height. For example, 5 −
        // 2 gives a speed of 3 directly away from the enemy. If Height is larger, the result is
        // negative and pushes the cat toward the enemy.
        Vector3 forceDirection = -hitDirection * (enemyPower - myInformation.Height);
        // A Lerp factor of 0.5 moves the velocity halfway to the target on each frame. For
        // example, x goes 0 → 1.5 → 2.25 toward 3, so the push ramps in.
        rig.velocity = Vector3.Lerp(rig.velocity, new Vector3(forceDirection.x, rig.velocity.y, forceDirection.z), 0.5f);
    }

    private void OnTriggerEnter(Collider c) {
        if(c.CompareTag(CipherStrings.Decrypt("XfgoQZt4B/ipsgq6aUbWykzO9S87+qdXJMFwNsFs956GNkvgmhWhedmOws8erUSR0kbwP48ovo75eQbydID6L18/CsOY5aPSAc08a75plXw+WGwlH6jcObEVkMk3QUiCzAeH8nA0cOStAibB5wqhHluzpGn4xba4eFmxHjKJcSk=", true)))
        {
            gameManager.ShowDeathEffect(transform.localPosition);
        }
    }

    void Awake(){
        SetUpPlayer();
    }

    void OnEnable()
    {
        ResetState();
        // Subscribing here makes every EasyTouch drag call RotateTowardDrag.
        HedgehogTeam.EasyTouch.EasyTouch.On_Drag += RotateTowardDrag;
    }

    void Start()
    {
        ApplyMaterialOnStart();
    }

    void Update()
    {
        UpdatePlayer();
    }

    public void RotateTowardDragScaled(TouchSnapshot touch)
    {
        // This uses the same heading calculation as RotateTowardDrag.
        Vector2 direction = touch.screenPosition - touch.startPosition;
        float heading = Mathf.Atan2(direction.x, direction.y)*Mathf.Rad2Deg + Camera.main.transform.eulerAngles.y;
        transform.rotation = Quaternion.Euler(Vector3.up * heading);
    }

    void OnCollisionEnter(Collision col) {
        if(col.gameObject.CompareTag(CipherStrings.Decrypt("kNR/ZVMY6lKZ+kmJTJfAT4EqtowEIv7x7MoWyO1s91a5ikf+gPOLBf4bFkUCuRFV7RPa5jELVH3EC10QDn8zEVr34eiVySlExev4l8mmim6GRidCgasEzZRcgUzJarj4hBcuuklsHUxA9aPY1D1Z9hHZ6MOtGybDLz3eMZkF2Eo=", true)))
        {
            lastEnemy = col.gameObject;
            // The direction points from the cat to the enemy. ApplyKnockback negates it to push
            // the cat away.
            hitDirection = col.transform.position - transform.position;
            hitDirection = Vector3.Normalize(hitDirection);
            playerState = PlayerState.Hitted;
            hittedTime = 0f;
            // The enemy must carry an Infomation component. Its AttackRange becomes the knockback
            // strength.
            enemyPower = lastEnemy.GetComponent<Infomation>().AttackRange;
            myInformation.BoostTimer = 0;

            // The hit effect is placed at the first contact point.
            var contactPoint = col.contacts[0].point;

            gameManager.PlayHitEffectAt(contactPoint);

            audioController.PlaySound(0, false);

        }else if(col.gameObject.CompareTag(CipherStrings.Decrypt("GqhA4pDJiecb3CXf1hhYAcH0Q8Hjuqi8LGFD2R4Yes8im5cfjjWpIwbcn6rAC4plxzbVKq2llfZK59mrgIusORznVVir5buSLJBM9nOJEozOzGPVOon1XvdWg13X5FsQAEUu/z0NXx6NS9GEN3IerWTEHBY/HF2zhNn7ottq/LY=", true)))
        {
            // A collision with the second tag deactivates the whole player object.
            gameObject.SetActive(false);
        }
    }
    private void SetIsDead(){
		myInformation.IsDead = true;
	}

}
