using UnityEngine;

/// <summary>
/// Enemy side of a round, the counterpart of PlayerMovement: runs at its Infomation speed toward
/// wander points from TargetPoint, boosts whenever its skill cooldown runs out, is knocked back
/// when another cat hits it, and when it falls off the map plays the death effect, goes back to
/// the pool and credits the cat that hit it last.
/// </summary>
public class EnemyMovement : MonoBehaviour
{
    /// <summary>
    /// Seconds left on the skill cooldown, from 10 down to 0; EnemyName draws it as a bar.
    /// </summary>
    public float lastTimeActiveSkill;
    [SerializeField] private MeshRenderer catMesh;
    private float maxTimeActiveSkill = 10;
    private Rigidbody rig;
    private Infomation myInformation;
    private SceneController sceneController;
    private GameManager gameManager;
    private UIManager uiManager;
    private PlayerState enemyState;
    private Vector3 goTarget;
    private Vector3 hitDirection;
    private float hittedTime;
    private float enemyPower;
    private Infomation lastEnemy;

    /// <summary>
    /// Called once per round after the enemy is placed under enemyParent, so the parent lookups
    /// are done here rather than in Awake, when the pool had not yet reparented it.
    /// </summary>
    public void Spawn()
    {
        rig = GetComponent<Rigidbody>();
        myInformation = GetComponent<Infomation>();
        sceneController = GetComponentInParent<SceneController>();
        gameManager = GetComponentInParent<GameManager>();
        uiManager = GetComponentInParent<UIManager>();
        enemyState = PlayerState.Normal;
        lastEnemy = null;
        catMesh.sharedMaterial = gameManager.GetRandomCatMaterial();
        lastTimeActiveSkill = Random.Range(0f, maxTimeActiveSkill);
        goTarget = gameManager.targetPoint.GetRandomGoTargetPosition();
    }

    void Update()
    {
        // Enemies run in a round once play is allowed, and always in the attract mode.
        if (!sceneController.isPLay && !sceneController.isDemo)
        {
            rig.velocity = new Vector3(0, rig.velocity.y, 0);
            return;
        }
        CountTimeToActiveSkill();
        Move();
        CheckFall();
    }

    void CountTimeToActiveSkill()
    {
        lastTimeActiveSkill -= Time.deltaTime;
        if (lastTimeActiveSkill <= 0)
        {
            myInformation.BeginTemporaryBoost();
            lastTimeActiveSkill = maxTimeActiveSkill;
        }
    }

    /// <summary>
    /// Like PlayerMovement.Move: a hit cat is knocked back unless its boost is running; otherwise
    /// it faces its wander point and runs forward, and picks the next point on arrival.
    /// </summary>
    void Move()
    {
        if (enemyState == PlayerState.Hitted && !myInformation.IsTimerRunning)
        {
            ApplyKnockback();
            return;
        }
        Vector3 direction = goTarget - transform.position;
        direction.y = 0;
        if (direction.magnitude < 0.5f)
        {
            goTarget = gameManager.targetPoint.GetRandomGoTargetPosition();
            return;
        }
        transform.rotation = Quaternion.LookRotation(direction);
        Vector3 forceDirection = transform.forward * myInformation.TargetSpeed;
        rig.velocity = new Vector3(forceDirection.x, rig.velocity.y, forceDirection.z);
    }

    void ApplyKnockback()
    {
        hittedTime += Time.deltaTime;
        if (hittedTime >= myInformation.KnockbackDuration)
        {
            enemyState = PlayerState.Normal;
        }
        Vector3 forceDirection = -hitDirection * (enemyPower - myInformation.Height);
        rig.velocity = Vector3.Lerp(rig.velocity, new Vector3(forceDirection.x, rig.velocity.y, forceDirection.z), 0.5f);
    }

    /// <summary>
    /// With no floor under it within 20 units the cat has left the map: it dies.
    /// </summary>
    void CheckFall()
    {
        if (!Physics.Raycast(transform.position, Vector3.down, 20))
        {
            Die();
        }
    }

    /// <summary>
    /// Back to the pool first, so the people count, the win check and the rank see one fewer;
    /// then the last cat that hit this one grows by its body growth.
    /// </summary>
    void Die()
    {
        myInformation.IsDead = true;
        gameManager.ShowDeathEffect(transform.position);
        gameManager.enemyPool.ReturnEnemy(gameObject);
        uiManager.UpdateTextNumPeople(gameManager.enemyPool.listUsed.Count + 1);
        if (lastEnemy != null && lastEnemy.gameObject.activeInHierarchy && !lastEnemy.IsDead)
        {
            lastEnemy.BodyGrowth += myInformation.BodyGrowth;
            lastEnemy.RegisterHit(lastEnemy.BodyGrowth);
        }
    }

    /// <summary>
    /// Any cat (a body with Infomation) that touches this one knocks it back by its AttackRange
    /// less this cat's Height, as PlayerMovement does.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        Infomation other = col.gameObject.GetComponent<Infomation>();
        if (other == null)
        {
            return;
        }
        lastEnemy = other;
        hitDirection = Vector3.Normalize(col.transform.position - transform.position);
        enemyState = PlayerState.Hitted;
        hittedTime = 0f;
        enemyPower = other.AttackRange;
        gameManager.PlayHitEffect(col.contacts[0].point);
    }
}
