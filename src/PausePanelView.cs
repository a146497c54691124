/*
 * Pause panel buttons: both restore time scale to 1; Menu also resets the static lap count before
 * loading StartScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class PausePanelView : MonoBehaviour
{
    private void Start()
    {
        
    }

    private void Update()
    {
        
    }

    public void Resume()
    {
        Time.timeScale = 1;
        gameObject.SetActive(false);
    }

    public void Menu() {

        Time.timeScale = 1;
        SecondCheck.lapsCount = 0;
        SceneManager.LoadScene("StartScene");
    
    }
}
