using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    public ObjectPool enemyPool;
    public ObjectPool[] pools;

    private void Awake()
    {
    }

    private void Start()
    {
        Room[] rooms = GetAllRoomsInTheScene();

        foreach (Room room in rooms)
        {
            // The integer part chooses the pool and the fraction mixes in the next pool, e.g. 1.25
            // with 8 enemies spawns 6 from pool 1 and 2 from pool 2.
            float roomEnemyValues = room.enemyType;
            int firstIndex = Mathf.FloorToInt(roomEnemyValues);
            float fractionalPart = roomEnemyValues - firstIndex;
            int numSecondType = Mathf.FloorToInt(room.enemySpawnAmount * (1 - fractionalPart));
            int numFirstType = room.enemySpawnAmount - numSecondType;
            room.SpawnEnemies(pools[firstIndex], numSecondType);
            if (fractionalPart > 0)
            {
                // Wraps to pool 0 past the last pool.
                int secondIndex = (firstIndex + 1) % pools.Length;
                room.SpawnEnemies(pools[secondIndex], numFirstType);
            }
        }
    }

    Room[] GetAllRoomsInTheScene()
    {
        return FindObjectsOfType<Room>();
    }
}
