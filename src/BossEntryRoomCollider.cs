/*
 * When an object tagged Player enters, spawns the boss at the spawn point, shows its UI and
 * destroys itself, so this happens once.
 */
using UnityEngine;

public class BossEntryRoomCollider : MonoBehaviour
{
    public GameObject Boss, bossUI;
    public Transform BossSpawn;

    private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            Instantiate(Boss, BossSpawn.position, Quaternion.identity);
            bossUI.SetActive(true);

            Destroy(gameObject);
        }
    }
}
