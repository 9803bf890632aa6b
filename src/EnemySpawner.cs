/*
 * At Start, fills every Room in the scene with enemies from the pools array, splitting each room's
 * count between two pools by its enemyType value.
 */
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
            // Worked case: enemyType 1.25 with 8 enemies gives floor(8 × 0.75) = 6 from pools[1]
            // and 2 from the next pool, wrapping to pools[0] when there are only two; 1.0 takes
            // all 8 from pools[1].
            float roomEnemyValues = room.enemyType;
            int firstIndex = Mathf.FloorToInt(roomEnemyValues);
            float fractionalPart = roomEnemyValues - firstIndex;
            int numFirstType = Mathf.FloorToInt(room.enemySpawnAmount * (1 - fractionalPart));
            int numSecondType = room.enemySpawnAmount - numFirstType;
            room.SpawnEnemies(pools[firstIndex], numFirstType);
            if (fractionalPart > 0)
            {
                int secondIndex = (firstIndex + 1) % pools.Length;
                room.SpawnEnemies(pools[secondIndex], numSecondType);
            }
        }
    }

    Room[] GetAllRoomsInTheScene()
    {
        return FindObjectsOfType<Room>();
    }
}
