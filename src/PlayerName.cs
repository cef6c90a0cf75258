/*
 * Keeps the player's name label above the player on screen and fills it with the stored player
 * name and a country flag. Child 0 holds the label's Text, and that child's own child 0 holds the
 * flag Image. Awake caches the UIManager, and both label-filling methods need it for the
 * PlayerPrefs key.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerName : MonoBehaviour
{
    public GameObject Player;
    UIManager uIManager;
    public void CacheUIManager()
    {
        uIManager = GetComponentInParent<UIManager>();
    }

    public void UpdateNameLabel()
    {
        var name = string.Empty;
        // If no name has been saved under the UIManager's key, a default name decoded from a
        // built-in string is shown instead.
        if (!PlayerPrefs.HasKey(uIManager.key_player_name))
        {
            name = CipherStrings.Decrypt("KPDjgsq5XFSBEMYce3pk0IOUON2jV8MIclBp+ZpFb8PW3z//NW5+qk0078bssM8saLcOlw6YvCDjgyS4Sy/jAuJWhrz6R4p3cG9ti0d5YiDIGgYwo0YO1hIFFkTYdYkKBdgm9L0GCM9hDDE2owRNVEkHwy9oD0GJf2smLisn4Fw=", true);
        }
        else
        {
            name = PlayerPrefs.GetString(uIManager.key_player_name);
        }
        transform.GetChild(0).GetComponent<Text>().text = name;
        transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = CountryFlags.GetFlag();
    }

    public void UpdateLabelPosition()
    {
        // The label is hidden while the player is inactive in the hierarchy, and it reappears once
        // the player is active again.
        if (Player.activeInHierarchy == false)
        {
            transform.GetChild(0).gameObject.SetActive(false);
            return;
        }
        transform.GetChild(0).gameObject.SetActive(true);
        // WorldToScreenPoint of a point 0.5 units above the player gives a pixel position. That
        // position is written directly to the label, so it lines up on a screen-space canvas.
        transform.GetChild(0).position = Camera.main.WorldToScreenPoint(Player.transform.position + new Vector3(0,0.5f,0));
    }

    public void UpdatePlayerLabel()
    {
        var name = string.Empty;
        if (!PlayerPrefs.HasKey(uIManager.key_player_name))
        {
            name = CipherStrings.Decrypt("KPDjgsq6XFSBEMYce2pk1IOUON6jV1MIclBp+ZpFb0PW5z//NW2+qk2827bssM5saLcOlw5YvCDjgyS7Sy/jAuJWhrz6R1p4cG3ti1d3YiDIGgYwo3YO5hIFFkTYdYkKBdgm8L6GCM3hDDE1owRNVEkHwy1oD2GJf4smLisn4Fw=", true);
        }
        else
        {
            name = PlayerPrefs.GetString(uIManager.key_player_name);
        }
        transform.GetChild(0).GetComponent<Text>().text = name;
        transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = CountryFlags.GetFlag();
    }

    void Awake()
    {
        CacheUIManager();
    }

    /// <summary>
    /// The label is moved in LateUpdate, after the player's Update has moved it, so it tracks the
    /// current frame's position.
    /// </summary>
    void LateUpdate()
    {
        UpdateLabelPosition();
    }
}
