/*
 * Runs a seven-round gun. Firing spends a round, plays a sound and raycasts from the camera,
 * damaging any hit object tagged Inimigo. Reloading refills the magazine from the reserve. Both
 * paths refresh the two ammo labels afterward.
 */
using UnityEngine;
using UnityEngine.UI;

public class arma : MonoBehaviour
{
    public Camera cam;
    private int municaoMax = 7;
    public int municaoAtual = 7;
    public int municaoReserva = 999999;

    public Text municaoAtualTxt;
    public Text municaoReservaTxt;
    public AudioSource tiroSFX;
    void Start()
    {
        Atualizarinterface();
    }

    void Update()
    {
        // Firing is blocked while the game is paused, since pause sets timeScale to zero.
        if(Input.GetButtonDown("Fire1") && municaoAtual > 0 && Time.timeScale > 0)
        {
            Atirou();
        }
        if(Input.GetButtonDown("Recarga") && municaoAtual != municaoMax && municaoReserva > 0)
        {
            int municaoNecessaria = municaoMax - municaoAtual;

            // For example, with 3 rounds in the magazine, 4 are needed, so a reserve of 2 moves
            // both rounds, leaving 5 and 0.
            if(municaoReserva >= municaoNecessaria)
            {
                municaoAtual = municaoAtual + municaoNecessaria;
                municaoReserva = municaoReserva - municaoNecessaria;
            }
            else
            {
                municaoAtual = municaoAtual + municaoReserva;
                municaoReserva = 0;
            }

            Debug.Log("Recarregou a arma");
            Atualizarinterface();
       }
    }

    void Atualizarinterface()
    {
        municaoAtualTxt.text = municaoAtual.ToString();
        municaoReservaTxt.text = "/" + municaoReserva;
    }

    void Atirou()
    {
        tiroSFX.Play();
        Debug.Log("Atirou!");

        municaoAtual -= 1;
        Atualizarinterface();

        RaycastHit hit;
        if(Physics.Raycast(cam.transform.position, cam.transform.forward, out hit))
        {
            Debug.Log("Acertou!");

            // Any object tagged Inimigo is expected to carry an Inimigo component.
            if (hit.transform.CompareTag("Inimigo"))
            {
                Debug.Log("Inimigo tomou dano");
                hit.transform.GetComponent<Inimigo>().TomaDano();
            }
            
        }
    }
}
