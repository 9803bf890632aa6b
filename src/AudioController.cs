/*
 * Plays named sounds from a three-level setup: categories (AudioTypes) hold items (AudioSources),
 * and items hold clips (AudioClips). Start makes one prefab instance per item, takes its
 * AudioSource and settles its volume. After that, Play and PlayMusic find an item by name, choose
 * one of its clips, apply any per-clip volume and start the source through the PlaySource
 * coroutine once the summed delays pass. Runtime fields on each item (lastClip, lastVolume,
 * newVolume, isMusic) carry state between calls, so Start must run before any play, pause or
 * volume call. The Create and Delete methods edit the lists and move the selected index to the
 * last entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class AudioTypes
{
    public string typeName = "new category ";

    /// <summary>
    /// Index into audioSources that CreateNewAudioItem and DeleteAudioItem set to the last entry;
    /// it becomes -1 once the list is emptied.
    /// </summary>
    public int selectedItemID = 0;
    public List<AudioSources> audioSources = new List<AudioSources>();

    /// <summary>
    /// Category volume, used by Start only for items that do not set useThisVolume themselves.
    /// </summary>
    public float volume = 1;
    public bool useThisVolume = false;
}

[System.Serializable]
public class AudioSources
{
    public int selectedClipID = 0;
    public GameObject audioObject;
    public AudioSource audioSource;

    public string itemName = "new item ";
    public List<AudioClips> audioClips = new List<AudioClips>();

    /// <summary>
    /// Added to the chosen clip's delay to give the wait before the source starts.
    /// </summary>
    public float delay = 0;
    public float volume = 1;

    public bool useThisVolume = false;
    public bool playOnAwake = false;
    public bool loop = false;
    public bool fixedOrder = false;
    /// <summary>
    /// When both are set, randomOrder wins; with neither set, an item holding two or more clips
    /// yields no clip and does not play.
    /// </summary>
    public bool randomOrder = false;

    /// <summary>
    /// Together these let a clip's own volume last for one play only: lastVolume keeps the source
    /// volume it replaced, and newVolume says that volume must be restored on the next play.
    /// </summary>
    public bool newVolume = false;
    public float lastVolume = 0;
    /// <summary>
    /// Holds the order value, not the list index, of the clip last played in fixed order; 0 means
    /// the next pick is the clip whose order is 1.
    /// </summary>
    public int lastClip = 0;

    /// <summary>
    /// Marks the item that PlayMusic and PauseMusic treat as music; Play clears it on the item it
    /// plays.
    /// </summary>
    public bool isMusic = false;
}

[System.Serializable]
public class AudioClips
{
    public AudioClip clip;
    public string clipName = "new clip ";

    public float delay = 0;
    public float volume = 1;
    /// <summary>
    /// Fixed order looks for the values 1, 2, 3 and so on in turn, so a clip with order 0, or one
    /// after a gap in the numbers, is never reached in that mode.
    /// </summary>
    public int order = 0;

    /// <summary>
    /// When set, volume replaces the source volume for the play that picks this clip.
    /// </summary>
    public bool useThisVolume = false;
}

public class AudioController : MonoBehaviour
{
    public GameObject audioObjectPrefab;

    public List<AudioTypes> audioTypes = new List<AudioTypes>();
    public int selectedTypeID = 0;

    public float volume = 1;

    /// <summary>
    /// Counters appended to default names; they only grow, so a number is not reused after a
    /// delete.
    /// </summary>
    int typeID = 0;
    int itemID = 0;
    int clipID = 0;

    
    void Start()
    {
        foreach (AudioTypes type in audioTypes)
        {
            foreach (AudioSources item in type.audioSources)
            {
                item.audioObject = Instantiate(audioObjectPrefab);

                // The prefab must carry both an AudioObject and an AudioSource component, since
                // both are fetched here.
                item.audioObject.GetComponent<AudioObject>().SetName(item.itemName);

                item.audioSource = item.audioObject.GetComponent<AudioSource>();
                item.audioSource.playOnAwake = item.playOnAwake;
                item.audioSource.loop = item.loop;

                // Volume falls back from item to category to this controller; for example, an item
                // without its own volume in a category set to 0.5 starts at 0.5.
                if(item.useThisVolume)
                {
                    item.audioSource.volume = item.volume; 
                }
                else if (type.useThisVolume)
                {
                    item.audioSource.volume = type.volume;
                }
                else
                {
                    item.audioSource.volume = volume;
                }

                if (item.playOnAwake)
                {
                    // Play resets isMusic to false, so the flag is set after the call; this marks
                    // items played on awake as music for PlayMusic and PauseMusic.
                    Play(item.itemName);
                    item.isMusic = true;
                }
            }
        }
    }

    public void Play(string audioItemName)
    {
        // A fresh entry has no clip, so unless a branch below replaces it, the null check further
        // down skips playback.
        AudioClips clipToPlay = new AudioClips();

        foreach (AudioTypes type in audioTypes)
        {
            foreach (AudioSources item in type.audioSources)
            {
                // Names are compared exactly. The first matching item that yields a clip plays and
                // returns; a match that yields none lets the search go on.
                if (item.itemName == audioItemName)
                {
                    item.isMusic = false;
                    if (item.audioClips.Count == 1)
                    {
                        clipToPlay = item.audioClips[0];
                    }
                    else if (item.audioClips.Count < 1)
                    {
                        Debug.Log("No clip was defined for item " + audioItemName);
                    }
                    else
                    {
                        if (item.randomOrder)
                        {
                            // Random.Range with int arguments excludes the upper bound, so any
                            // index from 0 to Count-1 can be picked.
                            clipToPlay = item.audioClips[Random.Range(0, item.audioClips.Count)];
                        }
                        else if (item.fixedOrder)
                        {
                            foreach (AudioClips clip in item.audioClips)
                            {
                                // Worked case with orders 1, 2, 3: lastClip goes 0, 1, 2, 3, and
                                // on the fourth call 3 >= Count resets it to 0, so order 1 plays
                                // again.
                                if (item.lastClip >= item.audioClips.Count)
                                {
                                    item.lastClip = 0;
                                }

                                if (clip.order == item.lastClip + 1)
                                {
                                    item.lastClip = clip.order;
                                    clipToPlay = clip;
                                    break;
                                }
                            }
                        }
                    }

                    if (clipToPlay.clip != null)
                    {
                        item.audioSource.clip = clipToPlay.clip;

                        // Restores the volume saved when the previous clip applied its own. For
                        // example, with the source at 0.8, clip A at 0.3 saves 0.8 and plays at
                        // 0.3, and a following clip without its own volume plays at 0.8 again.
                        if (item.newVolume)
                        {
                            item.audioSource.volume = item.lastVolume;
                            item.newVolume = false;
                        }

                        if (clipToPlay.useThisVolume)
                        {
                            item.lastVolume = item.audioSource.volume;
                            item.audioSource.volume = clipToPlay.volume;
                            item.newVolume = true;
                        }

                        // Delays add up: an item delay of 0.5 and a clip delay of 0.2 start the
                        // source after 0.7 seconds.
                        StartCoroutine(PlaySource(item.audioSource, item.delay + clipToPlay.delay));
                        return;
                    }
                }
            }
        }
        // Also reached when the item exists but no clip was chosen for it.
        Debug.Log("No item was find with the name " + audioItemName);
    }

    public void PlayMusic(string audioItemName)
    {
        AudioClips clipToPlay = new AudioClips();
        // This item has no AudioSource, which the check below uses to tell that no name matched.
        AudioSources itemToPlay = new AudioSources();

        foreach (AudioTypes type in audioTypes)
        {
            foreach (AudioSources item in type.audioSources)
            {
                // Every item flagged as music is paused before the requested item starts,
                // including the requested one if it was already the music.
                if (item.isMusic == true)
                {
                    item.audioSource.Pause();
                }

                // There is no break, so if several items share the name, the last one found is
                // played.
                if (item.itemName == audioItemName)
                {
                    itemToPlay = item;
                }
            }
        }

        if (itemToPlay.audioSource != null)
        {
            // Flagged before a clip is chosen, so the item counts as music even if no clip plays.
            itemToPlay.isMusic = true;

            if (itemToPlay.audioClips.Count == 1)
            {
                clipToPlay = itemToPlay.audioClips[0];
            }
            else if (itemToPlay.audioClips.Count < 1)
            {
                Debug.Log("No clip was defined for item " + audioItemName);
            }
            else
            {
                if (itemToPlay.randomOrder)
                {
                    clipToPlay = itemToPlay.audioClips[Random.Range(0, itemToPlay.audioClips.Count)];
                }
                else if (itemToPlay.fixedOrder)
                {
                    foreach (AudioClips clip in itemToPlay.audioClips)
                    {
                        if (itemToPlay.lastClip >= itemToPlay.audioClips.Count)
                        {
                            itemToPlay.lastClip = 0;
                        }

                        if (clip.order == itemToPlay.lastClip + 1)
                        {
                            itemToPlay.lastClip = clip.order;
                            clipToPlay = clip;
                            break;
                        }
                    }
                }
            }

            if (clipToPlay.clip != null)
            {
                itemToPlay.audioSource.clip = clipToPlay.clip;

                if (itemToPlay.newVolume)
                {
                    itemToPlay.audioSource.volume = itemToPlay.lastVolume;
                    itemToPlay.newVolume = false;
                }

                if (clipToPlay.useThisVolume)
                {
                    itemToPlay.lastVolume = itemToPlay.audioSource.volume;
                    itemToPlay.audioSource.volume = clipToPlay.volume;
                    itemToPlay.newVolume = true;
                }

                StartCoroutine(PlaySource(itemToPlay.audioSource, itemToPlay.delay + clipToPlay.delay));
                return;
            }
        }
        else 
        {
            Debug.Log("No item was find with the name " + audioItemName);
        }
    }

    /// <summary>
    /// Overrides the volume of every source in the first matching category and drops any saved
    /// per-clip volume, so the next clip does not restore the old one.
    /// </summary>
    public void SetCategoryVolume(string typeOfAudioName, float newVolume)
    {
        // Needs Start to have run, since audioSource is assigned there; an unknown name changes
        // nothing and logs nothing.
        foreach (AudioTypes type in audioTypes)
        {
            if (type.typeName == typeOfAudioName)
            {
                foreach (AudioSources item in type.audioSources)
                {
                    item.audioSource.volume = newVolume;
                    item.newVolume = false;
                }
                return;
            }
        }
    }

    /// <summary>
    /// Items started through Play are not flagged as music, so they keep playing.
    /// </summary>
    public void PauseMusic()
    {
        foreach (AudioTypes type in audioTypes)
        {
            foreach (AudioSources item in type.audioSources)
            {
                if (item.isMusic == true)
                {
                    item.audioSource.Pause();
                }
            }
        }
    }

    /// <summary>
    /// Only the first item with the name is paused; an unknown name is ignored.
    /// </summary>
    public void Pause(string audioItemName)
    {
        foreach (AudioTypes type in audioTypes)
        {
            foreach (AudioSources item in type.audioSources)
            {
                if (item.itemName == audioItemName)
                {
                    item.audioSource.Pause();
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Plays the source once the item and clip delays have passed.
    /// </summary>
    public IEnumerator PlaySource(AudioSource source, float delay)
    {
        yield return new WaitForSeconds(delay);
        source.Play();
    }

    /// <summary>
    /// Default names get the running counter, for example "new category 0" and then "new category
    /// 1", and the new entry becomes the selected one.
    /// </summary>
    public void CreateNewAudioType()
    {
        AudioTypes type = new AudioTypes();

        type.typeName += typeID;
        typeID += 1;

        audioTypes.Add(type);

        selectedTypeID = audioTypes.Count - 1;
    }

    /// <summary>
    /// index must be a valid category index, or the list access throws.
    /// </summary>
    public void CreateNewAudioItem(int index)
    {
        AudioSources item = new AudioSources();

        item.itemName += itemID;
        itemID += 1;

        audioTypes[index].audioSources.Add(item);

        audioTypes[index].selectedItemID = audioTypes[index].audioSources.Count - 1;
    }

    public void CreateNewAudioClip(int typeIndex, int itemIndex)
    {
        AudioClips clip = new AudioClips();

        clip.clipName += clipID;
        clipID += 1;

        audioTypes[typeIndex].audioSources[itemIndex].audioClips.Add(clip);

        audioTypes[typeIndex].audioSources[itemIndex].selectedClipID = audioTypes[typeIndex].audioSources[itemIndex].audioClips.Count - 1;
    }

    /// <summary>
    /// After a delete the selection moves to the last entry; deleting the only one leaves
    /// selectedTypeID at -1.
    /// </summary>
    public void DeleteAudioType(int index)
    {
        audioTypes.RemoveAt(index);

        selectedTypeID = audioTypes.Count - 1;
    }

    public void DeleteAudioItem(int typeIndex, int itemIndex)
    {
        audioTypes[typeIndex].audioSources.RemoveAt(itemIndex);

        audioTypes[typeIndex].selectedItemID = audioTypes[typeIndex].audioSources.Count - 1;
    }

    public void DeleteAudioClip(int typeIndex, int itemIndex, int clipIndex)
    {
        audioTypes[typeIndex].audioSources[itemIndex].audioClips.RemoveAt(clipIndex);

        audioTypes[typeIndex].audioSources[itemIndex].selectedClipID = audioTypes[typeIndex].audioSources[itemIndex].audioClips.Count - 1;
    }
}
