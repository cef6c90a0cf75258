using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Firebase.Analytics;
using Facebook.Unity;
using UnityEngine.Purchasing;
using LitJson;

public class SceneController : MonoBehaviour
{
    [SerializeField] private bool isSetting;
    public static bool isMuteMusic = false, isMuteSound = false;
    public bool isPLay, isGameOver, isDemo, isWin;
    static bool isReset;

    [Header("Game Object")]
    public GameObject Player;

    Infomation playerInfor;
    GameManager gameManager;
    UIManager uiManager;
    AudioController audioController;
    CameraController cameraController;

    public GameObject UiButton, UIStartGame, CanvasMove, SettingObj, UiGamePlay;
    [SerializeField] GameObject UiGameEnd, ChooseSkin;
    [SerializeField] MeshRenderer CatPreview;
    [SerializeField] GameObject gameCanvas;
    [SerializeField] GameObject shopController;
    [SerializeField] GameObject cameraObj;
    [SerializeField] GameObject guideCanvas;
    public GameObject dialogMoreCoin;
    GroundController groundController;
    float waitTimeSkillActive, maxTimeWaitActiveSkill = 10, delayShowMss = 2;
    bool quitBool, blockActiveSkill;

    public int indexMap;

    private void Awake()
    {
        InitializeScene();
    }

    public void InitializeScene()
    {
        gameManager = GetComponentInChildren<GameManager>();
        groundController = GetComponentInChildren<GroundController>();
        playerInfor = Player.GetComponent<Infomation>();
        uiManager = GetComponent<UIManager>();
        cameraController = GetComponentInChildren<CameraController>();
        audioController = GetComponent<AudioController>();
        initSkinComponent = GetComponent<InitSkinComponent>();

        shopController.SetActive(false);

        MusicController(true);
        SoundController(true);

        RemoveAdsObj.SetActive(false);
        UiGamePlay.SetActive(false);
        UiGameEnd.SetActive(false);
        UiButton.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);

        ads = GameObject.Find("AdsManager").GetComponent<AdsManager>();
        ratenow = GameObject.Find("RateMeNow").GetComponent<RateMeNow>();
        streamVideo = GameObject.Find("StreamPrefab").GetComponent<StreamVideo>();
        configEnemy = GameObject.Find("AdsManager").GetComponent<ConfigEnemy>();

        ChooseSkin.SetActive(true);
        indexSkinPlayer = PlayerPrefs.GetInt(key_skin_player);
        CatPreview.sharedMaterial = gameManager.CatMat[indexSkinPlayer];

        initSkinComponent.RegisterMaterials();

