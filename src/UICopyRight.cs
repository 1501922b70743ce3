using UnityEngine;
using UnityEngine.SceneManagement;

public class UICopyRight : MonoBehaviour
{
    public GameObject DontDestory;
    public float CopyrightShowTime = 3f;
    void Start()
    {
        // Invoke calls the method by name, so renaming switchNextScene breaks this without a
        // compile error.
        Invoke("switchNextScene", CopyrightShowTime);
    }


    private void switchNextScene()
    {
        SceneManager.LoadSceneAsync("NewGame");
    }
}
