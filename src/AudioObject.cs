/*
 * Holds the name an AudioController gives each audio object it spawns.
 */
using UnityEngine;

public class AudioObject : MonoBehaviour
{
    [HideInInspector] public string objectName;

    public string GetName()
    {
        return objectName;
    }

    public void SetName(string newName)
    {
        objectName = newName;
    }
}
