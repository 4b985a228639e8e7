using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The script of the loading scene. Every scene sets SceneNumber before it loads "LoadingScene";
/// when this starts it loads the scene whose build index is SceneNumber.
/// </summary>
public class LoadingScene : MonoBehaviour
{
    public static int SceneNumber;

    void Start()
    {
        SceneManager.LoadScene(SceneNumber);
    }
}
