/*
 * Moves the character controller along this object's facing from raw keyboard axes, at 40 units
 * per second on each axis.
 */
using UnityEngine;

public class movimentacao : MonoBehaviour
{
    public CharacterController controlador;
    void Start()
    {
        
    }

    void Update()
    {
        float eixoX = Input.GetAxisRaw("Horizontal");
        float eixoZ = Input.GetAxisRaw("Vertical");

        Vector3 movimento = transform.right * eixoX + transform.forward * eixoZ;

        controlador.Move(movimento * 40 * Time.deltaTime);
    }
}
