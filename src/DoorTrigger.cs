/*
 * Raises a flag when any collider enters; the reader must reset it.
 */
using UnityEngine;

public class DoorTrigger : MonoBehaviour
{
    [HideInInspector] public bool hasTriggered = false;
    private void OnTriggerEnter(Collider other)
    {
        hasTriggered = true;
    }
}
