/*
 * On Awake it can start loading a scene additively by build index and initializes
 * FacebookLogEvent. On each pause it logs the whole seconds since the last resume.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoad : MonoBehaviour
{

	public bool ShouldLoadScene = false;
	public int SceneIndex;

    private long date;

    void Awake()
    {
        LoadScene();
    }

    public void LoadScene()
    {
        if (ShouldLoadScene)
            SceneManager.LoadSceneAsync(SceneIndex, LoadSceneMode.Additive);

        FacebookLogEvent.Initialize();
    }

    void OnApplicationPause(bool pause)
    {
        if (!pause)
            date = SessionTimer.UnixTimeMilliseconds();
        else
        {
            // Integer division drops the milliseconds, so 5999 ms is logged as 5.
            FacebookLogEvent.LogValueEvent((SessionTimer.UnixTimeMilliseconds() - date) / 1000);
        }
    }
}
