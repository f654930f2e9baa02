using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void Update()
    { 
        
    }
    public void gameOver()
    {
        // Loads scene index 0 of the build list; ComecarJogo loads index 1 to start play.
        SceneManager.LoadScene(0);
    }
    /// <summary>
    /// Reloads scene index 1, starting the match over from its initial state.
    /// </summary>
    public void ReinicarJogo()
    {
        SceneManager.LoadScene(1);
    }
}
