/*
 * Loads a scene by name, and both methods call SceneManager.LoadScene the same way.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadExamples : MonoBehaviour 
{
    public void LoadExample(string level)
    {
        SceneManager.LoadScene(level);
    }

    public void LoadLevel(string level)
    {
        SceneManager.LoadScene(level);
    }
}
