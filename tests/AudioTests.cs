/*
 * Checks the AudioController found in the loaded scene through its catalogue of categories, items
 * and clips. Item looks entries up by name across every category, and each test either calls the
 * controller directly or types demo commands into Run. Results are read from the items'
 * AudioSource state or from the printed text Run returns. Several tests run a zero-length wait
 * before reading, some of them so that the output left over from loading is discarded before the
 * printed text is checked.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class AudioTests : SceneTest
{
    static AudioController Controller => Find<AudioController>();

    /// <summary>
    /// First throws when no item in any category has that name, so a misspelt name fails the test
    /// with an exception rather than a null.
    /// </summary>
    static AudioSources Item(string name)
    {
        return Controller.audioTypes.SelectMany(t => t.audioSources).First(i => i.itemName == name);
    }

    [Fact]
    public void CatalogueStartsOneObjectPerItemWithItsVolume()
    {
        Assert.All(Controller.audioTypes.SelectMany(t => t.audioSources), item => Assert.Equal(item.itemName, item.audioObject.GetComponent<AudioObject>().GetName()));
        // Together with the check above, this expects the scene's catalogue to hold seven items,
        // so no AudioObject exists beyond one per item.
        Assert.Equal(7, FindAll<AudioObject>().Length);
        Assert.Equal(0.6f, Item("reloading").audioSource.volume);
        Assert.Equal(0.5f, Item("dungeonMusic").audioSource.volume);
        Assert.Equal(0.8f, Item("jumping").audioSource.volume);
        Assert.True(Item("caveMusic").audioSource.isPlaying);
        Assert.True(Item("caveMusic").isMusic);
    }

    [Fact]
    public void PlayPicksClipsInOrderAndUndoesClipVolume()
    {
        string played = "";
        for (int i = 0; i < 4; i++)
        {
            Controller.Play("walking");
            Run("wait 0");
            played += Item("walking").audioSource.clip.name + " " + Item("walking").audioSource.volume + " ";
        }
        // The fourth play wraps back to step1, and the volume read after each play follows the
        // clip just chosen, 0.3 for step2 and 0.8 for the rest, so step2's volume does not stay on
        // step3.
        Assert.Equal("step1 0.8 step2 0.3 step3 0.8 step1 0.8 ", played);

        var shots = new HashSet<AudioClip>();
        // Thirty plays should draw only the item's own clips but more than one of them, which
        // expects the choice to be random rather than in order.
        for (int i = 0; i < 30; i++)
        {
            Controller.Play("shooting");
            shots.Add(Item("shooting").audioSource.clip);
        }
        Assert.Subset(Item("shooting").audioClips.Select(c => c.clip).ToHashSet(), shots);
        Assert.True(shots.Count > 1);
    }

    [Fact]
    public void PlayOfUnknownOrClipLessItemOnlyLogs()
    {
        // Clears what loading printed, so the text gathered below holds only the output of the two
        // Play calls.
        Run("wait 0");
        // Adds to category 1 an item with no clips, which the log below names new item 0.
        Controller.CreateNewAudioItem(1);
        Controller.Play("nothing");
        Controller.Play("new item 0");
        string printed = Run("wait 0");
        Assert.Contains("log: No item was find with the name nothing", printed);
        Assert.Contains("log: No clip was defined for item new item 0", printed);
        // No line containing plays means neither call reached an AudioSource.
        Assert.DoesNotContain("plays", printed);
    }

    [Fact]
    public void DelaysHoldPlaybackBack()
    {
        Controller.Play("dashing");
        // Dashing is still silent at 0.44 seconds and playing by 0.54, so its delay lies between
        // the two.
        Run("wait 0.44");
        Assert.False(Item("dashing").audioSource.isPlaying);
        Run("wait 0.1");
        Assert.True(Item("dashing").audioSource.isPlaying);
    }

    [Fact]
    public void PlayMusicReplacesTheMusicAndPauseMusicPausesIt()
    {
        // caveMusic was already playing after load, so PlayMusic has to stop it as well as start
        // dungeonMusic.
        Controller.PlayMusic("dungeonMusic");
        Run("wait 0");
        Assert.False(Item("caveMusic").audioSource.isPlaying);
        Assert.True(Item("dungeonMusic").audioSource.isPlaying);
        Controller.PauseMusic();
        Assert.False(Item("dungeonMusic").audioSource.isPlaying);
    }

    [Fact]
    public void PauseOneItemAndSetCategoryVolume()
    {
        Controller.Play("jumping");
        Run("wait 0");
        Controller.Pause("jumping");
        Assert.False(Item("jumping").audioSource.isPlaying);

        // Category 1 holds the effects, so all of its items take 0.2 while caveMusic keeps 0.5.
        Controller.SetCategoryVolume("effects", 0.2f);
        Assert.All(Controller.audioTypes[1].audioSources, item => Assert.Equal(0.2f, item.audioSource.volume));
        Assert.Equal(0.5f, Item("caveMusic").audioSource.volume);
    }

    [Fact]
    public void EditingTheCatalogueNamesAndSelects()
    {
        Controller.CreateNewAudioType();
        Controller.CreateNewAudioType();
        // The second new category sits at index 3 with the name new category 1, and selectedTypeID
        // follows the newest category.
        Assert.Equal("new category 1", Controller.audioTypes[3].typeName);
        Assert.Equal(3, Controller.selectedTypeID);

        Controller.CreateNewAudioItem(3);
        Controller.CreateNewAudioItem(3);
        Controller.CreateNewAudioClip(3, 1);
        Assert.Equal("new item 1", Controller.audioTypes[3].audioSources[1].itemName);
        Assert.Equal("new clip 0", Controller.audioTypes[3].audioSources[1].audioClips[0].clipName);
        Assert.Equal(1, Controller.audioTypes[3].selectedItemID);

        // Deleting the only clip and then item 0 moves item 1 to index 0 with no clip left to
        // select, which gives -1, and the item selection moves down with it.
        Controller.DeleteAudioClip(3, 1, 0);
        Controller.DeleteAudioItem(3, 0);
        Assert.Equal(-1, Controller.audioTypes[3].audioSources[0].selectedClipID);
        Assert.Equal(0, Controller.audioTypes[3].selectedItemID);
        // Removing category 0 shifts every later index down one, so the selection at 3 becomes 2.
        Controller.DeleteAudioType(0);
        Assert.Equal(2, Controller.selectedTypeID);
    }

    [Fact]
    public void DemoControlsPlayAndPause()
    {
        // Each entry into Door switches the music, first to dungeonMusic and then back to
        // caveMusic, stopping the other.
        Run("enter Door");
        Assert.True(Item("dungeonMusic").audioSource.isPlaying);
        Run("enter Door");
        Assert.True(Item("caveMusic").audioSource.isPlaying);
        Assert.False(Item("dungeonMusic").audioSource.isPlaying);

        Run("press E");
        Assert.True(Item("shooting").audioSource.isPlaying);
        // Shooting keeps playing while either E or Mouse0 is held and stops only once both are
        // released.
        Run("release E", "press Mouse0");
        Assert.True(Item("shooting").audioSource.isPlaying);
        Run("release Mouse0");
        Assert.False(Item("shooting").audioSource.isPlaying);

        // The 0.6 second wait outlasts the dashing delay measured above.
        Run("press Space", "press R", "press Mouse1", "wait 0.6");
        Assert.True(Item("jumping").audioSource.isPlaying && Item("reloading").audioSource.isPlaying && Item("dashing").audioSource.isPlaying);

        // Walking keeps playing while W or D is held and stops when the last one is released.
        Run("press W", "press D", "release W");
        Assert.True(Item("walking").audioSource.isPlaying);
        Run("release D");
        Assert.False(Item("walking").audioSource.isPlaying);
    }
}
