/*
 * Chases the object named personagem every frame and removes itself after taking enough hits.
 */
using UnityEngine;

public class Inimigo : MonoBehaviour
{

    public Transform player;
    public float velocidade;

    /// <summary>
    /// With the default of 2, the second TomaDano call destroys the enemy.
    /// </summary>
    public int hp = 2;

    void Start()
    {
        player = GameObject.Find("personagem").transform;
    }

    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, player.position, Time.deltaTime * velocidade);
    }

    public void TomaDano()
    {
        hp--;
        if (hp <= 0)
        {
            Destroy(gameObject);
        }
    }
}
