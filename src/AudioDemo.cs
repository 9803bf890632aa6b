/*
 * Maps player input and door crossings to sounds on an AudioController every frame. Door triggers
 * toggle the music between two items, while held actions such as shooting and walking play on
 * press and pause on release.
 */
using UnityEngine;

public class AudioDemo : MonoBehaviour
{
    [SerializeField] AudioController audioController;
    [SerializeField] DoorTrigger trigger;
    bool inDungeon = false;

    void Update()
    {
        if(trigger.hasTriggered)
        {
            // The flag is consumed here, so one crossing switches the music once.
            trigger.hasTriggered = false;
            if(!inDungeon)
            {
                inDungeon = true;
                audioController.PlayMusic("dungeonMusic");
            }
            else
            {
                inDungeon = false;
                audioController.PlayMusic("caveMusic");
            }
        }

        if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.E))
        {
            audioController.Play("shooting");
        }
        else if (Input.GetMouseButtonUp(0) || Input.GetKeyUp(KeyCode.E))
        {
            audioController.Pause("shooting");
        }

        if(Input.GetKeyDown(KeyCode.Space))
        {
            audioController.Play("jumping");
        }

        if(Input.GetKeyDown(KeyCode.R))
        {
            audioController.Play("reloading");
        }

        if(Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.D))
        {
            audioController.Play("walking");
        }
        // Walking pauses only when a movement key was released this frame and none is still held;
        // releasing A while W is down keeps it playing.
        if(!Input.GetKey(KeyCode.W) && !Input.GetKey(KeyCode.A) && !Input.GetKey(KeyCode.S) && !Input.GetKey(KeyCode.D))
        {
            if(Input.GetKeyUp(KeyCode.W) || Input.GetKeyUp(KeyCode.A) || Input.GetKeyUp(KeyCode.S) || Input.GetKeyUp(KeyCode.D))
            {
                audioController.Pause("walking");
            }
        }

        if(Input.GetMouseButtonDown(1))
        {
            audioController.Play("dashing");
        }
    }
}
