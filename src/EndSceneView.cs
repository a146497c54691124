/*
 * Button handler that loads the scene at build index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndSceneView : MonoBehaviour
{
    public void MenuClick()
    {
        SceneManager.LoadScene(1);
    }
}
