/*
 * Builds 30 inactive EnemyName labels under this object in Awake, each linked to the ListName
 * found in the parents, and can hide them all again.
 */
using UnityEngine;

public class GenarateEnemyName : MonoBehaviour
{
    [SerializeField] private GameObject EnemyNamePrefab;
    private int limit = 30;
    void Awake()
    {
        PrepareLabels();
    }
    public void PrepareLabels()
    {
        CreateLabels();
    }
    void CreateLabels()
    {
        for (int i = 0; i < limit; i++)
        {
            GameObject newObj = Instantiate(EnemyNamePrefab);
            newObj.transform.SetParent(transform);
            // Reset after parenting: SetParent keeps the world scale, which would change the local
            // scale under a scaled parent.
            newObj.transform.localScale = new Vector3(1, 1, 1);
            newObj.SetActive(false);
            newObj.GetComponent<EnemyName>().listNameScr = GetComponentInParent<ListName>();
        }
    }
    public void HideLabels()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }
    public void HideAllLabels()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }
}
