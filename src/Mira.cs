/*
 * Mouse look that pitches the camera within 80 degrees either way and turns this object left and
 * right.
 */
using UnityEngine;

public class Mira : MonoBehaviour
{
    public Transform cam;
    private float rotacaoCamera;
    public float multiplicador;
    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
    }

    void Update()
    {
        float eixoX = Input.GetAxis("Mouse X") * Time.deltaTime * multiplicador;
        float eixoY = Input.GetAxis("Mouse Y") * Time.deltaTime * multiplicador;

        // Subtracting makes upward mouse movement lower the pitch angle, which tilts the camera
        // up.
        rotacaoCamera -= eixoY * 300f;
        rotacaoCamera = Mathf.Clamp(rotacaoCamera, -80f, 80f);

        cam.localRotation = Quaternion.Euler(rotacaoCamera, 0, 0);
        transform.Rotate(Vector3.up * eixoX * 200f);
    }
}
