/*
 * Draws a screen-space label that follows one enemy. A ShowFor method activates the label, sets
 * the text of child 0 from listNameScr and the image under it to a flag, and records the target
 * and the EnemyMovement above it. Each LateUpdate then shows or hides child 0 by the target's
 * active state, moves the label to the target's screen point, and sets the fill of child 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyName : MonoBehaviour
{
    public Transform enemyTarget;
    public ListName listNameScr;
    [SerializeField] private EnemyMovement enemyMovement;

    void Awake()
    {
        ClearState();
    }
    public void ClearState()
    {
    }
    public void ShowForTarget(Transform enemyTransform)
    {
        this.gameObject.SetActive(true);
        transform.GetChild(0).GetComponent<Text>().text = listNameScr.GenarateName();
        enemyTarget = enemyTransform;
        enemyMovement = enemyTransform.GetComponentInParent<EnemyMovement>();
        transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = CountryFlags.GetRandomFlag();
    }
    public void ShowForEnemy(Transform enemyTransform)
    {
        this.gameObject.SetActive(true);
        transform.GetChild(0).GetComponent<Text>().text = listNameScr.GenarateName();
        enemyTarget = enemyTransform;
        enemyMovement = enemyTransform.GetComponentInParent<EnemyMovement>();
        transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = CountryFlags.GetRandomFlag();
    }

    /// <summary>
    /// LateUpdate runs after every Update, so the label uses the target's position after this
    /// frame's movement.
    /// </summary>
    private void LateUpdate()
    {
        UpdateLabel();
    }
    public void UpdateLabel()
    {
        if (enemyTarget == null)
        {
            transform.GetChild(0).gameObject.SetActive(false);
            return;
        }
        if (!enemyTarget.gameObject.activeInHierarchy)
        {
            transform.GetChild(0).gameObject.SetActive(false); // am em nay
        }
        else
        {
            transform.GetChild(0).gameObject.SetActive(true); // hien em nay
        }
        if (enemyTarget != null)
        {
            transform.position = Camera.main.WorldToScreenPoint(enemyTarget.position);
            FillStamina();
        }
    }
    void FillStamina()
    {
        float lastTime = enemyMovement.lastTimeActiveSkill;
        if (lastTime < 0)
        {
            lastTime = 0;
        }
        // Negative times count as 0, and 10 seconds empties the bar: a lastTime of 4 gives 1 - 0.4
        // = 0.6. Values above 10 give a negative number, which Unity's fillAmount clamps to 0.
        transform.GetChild(1).GetComponent<Image>().fillAmount = 1 - lastTime / 10f;
    }
}
