using UnityEngine;

public class Room : MonoBehaviour
{
    /// <summary>
    /// The integer part names the enemy pool, the fraction the share of the next pool.
    /// </summary>
    public float enemyType;
    public int enemySpawnAmount;
    public Transform[] spawnPoints;

    /// <summary>
    /// Takes the enemies from the pool and places them at the spawn points in turn.
    /// </summary>
    public void SpawnEnemies(ObjectPool pool, int amount)
    {
        for (int i = 0; i < amount; i++)
        {
            GameObject enemy = pool.GetObject();
            enemy.transform.position = spawnPoints[i % spawnPoints.Length].position;
            enemy.GetComponent<EnemyStateMachine>().SetRoom(this);
        }
    }
}
