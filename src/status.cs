/*
 * Shows player health on a slider, draining it while enemies stay in the trigger and loading scene
 * 2 at zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class status : MonoBehaviour
{
    public float VIDA_MAX = 100f;
    private float vidaAtual;
    public Slider slider;
    void Start()
    {
        vidaAtual = VIDA_MAX;
        slider.maxValue = VIDA_MAX;
        slider.value = VIDA_MAX;
    }

    void Update()
    {
        
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Inimigo"))
        {
            // Loses about one point per second for each touching enemy, so 100 lasts 100 seconds
            // against one enemy.
            vidaAtual -= Time.deltaTime;
            slider.value = vidaAtual;

            if (vidaAtual <= 0)
            {
                Debug.Log("Fim de Jogo!");
                SceneManager.LoadScene(2);
            }
        }
    }
}
