/*
 * Holds one character's movement speed, attack range and height, plus its hit count and body
 * scale. RegisterHit grows the body by tween and recomputes the stats from indexPerson and
 * ParentManager.numOfEnemy. BeginTemporaryBoost raises the stats for a short time, and Boosted,
 * run every frame, restores the saved values when the timer ends. OnEnable resets everything.
 * Start caches the parent GameManager and UIManager, which RegisterHit and Boosted need.
 */
using UnityEngine;

public class Infomation : MonoBehaviour
{
    [Header("Body Component")]
    public float BodyGrowth;
    public int HitCount;
    public float KnockbackDuration;
    public float TargetSpeed;
    private float savedSpeed;
    private float timerVaccine = (0);
    private Transform bodyTransform;
    public bool IsDead;
    public bool IsTimerRunning;
    public float SavedAttackRange;
    public float SavedHeight;
    public GameManager ParentManager;
    public bool ScalePending;
    public GameObject VariantRoot;
    private UIManager uiManager;
    private float baseKnockbackDuration = 0.4f;
    public float BoostTimer = 0.2f;
    private float baseSpeed = 1.8f;
    public float AttackRange = 5f;
    public float Height = 3f;

    /// <summary>
    /// Runs on every enable, so a re-enabled object starts from base stats. The saved copies match,
    /// so a boost that ends restores these values.
    /// </summary>
    public void ResetValues()
    {
        transform.localScale = new Vector3(1, 1, 1);
        BodyGrowth = 0.25f;
        AttackRange = 5f;
        Height = 3f;
        HitCount = 0;
        KnockbackDuration = baseKnockbackDuration;
        TargetSpeed = baseSpeed;
        savedSpeed = TargetSpeed;
        IsDead = false;
        SavedAttackRange = AttackRange;
        SavedHeight = Height;
    }
    private void OnEnable()
    {
        ResetValues();
    }
    private void Start()
    {
        CacheComponents();
    }
    public void CacheComponents()
    {
        bodyTransform = GetComponent<Transform>();
        ParentManager = GetComponentInParent<GameManager>();
        uiManager = GetComponentInParent<UIManager>();
    }
    void GrowUp()
    {
        // Applies once per set flag: tweens to scale 4, sets fixed higher stats, and scales
        // BodyGrowth by 0.25 per enemy.
        if (ScalePending)
        {
            Vector3 finalSize = new Vector3(1, 1, 1) * 4;
            iTween.ScaleTo(gameObject, finalSize, 0.5f);
            BodyGrowth = ParentManager.numOfEnemy * 0.25f;
            TargetSpeed = 2.6f;
            AttackRange = 7f;
            Height = 4.5f;
            ScalePending = false;
        }

    }

    // Update is called once per frame
    void Update()
    {
        UpdateTimers();
    }
    public void UpdateTimers()
    {
        Boosted();
    }
    public void RegisterHit(float indexPerson)
    {
        // With indexPerson 0.5 and numOfEnemy 10, the scale is 1 + 2·3/10 = 1.6.
        Vector3 finalSize = new Vector3(1, 1, 1) * (1 + indexPerson / 0.25f * 3 / ParentManager.numOfEnemy);
        iTween.ScaleTo(gameObject, finalSize, 0.5f);
        HitCount++;
        // The CompareTag result picks whether the kill counter text is updated.
        if (gameObject.CompareTag(CipherStrings.Decrypt("A4jsatBr/LvTVFq5pbvxN+XW5m6xDZ5eJyMj8JBdNtqL4vMtAQAjY9mzK/ew3EThUmI+XpN1ibCWg3asCc+0yptK9iow1+T+96paRVKnV2norvYoXwvEpijI76XyWGQKmXyQBqQ7qVNz/hyz49PDSc+4siICTXqtzn9+ngJdbLg=", true)) == true)
        {
            uiManager.UpdateTextKillPlay(HitCount);
        }
        float cal = indexPerson / 0.25f;
        // During a boost only the saved values change, so the boosted stats hold and the new ones
        // take effect when the timer ends. For 0.5 and 10: speed 2.1, range 5.7, height 3.3.
        if (IsTimerRunning)
        {
            savedSpeed = baseSpeed + 1.5f / ParentManager.numOfEnemy * (indexPerson / 0.25f);
            SavedAttackRange = 5 + cal * 3.5f / ParentManager.numOfEnemy;
            SavedHeight = 3 + cal * 1.5f / ParentManager.numOfEnemy;
        }
        else
        {
            TargetSpeed = baseSpeed + 1.5f / ParentManager.numOfEnemy * (indexPerson / 0.25f);
            AttackRange = 5 + cal * 3.5f / ParentManager.numOfEnemy;
            Height = 3 + cal * 1.5f / ParentManager.numOfEnemy;
        }
        ActivateRandomVariant();
        uiManager.UpdateTextNumPeople(ParentManager.enemyPool.listUsed.Count + 1);
    }

    public float GetMultiplier()
    {
        return 1;
    }
    void Boosted()
    {
        if (IsTimerRunning)
        {
            BoostTimer -= Time.deltaTime;
            // Restores the saved stats, clears the running flag and plays the speed-up effect at
            // the local position.
            if (BoostTimer < 0f)
            {
                TargetSpeed = savedSpeed;
                AttackRange = SavedAttackRange;
                Height = SavedHeight;
                IsTimerRunning = false;
                ParentManager.PlaySpeedUpEffect(bodyTransform.localPosition);
            }
        }
    }

    /// <summary>
    /// Saves the current stats first so they come back once BoostTimer (0.5 s) runs out. Calling
    /// this again mid-boost restarts the timer and keeps the values saved by the first call.
    /// </summary>
    public void BeginTemporaryBoost()
    {
        if (!IsTimerRunning)
        {
            savedSpeed = TargetSpeed;
            SavedAttackRange = AttackRange;
            SavedHeight = Height;
        }
        IsTimerRunning = true;
        BoostTimer = 0.5f;
        TargetSpeed = 8;
        AttackRange = 10;
        Height = 3;
    }
    public void ActivateRandomVariant()
    {
        // Enables exactly one randomly chosen child. With no children the loop does nothing.
        int indexSkin = Random.Range(0, VariantRoot.transform.childCount);
        for (int i = 0; i < VariantRoot.transform.childCount; i++)
        {
            GameObject child = VariantRoot.transform.GetChild(i).gameObject;
            if (indexSkin == i)
            {
                child.SetActive(true);
            }
            else
            {
                child.SetActive(false);
            }
        }
    }
}
