/*
 * Activates the spawn system when a player joins through the scene's PlayerInputManager; later
 * joins set it active again.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class InitializeSpawner : MonoBehaviour
{
    private PlayerInputManager inputManager;
    public GameObject spawnSystem;

    private void Start()
    {
        inputManager = FindObjectOfType<PlayerInputManager>();
        inputManager.onPlayerJoined += _ =>
        {
            spawnSystem.SetActive(true);
        };
    }
}
