using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// HUD and end-screen texts on the SceneController root: skill bar, kill count, people alive,
/// final rank, and the shop button.
/// </summary>
public class UIManager : MonoBehaviour
{
    public string key_player_name = "player_name";
    [SerializeField] Image timeBar;
    [SerializeField] Text textKillPlay, textNumPeople, textTop, textKillEnd;
    [SerializeField] GameObject btnShop;

    /// <summary>
    /// v runs from 0 to 100; 100 means the skill is ready.
    /// </summary>
    public void UpdateTimeBar(float v)
    {
        timeBar.fillAmount = v / 100f;
    }

    public void UpdateTextKillPlay(int kill)
    {
        textKillPlay.text = kill.ToString();
    }

    /// <summary>
    /// Cats still alive, the player included.
    /// </summary>
    public void UpdateTextNumPeople(int num)
    {
        textNumPeople.text = num.ToString();
    }

    public void UpdateTopPlayer(int top, int kill)
    {
        textTop.text = "#" + top;
        textKillEnd.text = kill.ToString();
    }

    public void ShowShopBtnEven()
    {
        btnShop.SetActive(true);
    }
}