        LoadSkin();
        UpdateNumOfSkin();
    }
    // Start is called before the first frame update
    void Start()
    {
        StartScene();
    }

    public void StartScene()
    {
        if (!isReset)
        {
            DemoMap();
        }
        else
        {
            Play();
        }
    }
    public void CloseGuide()
    {
               
        PlayerPrefs.SetString("guide", "guided");

        guideCanvas.SetActive(false);
        UIStartGame.SetActive(true);
        UiGameEnd.SetActive(false);
        UiButton.SetActive(true);
        Camera.main.transform.GetChild(0).gameObject.SetActive(true);
        ChooseSkin.SetActive(true);
        CanvasMove.SetActive(false);
        UiButton.transform.GetChild(0).gameObject.SetActive(true);
        UiButton.transform.GetChild(1).gameObject.SetActive(false);
        waitTimeSkillActive = 0;
        uiManager.UpdateTimeBar(0);
        isSetting = false;
        Player.transform.localRotation = Quaternion.Euler(0, 0, 0);
        enemyCount = NumOfEnemy();

        FirebaseAnalytics.LogEvent("Click_Play", "Play", 1);
         Camera.main.transform.GetChild(0).gameObject.SetActive(false);

        audioController.PlayBackgroundMusic();
        StopAllCoroutines();
        gameManager.ReturnEnemiesToPool();
        groundController.ActivateRandomMap(enemyCount);
        gameManager.targetPoint.LoadTargetsForMap();
        gameManager.SpawnEnemies(enemyCount);
        UiButton.transform.GetChild(0).gameObject.SetActive(false);
        UiButton.transform.GetChild(1).gameObject.SetActive(true);
        CanvasMove.SetActive(true);
        isDemo = false;
        isWin = false;
        isGameOver = false;
        Player.SetActive(true);
        UIStartGame.SetActive(false);
        Player.GetComponent<Rigidbody>().isKinematic = false;
        StartCoroutine(AllowEnemyMove(1));
        Resources.UnloadUnusedAssets();
        Player.transform.GetChild(4).gameObject.SetActive(false);


        isReset = true;
        UiGamePlay.SetActive(true);

        uiManager.UpdateTextKillPlay(0);
        ChooseSkin.SetActive(false);

        GetComponentInChildren<PlayerName>().UpdateNameLabel();

        PlayerPrefs.SetInt(key_skin_player, indexSkinPlayer);

        streamVideo.StopVideo();
    }


    void ActiveAds()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            LoadScene();
           
        }

        else if (!ads.isActiveAndEnabled)
        {
            ads.enabled = true;
            LoadScene();
        }
        else
        {       
            ads.ShowInterstitialIfReady();
        }
    }
    void DetectError()
    {
        if (SceneManager.sceneCount >2)
        {
            SceneManager.LoadScene(0);
            print("error");
        }
    }

    void DemoMap()
    {
        enemyCount = NumOfEnemy();
        isDemo = true;
        Player.SetActive(false);
        CanvasMove.SetActive(false);
        UiButton.transform.GetChild(1).gameObject.SetActive(false);
        groundController.ActivateRandomMap(enemyCount);
        gameManager.targetPoint.LoadTargetsForMap();
        gameManager.SpawnEnemies(enemyCount);
        gameManager.GetComponent<GroundController>().ActivateMatchingPoint();
        StartCoroutine(GenForeverDemo(5));
        cameraController.StartFocusDelay();

    }

    IEnumerator GenForeverDemo(float t)
    {
        while (isDemo)
        {
            yield return new WaitForSeconds(t);

            if(gameManager.enemyPool.listUsed.Count <=1)
            {
                enemyCount = NumOfEnemy();
                gameManager.ReturnEnemiesToPool();
                groundController.ActivateRandomMap(enemyCount);
                gameManager.targetPoint.LoadTargetsForMap();
                gameManager.SpawnEnemies(enemyCount);
                gameManager.GetComponent<GroundController>().ActivateMatchingPoint();
                Resources.UnloadUnusedAssets();
            }
        }
    }
    int NumOfEnemy()
    {
        enemyCount = Random.Range(configEnemy.SpawnDelay, configEnemy.SpawnCount);

        return enemyCount;
    }
    // Update is called once per frame
    void Update()
    {
        UpdateGameState();
    }

    public void UpdateGameState()
    {
        if (isGameOver||isDemo)
        {
            QuitGame();
        }

        CountTimeToActiveSkill();

        DetectWin();
    }
    void QuitGame()
    {
        delayShowMss -= Time.deltaTime;

        if(delayShowMss < 0)
        {
            quitBool = false;
        }


        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (quitBool)
            {                
                Application.Quit();
                print("App quit");
            }
            else
            {
                AndroidHelper.ShowAndroidToast("Press back again to quit",false);

                delayShowMss = 2;

                quitBool = true;
            }
        }
    }

    public void PlayAgain()
    {
        PlayerPrefs.SetInt(key_skin_player, indexSkinPlayer);

        ActiveAds();

    }


    public void LoadScene()
    {
        SceneManager.UnloadSceneAsync(1);
        SceneManager.LoadScene(1, LoadSceneMode.Additive);
    }
    public void Play()
    {
        timePlay++;
        if(timePlay == 5)
        {
            FacebookLogEvent.LogLevelEvent(1);
        }
        if (!PlayerPrefs.HasKey("guide"))
        {
            guideCanvas.SetActive(true);
            UIStartGame.SetActive(false);
            UiGameEnd.SetActive(false);
            Camera.main.transform.GetChild(0).gameObject.SetActive(false);
            ChooseSkin.SetActive(false);
            CanvasMove.SetActive(true);
            UiButton.transform.GetChild(0).gameObject.SetActive(false);
            UiButton.transform.GetChild(1).gameObject.SetActive(true);
            uiManager.UpdateTimeBar(100);

            return;
        }
        guideCanvas.SetActive(false);
        UIStartGame.SetActive(true);
        UiGameEnd.SetActive(false);
        UiButton.SetActive(true);
        Camera.main.transform.GetChild(0).gameObject.SetActive(true);
        ChooseSkin.SetActive(true);
        CanvasMove.SetActive(false);
        UiButton.transform.GetChild(0).gameObject.SetActive(true);
        UiButton.transform.GetChild(1).gameObject.SetActive(false);
        isSetting = false;
        Player.transform.localRotation = Quaternion.Euler(0, 0, 0);

        enemyCount = NumOfEnemy();

        FirebaseAnalytics.LogEvent("Click_Play", "Play", 1);
        Camera.main.transform.GetChild(0).gameObject.SetActive(false);

        audioController.PlayBackgroundMusic();
        StopAllCoroutines();
        gameManager.ReturnEnemiesToPool();
        groundController.ActivateRandomMap(enemyCount);



        gameManager.targetPoint.LoadTargetsForMap();
        gameManager.SpawnEnemies(enemyCount);
        UiButton.transform.GetChild(0).gameObject.SetActive(false);
        UiButton.transform.GetChild(1).gameObject.SetActive(true);
        CanvasMove.SetActive(true);
        isDemo = false;
        isWin = false;
        isGameOver = false;
        Player.SetActive(true);
        UIStartGame.SetActive(false);
        Player.GetComponent<Rigidbody>().isKinematic = false;
        StartCoroutine(AllowEnemyMove(1));
        Resources.UnloadUnusedAssets();
        Player.transform.GetChild(4).gameObject.SetActive(false);


        isReset = true;
        UiGamePlay.SetActive(true);

        uiManager.UpdateTextKillPlay(0);
        ChooseSkin.SetActive(false);


        GetComponentInChildren<PlayerName>().UpdateNameLabel();

        PlayerPrefs.SetInt(key_skin_player, indexSkinPlayer);

       streamVideo.StopVideo();
    }

    IEnumerator AllowEnemyMove(float time)
    {
        yield return new WaitForSeconds(time);
        gameManager.GetComponent<GroundController>().ActivateMatchingPoint();
        isPLay = !isPLay;
    }
    void DetectWin()
    {
        if (Player.activeSelf && !isWin && gameManager.enemyParent.transform.childCount == 0)
        {
            Player.GetComponent<Rigidbody>().isKinematic = true;
            isWin = true;
            audioController.StopBackgroundMusic();
            audioController.PlaySound(2,false);
            Player.transform.GetChild(4).gameObject.SetActive(true);
            UiGameEnd.SetActive(true);
            CanvasMove.SetActive(false);
            UiGamePlay.SetActive(false);
            Player.transform.localRotation = Quaternion.Euler(0, 180, 0);
            UiButton.transform.GetChild(0).gameObject.SetActive(true);
            UiButton.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
            UiButton.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
            UiButton.transform.GetChild(1).gameObject.SetActive(false);
            uiManager.UpdateTopPlayer(1, Player.GetComponent<Infomation>().HitCount);

            FirebaseAnalytics.LogEvent("Player_top_win", "top_1_at_" + enemyCount, 1);
            FirebaseAnalytics.LogEvent("Player_kill_win", "kill_count_"+Player.GetComponent<Infomation>().HitCount+"_num_"+enemyCount, Player.GetComponent<Infomation>().HitCount);

            streamVideo.PlayVideoOnReady();

            ratenow.onPlayStore();
        }               
    }

    public void GameOver()
    {
        isGameOver = true;
        audioController.StopBackgroundMusic();
        audioController.PlaySound(1,true);

        Handheld.Vibrate();

        UiGameEnd.SetActive(true);
        CanvasMove.SetActive(false);
        UiButton.transform.GetChild(0).gameObject.SetActive(true);
        UiButton.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
        UiButton.transform.GetChild(1).gameObject.SetActive(false);
        UiButton.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);



        uiManager.UpdateTopPlayer(gameManager.enemyPool.listUsed.Count+1, Player.GetComponent<Infomation>().HitCount);

        FirebaseAnalytics.LogEvent("Player_top_Lose", "top_" + (gameManager.enemyPool.listUsed.Count + 1) + "_num_" + enemyCount, gameManager.enemyPool.listUsed.Count + 1);
        FirebaseAnalytics.LogEvent("Player_kill_Lose", "kill_" + Player.GetComponent<Infomation>().HitCount + "_num_" + enemyCount, Player.GetComponent<Infomation>().HitCount);


        UiGamePlay.SetActive(false);
        ChooseSkin.SetActive(true);
        Camera.main.transform.GetChild(0).gameObject.SetActive(true);

        streamVideo.PlayVideoOnReady();
    }

    void CountTimeToActiveSkill()
    {
        if(!isPLay || isGameOver || isWin)
        {
            return;
        }

        waitTimeSkillActive += Time.deltaTime;

        if(waitTimeSkillActive < maxTimeWaitActiveSkill)
        {
            blockActiveSkill = true;
        }
        else
        {
            waitTimeSkillActive = maxTimeWaitActiveSkill;
            blockActiveSkill = false;
        }

        float fillPercent = waitTimeSkillActive * (100 / maxTimeWaitActiveSkill);

        uiManager.UpdateTimeBar(fillPercent);
    }

    //Timer button event
    public void ActiveSkill()
    {
        if (!blockActiveSkill && isPLay)
        {
            playerInfor.BeginTemporaryBoost();
            waitTimeSkillActive = 0;
            audioController.PlaySound(4,false);
        }
    }
    

    public void btnSetting()
    {
        if (!isSetting)
        {
            SettingObj.transform.GetChild(0).GetComponent<Animator>().SetTrigger("active");
            
        }
        else
        {
            SettingObj.transform.GetChild(0).GetComponent<Animator>().SetTrigger("disactive");

        }

        isSetting = !isSetting;
    }
    private string rate_id_android = "YOUR_ANDROID_PACKAGE_ID";
    private string rate_id_ios = "YOUR_IOS_APP_ID";
    public void RateUs()
    {
        #if UNITY_ANDROID 
        Application.OpenURL("market://details?id=" + rate_id_android);
        
        #else
        Application.OpenURL("itms-apps://itunes.apple.com/app/id" + rate_id_ios);
        #endif
    }
    public void MusicController(bool isStart)
    {
        if (!isStart)
        {
            if (!isMuteMusic)
            {
                btnMusic.GetComponent<Image>().sprite = musiscSprite[1];
            }
            else
            {
                btnMusic.GetComponent<Image>().sprite = musiscSprite[0];
            }
            isMuteMusic = !isMuteMusic;
        }
        else
        {
            if (!isMuteMusic)
            {
                btnMusic.GetComponent<Image>().sprite = musiscSprite[0];
            }
            else
            {
                btnMusic.GetComponent<Image>().sprite = musiscSprite[1];
            }
        }
    }

    public void SoundController(bool isStart)
    {
        if (!isStart)
        {
            if (!isMuteSound)
            {
                btnSound.GetComponent<Image>().sprite = soundSprite[1];
               
            }
            else
            {
                btnSound.GetComponent<Image>().sprite = soundSprite[0];
              
            }
            isMuteSound = !isMuteSound;
        }
        else
        {
            if (!isMuteSound)
            {
                btnSound.GetComponent<Image>().sprite = soundSprite[0];
               
            }
            else
            {
                btnSound.GetComponent<Image>().sprite = soundSprite[1];
              

            }
        }
    }
    [Header("Sound & Music")]
    public GameObject btnMusic;
    public GameObject btnSound;

    [SerializeField] Sprite[] musiscSprite;
    [SerializeField] Sprite[] soundSprite;

    private AdsManager ads;
    private RateMeNow ratenow;
    private StreamVideo streamVideo;
    private ConfigEnemy configEnemy;

    int indexSkinPlayer, enemyCount;
    InitSkinComponent initSkinComponent;
    [HideInInspector] public string key_skin_player = "player_skin";

    void UpdateNumOfSkin()
    {
        ChooseSkin.transform.GetChild(2).GetComponent<Text>().text = (indexSkinPlayer + 1) + "/" + gameManager.CatMat.Length ;
    }

    public void NextSkin()
    {
        if (indexSkinPlayer >= gameManager.CatMat.Length - 1)
            indexSkinPlayer = 0;
        else
            indexSkinPlayer++;

        CatPreview.sharedMaterial = gameManager.CatMat[indexSkinPlayer];
        UpdateNumOfSkin();
    }

    public void PreviousSkin()
    {
        if (indexSkinPlayer <= 0)
            indexSkinPlayer = gameManager.CatMat.Length - 1;
        else
            indexSkinPlayer--;
        CatPreview.sharedMaterial = gameManager.CatMat[indexSkinPlayer];
        UpdateNumOfSkin();
    }


    public void OpenShop()
    {
        streamVideo.StopVideo();
        isSetting = !isSetting;
        CanvasMove.SetActive(false);
        gameCanvas.SetActive(false);
        cameraObj.SetActive(false);
        shopController.GetComponent<ShopController>().UpdateListMaterial();
        shopController.SetActive(true);
    }

    public void CloseShop()
    {
        
        
        gameCanvas.SetActive(true);
        cameraObj.SetActive(true);
        shopController.SetActive(false);
        uiManager.ShowShopBtnEven();
        LoadSkin();
    }

    ShopController.SkinObject skin = new ShopController.SkinObject();
    public bool[] skinUsed = new bool[3];
    public int[] indexSkin = new int[3] { -1, -1, -1 };

    void LoadSkin()
    {
        if (PlayerPrefs.HasKey("skin_stage"))
        {
            skin = JsonMapper.ToObject<ShopController.SkinObject>(PlayerPrefs.GetString("skin_stage"));
            for (int i = 0; i < skin.listSkinComponent.Count; i++)
            {
                skinUsed[i] = skin.listSkinComponent[i].isUse;
                indexSkin[i] = skin.listSkinComponent[i].indexDefault;
            }
        }

        GameObject listMenuSkinComponent = Camera.main.transform.GetChild(0).GetChild(0).GetChild(0).gameObject;
        GameObject listHeadComponent = Player.transform.GetChild(2).GetChild(0).gameObject;

        for (int i = 0; i < skinUsed.Length; i++)
        {
            if (skinUsed[i])
            {
                listMenuSkinComponent.transform.GetChild(i).gameObject.SetActive(true);
                listMenuSkinComponent.transform.GetChild(i).GetComponent<MeshRenderer>().sharedMaterial = initSkinComponent.MaterialGroups[i][skin.listSkinComponent[i].indexDefault];

                listHeadComponent.transform.GetChild(i).gameObject.SetActive(true);
                listHeadComponent.transform.GetChild(i).GetComponent<MeshRenderer>().sharedMaterial = initSkinComponent.MaterialGroups[i][skin.listSkinComponent[i].indexDefault];

                continue;
            }
            listMenuSkinComponent.transform.GetChild(i).gameObject.SetActive(false);
            listHeadComponent.transform.GetChild(i).gameObject.SetActive(false);
        }
    }





    //REWARD

    public void ShowDialogMoreCoin()
    {
        dialogMoreCoin.SetActive(true);
    }

    public void ShowReward()
    {
        ads.ShowReward();
    }

    public void CancelReward()
    {
        dialogMoreCoin.SetActive(false);
    }

    public void GetReward()
    {
        shopController.GetComponent<ShopController>().GetReward();
    }

    public void RemoveAds()
    {
        RemoveNow();
    }

    public GameObject RemoveAdsObj;
    void OpenDialogRemoveAds()
    {
        RemoveAdsObj.SetActive(true);
    }

    public void CloseDialogRemoveAds()
    {
        RemoveAdsObj.SetActive(false);
    }

    public void RemoveNow()
    {
        IAP iap = GameObject.Find("AdsCanvas").GetComponent<IAP>();
        iap.BuyRemoveAds();
    }

    public void RestorePurchased()
    {
        IAP iap = GameObject.Find("AdsCanvas").GetComponent<IAP>();
        iap.RestorePurchases();
    }

    static int timePlay=0;
}
