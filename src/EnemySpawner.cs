/*
 * Clones the enemy prefab at the spawner's current position on each call.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{

    public GameObject enemy;
    public int aliveEnemyNr;
    public int enemyNr;

    public void SpawnEnemy()
    {
        Instantiate(enemy, transform.position, Quaternion.identity);
    }
}
