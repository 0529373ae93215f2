using UnityEngine;
using UnityEngine.SceneManagement;

// This script loads the selected LevelToLoad scene while a collider stays in this trigger.

public class OnTriggerLoadLevel : MonoBehaviour
{
    public string LevelToLoad;
    void Start()
    {
    }

    void Update()
    {

    }
    /// <summary>
    /// Any collider staying inside loads the level; no tag or layer is checked.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        SceneManager.LoadScene(LevelToLoad);
    }
}
