using UnityEngine;
using UnityEngine.SceneManagement;

public class Manumanager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void ComecarJogo()
    {
        // Scene index 1 holds the playable level.
        SceneManager.LoadScene(1);
    }
    public void FecharJogo()
    {
        // Does nothing inside the editor; it only quits a built player.
        Application.Quit();
    }
}
