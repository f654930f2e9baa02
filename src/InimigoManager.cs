/*
 * Spawns an enemy at the first point on start, then one at a random point every four seconds.
 */
using UnityEngine;

public class InimigoManager : MonoBehaviour
{
    public Transform[] nasciPontos;
    public GameObject inimigoPrefab;
    private float timer;
    void Start()
    {
        Instantiate(inimigoPrefab, nasciPontos[0].position, Quaternion.identity);
    }

    void Update()
    {
        timer += Time.deltaTime;
        if (timer >= 4f)
        {
            // The integer Range excludes 4, so nasciPontos needs at least four entries.
            int pontoAleatorio = Random.Range(0, 4);
            Instantiate(inimigoPrefab, nasciPontos[pontoAleatorio].position, Quaternion.identity);
            timer = 0f;
        }
    }
}
