/*
 * Loads one of three scenes by a fixed name, or quits the application; every method takes no
 * parameters and returns nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonManager : MonoBehaviour
{

    public void NextScene()
    {
        SceneManager.LoadScene("TOWER");
    }
    public void QuitScene()
    {
        Application.Quit();
    }
    
    public void OptionScene()
    {
        SceneManager.LoadScene("Controls");
    }

    public void mainmenuScene()
    {
        SceneManager.LoadScene("TitleScreen");
    }
}
