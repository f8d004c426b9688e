using UnityEngine;

public class EnemySpawner : MonoBehaviour
{

    public GameObject enemy;
    public int aliveEnemyNr;
    public int enemyNr;

    public void SpawnEnemy()
    {
        Instantiate(enemy, transform.position, new Quaternion(0, 0, 0, 1));
    }
}
