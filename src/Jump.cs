/*
 * One second after start, loads the scene at build index 1 once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Jump : MonoBehaviour
{
    private void Start()
    {
        Invoke("JumpScene",1);
    }

    private void Update()
    {
        
    }

    private void JumpScene()
    {
        SceneManager.LoadScene(1);
    }
}
