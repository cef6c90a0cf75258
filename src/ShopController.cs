/*
 * Runs a cosmetics shop: it builds three rows of items from serialized sprite and price lists,
 * keeps which items are bought and worn in a SkinObject saved as JSON under the "skin_stage"
 * PlayerPrefs key, and spends or adds coins kept under "key_coin". Awake calls InitializeShop to
 * build the rows once. Each OnEnable reloads the saved state, refreshes the item marks and the
 * worn pieces on skinObj, and rereads the coin balance. PreviewAtIndex handles an item click and
 * stores its index in clickatIndex for UnlockSkin to buy. OnDisable clears the preview and
 * highlights, and Update turns playerShop one degree per frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Obfuscator.Attribute.DoNotObfuscateClass]
[Obfuscator.Attribute.DoNotObfuscateMethodBody]
public class ShopController : MonoBehaviour
{
    [SerializeField]
    private GameObject playerShop;
    [SerializeField]
    private MeshRenderer CatPreview;
    [SerializeField]
    private Text textNumofSkin;
    [SerializeField]
    private GameObject btnUnlock;
    [SerializeField]
    private Camera cam;
    [SerializeField]
    private GameObject ContentListItem;
    [SerializeField]
    private GameObject groupItemPrefab;
    [SerializeField]
    private List<Sprite> listHat;
    [SerializeField]
    private List<Sprite> listScraf;
    [SerializeField]
    private List<Sprite> listNose;
    /// <summary>
    /// Several things describe the same piece and share one index: row i of this list, listPrice,
    /// listItemObj and listMatSkin, child i of skinObj, and skin.listSkinComponent[i]. Their orders
    /// must match.
    /// </summary>
    private List<List<Sprite>> listItem = new List<List<Sprite>>();
    /// <summary>
    /// Indexed [component][material] and filled only by UpdateListMaterial. PreviewModel and
    /// PreviewAtIndex read it, so it must be set before a worn or clicked piece is shown.
    /// </summary>
    private List<Material[]> listMatSkin = new List<Material[]>();
    /// <summary>
    /// Item objects indexed [row][column]. Their children are used by position: child 1 holds the
    /// icon and, as its own child 0, the worn mark. Child 2 is the click highlight, and children 3
    /// and 4 are hidden once the item is bought.
    /// </summary>
    private List<List<GameObject>> listItemObj = new List<List<GameObject>>();
    private List<List<int>> listPrice = new List<List<int>>();
    [SerializeField]
    private GameObject skinObj;
    [SerializeField]
    private Material[] catMatPreview;
    /// <summary>
    /// Index into catMatPreview, wrapped at both ends by NextSkin and PreviousSkin.
    /// </summary>
    private int indexSkinPlayer;
    [SerializeField]
    private Text shopCoin;
    private int currentCoin;
    [SerializeField]
    private List<int> listHatPrice;
    [SerializeField]
    private List<int> listScrafPrice;
    [SerializeField]
    private List<int> listNosePrice;
    private string[] Name = new string[] { "Hat", "Scaf", "Nose" };
    /// <summary>
    /// Row in x and column in y of the last item passed to PreviewAtIndex; UnlockSkin buys that
    /// item.
    /// </summary>
    private Vector2 clickatIndex;
    private SkinObject skin;
    private SceneController sceneController;

    public void RefreshShopOnEnable()
    {
        InitSkinOjbectToString();
        UpdateCoin();
    }

    public void UpdateCoin()
    {
        // PlayerPrefs.GetInt returns 0 when the key is absent, so a new player starts with no
        // coins.
        currentCoin = PlayerPrefs.GetInt("key_coin");
        shopCoin.text = currentCoin.ToString();
    }

    public void UpdateListMaterial()
    {
        listMatSkin = GetComponentInParent<InitSkinComponent>().MaterialGroups;
    }

    public void InitializeShop()
    {
        sceneController = GetComponentInParent<SceneController>();
        // The order here (listHat, listScraf, listNose) sets the component index used everywhere
        // else. The price rows are added in the same order.
        listItem.Add(listHat);
        listItem.Add(listScraf);
        listItem.Add(listNose);
        listPrice.Add(listHatPrice);
        listPrice.Add(listScrafPrice);
        listPrice.Add(listNosePrice);
        // The rows need the lists filled above; OnOpenShop then clears any highlight on the new
        // items.
        GenarateItem();
        OnOpenShop();
    }

    private void GenarateItem()
    {
        // One row per component. The columns come from the prefab's child count, so listPrice[i]
        // and listItem[i] need at least that many entries or the indexing below throws.
        for (int i = 0; i < 3; i++)
        {
            List<GameObject> listItemObjAtIndex = new List<GameObject>();

            GameObject row = Instantiate(groupItemPrefab, new Vector3(0, 0, 0), Quaternion.identity);
            // The row is parented while keeping its world position, so its local transform is
            // reset afterwards to sit at the content origin with unit scale and no rotation.
            row.transform.SetParent(ContentListItem.transform, true);

            row.transform.localScale = new Vector3(1, 1, 1);
            row.transform.localPosition = new Vector3(0, 0, 0);
            row.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));

            for (int j = 0; j < row.transform.childCount; j++)
            {

                // (row, column) is the pair PreviewAtIndex reads back as component index and
                // material index.
                row.transform.GetChild(j).GetComponent<ItemController>().index = new Vector2(i, j);
                row.transform.GetChild(j).GetComponent<ItemController>().SetPrice(listPrice[i][j]);
                row.transform.GetChild(j).GetChild(1).GetComponent<Image>().sprite = listItem[i][j];
                listItemObjAtIndex.Add(row.transform.GetChild(j).gameObject);

            }
            listItemObj.Add(listItemObjAtIndex);
        }
    }

    private void InitSkinOjbectToString()
    {
        // On first run, builds a default state of three components, none bought and none worn,
        // each with listSkin [0, 1, 2]. An indexDefault of -1 means no choice yet.
        if (!PlayerPrefs.HasKey("skin_stage"))
        {
            skin = new SkinObject();
            List<int> listIndexSkin = new List<int>();

            for (int i = 0; i < 3; i++)
            {
                listIndexSkin.Add(i);
            }

            SkinObject.SkinComponent newHat = new SkinObject.SkinComponent("Hat", listIndexSkin, new List<int>(), false, -1);
            SkinObject.SkinComponent newSraf = new SkinObject.SkinComponent("Sraf", listIndexSkin, new List<int>(), false, -1);
            SkinObject.SkinComponent newNose = new SkinObject.SkinComponent("Nose", listIndexSkin, new List<int>(), false, -1);

            List<SkinObject.SkinComponent> newlistSkinComponent = new List<SkinObject.SkinComponent>();

            newlistSkinComponent.Add(newHat);
            newlistSkinComponent.Add(newSraf);
            newlistSkinComponent.Add(newNose);

            skin.listSkinComponent = newlistSkinComponent;


            // Saved at once so later enables load the stored state instead of rebuilding it.
            string json = LitJson.JsonMapper.ToJson(skin);
            PlayerPrefs.SetString("skin_stage", json);
        }
        else
        {
            string jsonString = PlayerPrefs.GetString("skin_stage");
            skin = LitJson.JsonMapper.ToObject<SkinObject>(jsonString);
        }
        // Runs after either branch, so the item marks and worn pieces reflect the state just
        // loaded or created.
        UnlockObjectHasbought();
    }

    private void PreviewModel()
    {
        for (int i = 0; i < skin.listSkinComponent.Count; i++)
        {
            // A piece is shown only when a material was chosen and it is worn. For example,
            // indexDefault 2 with isUse true shows child i with listMatSkin[i][2].
            if (skin.listSkinComponent[i].indexDefault != -1 && skin.listSkinComponent[i].isUse)
            {
                skinObj.transform.GetChild(i).gameObject.SetActive(true);
                var thisObject = skinObj.transform.GetChild(i);
                thisObject.GetComponent<MeshRenderer>().sharedMaterial = listMatSkin[i][skin.listSkinComponent[i].indexDefault];
            }
            else
            {
                skinObj.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    private void UnlockObjectHasbought()
    {

        // The columns visited come from the saved listSkin.Count, so listItemObj[i] needs at least
        // that many items.
        for (int i = 0; i < skin.listSkinComponent.Count; i++)
        {
            for (int j = 0; j < skin.listSkinComponent[i].listSkin.Count; j++)
            {

                // Bought columns have children 4 and 3 hidden.
                if (skin.listSkinComponent[i].listBought.Contains(j))
                {
                    listItemObj[i][j].transform.GetChild(4).gameObject.SetActive(false);
                    listItemObj[i][j].transform.GetChild(3).gameObject.SetActive(false);
                }
                int indexSkinDefaultOfSkinObject = skin.listSkinComponent[i].indexDefault;
                bool isUse = skin.listSkinComponent[i].isUse;
                // Only the worn column of a row gets its mark and every other column's mark is
                // turned off, so changing the choice clears the old mark.
                if (isUse && indexSkinDefaultOfSkinObject == j)
                {
                    var iconBox = listItemObj[i][j].transform.GetChild(1);
                    iconBox.GetChild(0).gameObject.SetActive(true);

                }
                else
                {
                    var iconBox = listItemObj[i][j].transform.GetChild(1);
                    iconBox.GetChild(0).gameObject.SetActive(false);
                }
            }
        }
        PreviewModel();
    }


    public void OnShopDisabled()
    {

        OnOpenShop();

    }

    /// <summary>
    /// Resets the view to the first cat material, hides every piece on skinObj, and returns
    /// highlighted, enlarged items to normal. The hidden pieces come back on enable, because
    /// OnEnable's refresh reaches PreviewModel after this has run from Awake or OnDisable.
    /// </summary>
    public void OnOpenShop()
    {
        btnUnlock.SetActive(false);
        indexSkinPlayer = 0;
        CatPreview.sharedMaterial = catMatPreview[indexSkinPlayer];
        UpdateTextNofSkin();
        for (int i = 0; i < skinObj.transform.childCount; i++)
        {
            skinObj.transform.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < listItemObj.Count; i++)
        {
            for (int j = 0; j < listItemObj[i].Count; j++)
            {
                listItemObj[i][j].transform.GetChild(2).gameObject.SetActive(false);
                listItemObj[i][j].transform.localScale = new Vector3(1, 1, 1);
            }
        }
    }

    private void UpdateTextNofSkin()
    {
        // Shows a 1-based position: index 2 of five materials gives "3/5".
        this.textNumofSkin.GetComponent<Text>().text = (indexSkinPlayer + 1) + "/" + catMatPreview.Length;
    }

    public void NextSkin()
    {
        // Wraps forward: with five materials, index 4 goes to 0.
        if (indexSkinPlayer >= catMatPreview.Length - 1)
        {
            indexSkinPlayer = 0;
        }
        else
        {
            indexSkinPlayer++;
        }
        CatPreview.sharedMaterial = catMatPreview[indexSkinPlayer];

        UpdateTextNofSkin();
    }

    public void PreviousSkin()
    {
        // Wraps backward: index 0 goes to the last material.
        if (indexSkinPlayer <= 0)
        {
            indexSkinPlayer = catMatPreview.Length - 1;
        }
        else
        {
            indexSkinPlayer--;
        }
        CatPreview.sharedMaterial = catMatPreview[indexSkinPlayer];
        UpdateTextNofSkin();
    }

    public void PreviewAtIndex(Vector2 v)
    {
        clickatIndex = v;
        int indexOfComponent = (int)v.x;
        int indexOfMaterialinComponent = (int)v.y;

        // The piece is tried on with the clicked material right away, whether or not it is owned.
        skinObj.transform.GetChild(indexOfComponent).gameObject.SetActive(true);
        var thisObject = skinObj.transform.GetChild(indexOfComponent);


        thisObject.GetComponent<MeshRenderer>().sharedMaterial = listMatSkin[indexOfComponent][indexOfMaterialinComponent];

        // Only the clicked column in this row is highlighted and enlarged to 1.1, and the rest are
        // reset. Other rows keep their state.
        for (int j = 0; j < listItemObj[indexOfComponent].Count; j++)
        {
            if (j == indexOfMaterialinComponent)
            {
                listItemObj[indexOfComponent][j].transform.GetChild(2).gameObject.SetActive(true);

                // iTween punches child 3 by (1.05, 1.05, 1) over half a second.
                iTween.PunchScale(listItemObj[indexOfComponent][j].transform.GetChild(3).gameObject, new Vector3(1.05f, 1.05f, 1f), .5f);
                listItemObj[indexOfComponent][j].transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
            }
            else
            {
                listItemObj[indexOfComponent][j].transform.GetChild(2).gameObject.SetActive(false);
                listItemObj[indexOfComponent][j].transform.localScale = new Vector3(1, 1, 1);
            }
        }

        // If the item is not owned, the saved choice stays unchanged and the unlock button is
        // offered; UnlockSkin resolves it through clickatIndex.
        if (!skin.listSkinComponent[indexOfComponent].listBought.Contains(indexOfMaterialinComponent))
        {
            btnUnlock.SetActive(true);
        }
        else
        {
            // If the item is owned, each pass either sets indexDefault to the clicked column with
            // isUse true, or flips isUse when the clicked column already is indexDefault.
            for (int i = 0; i < skin.listSkinComponent.Count; i++)
            {
                if (skin.listSkinComponent[indexOfComponent].indexDefault == indexOfMaterialinComponent)
                {
                    skin.listSkinComponent[indexOfComponent].isUse = !skin.listSkinComponent[indexOfComponent].isUse;
                }
                else
                {
                    skin.listSkinComponent[indexOfComponent].indexDefault = indexOfMaterialinComponent;
                    skin.listSkinComponent[indexOfComponent].isUse = true;
                }
            }


            // The change is saved before the refresh, so UnlockObjectHasbought and PreviewModel
            // draw the stored state.
            PlayerPrefs.SetString("skin_stage", LitJson.JsonMapper.ToJson(skin));
            UnlockObjectHasbought();
            btnUnlock.SetActive(false);
        }


    }

    public void UnlockSkin()
    {
        int indexOfComponent = (int)clickatIndex.x;
        int indexOfMaterialinComponent = (int)clickatIndex.y;

        // Buys the last clicked item. With 120 coins and a price of 50, 70 remain and are saved to
        // "key_coin" at once. With 30 coins, a toast is shown and nothing else changes.
        int price = listPrice[indexOfComponent][indexOfMaterialinComponent];
        if (currentCoin < price)
        {
            AndroidHelper.ShowAndroidToast("Sorry, you do not have enough coin!", false);
            return;
        }

        currentCoin -= price;
        PlayerPrefs.SetInt("key_coin", currentCoin);
        shopCoin.text = currentCoin.ToString();
        
        btnUnlock.SetActive(false);
        // The check keeps listBought free of duplicates.
        if(!skin.listSkinComponent[indexOfComponent].listBought.Contains(indexOfMaterialinComponent))
        {
            skin.listSkinComponent[indexOfComponent].listBought.Add(indexOfMaterialinComponent);
        }
        // A purchase also equips the item, so the refresh shows it as worn on the model.
        skin.listSkinComponent[indexOfComponent].isUse = true;
        skin.listSkinComponent[indexOfComponent].indexDefault = indexOfMaterialinComponent;
        PlayerPrefs.SetString("skin_stage", LitJson.JsonMapper.ToJson(skin));
        UnlockObjectHasbought();

    }

    public void UpdatePlayerRotation()
    {
        RotatePlayer();
    }

    void RotatePlayer()
    {
        playerShop.transform.Rotate(new Vector3(0, -1, 0));
    }

    public void GetReward()
    {
        // The integer Random.Range excludes its upper bound, so the reward is 10 to 19 coins.
        int random = UnityEngine.Random.Range(10,20);

        StartCoroutine(AnimationAddScore(0.01f, random));
    }

    /// <summary>
    /// Counts the reward up one coin per step, waiting t seconds between steps and saving after
    /// each. Coins already added stay saved if the count stops early. For example, 15 coins at 0.01
    /// s take about 0.15 s plus frame time.
    /// </summary>
    IEnumerator AnimationAddScore(float t, int max)
    {
        for (int i = 0; i < max; i++)
        {
            currentCoin++;
            shopCoin.text = currentCoin.ToString();
            PlayerPrefs.SetInt("key_coin", currentCoin);
            yield return new WaitForSeconds(t);
        }
    }

    private void OnEnable()
    {
        RefreshShopOnEnable();
    }

    private void Awake()
    {
        InitializeShop();
    }

    private void OnDisable()
    {
        OnShopDisabled();
    }

    private void Update()
    {
        UpdatePlayerRotation();
    }

    /// <summary>
    /// The state saved as JSON, with one SkinComponent per row. listSkin holds the column indices
    /// and listBought the bought ones. indexDefault is the chosen column (-1 for none) and isUse
    /// says whether it is worn.
    /// </summary>
    public class SkinObject
    {
        public List<SkinComponent> listSkinComponent { get; set; }

        public class SkinComponent
        {
            public SkinComponent(string name, List<int> listSkin, List<int> listBought, bool isUse, int indexDefault)
            {
                this.name = name;
                this.listSkin = listSkin;
                this.listBought = listBought;
                this.isUse = isUse;
                this.indexDefault = indexDefault;
            }

            public SkinComponent()
            {
            }

            public string name { get; set; }
            public List<int> listSkin { get; set; }
            public List<int> listBought { get; set; }
            public bool isUse { get; set; }
            public int indexDefault { get; set; }
        }
    }
}
