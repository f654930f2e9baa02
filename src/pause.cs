/*
 * Escape toggles pause, either showing the pause text and freezing time or hiding it and restoring
 * speed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class pause : MonoBehaviour
{
    public GameObject textoDoPause;
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Any time scale other than exactly 1 counts as paused.
            if(Time.timeScale == 1)
            {
                textoDoPause.SetActive(true);
                Time.timeScale = 0;
            }
            else
            {
                textoDoPause.SetActive(false);
                Time.timeScale = 1;
            }
        }
    }
}
