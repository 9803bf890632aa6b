/*
 * Spawns boss effect prefabs and plays matching clips through one shared AudioSource. The two
 * attack methods place a prefab at particleImpactPosition, while the explosion entry point starts
 * a coroutine that staggers six spawns at the boss's own position across about 3.4 seconds. No
 * reference to any spawned object is kept, so nothing here tracks or removes them afterwards.
 */
using System.Collections;
using UnityEngine;

public class BossFX : MonoBehaviour
{
    [Header("Boss Explosion")] 
    public GameObject charge_Lightning;
    public GameObject projectile_Lightning;
    public GameObject orbital_Beam;
    public GameObject lightning_Big;
    public GameObject explosion_Large;
    
    [Header("Boss Attack")]
    public GameObject spikeField;
    public GameObject spikeWave;
    public Transform particleImpactPosition;
    
    [Header("Boss Roaring")]
    public AudioClip roaringSound;
    
    [Header("Hit Sounds")]
    public AudioClip leftHit;
    public AudioClip rightHit;
    public AudioClip bigHit;
    
    [Header("Explosion")]
    public AudioClip explosion_lightning;
    public AudioClip explosion;
    public AudioClip lightning;

    public AudioSource audioSource;

    public void PlayBossAttackSmallFX()
    {
        // The small attack appears at the impact transform, not at the boss, with identity
        // rotation.
        Instantiate(spikeField, particleImpactPosition.position, Quaternion.identity);
        audioSource.PlayOneShot(leftHit);
    }
    
    public void PlayBossAttackBigFX()
    {
        // The same spikeWave prefab is also the final spawn of the explosion sequence.
        Instantiate(spikeWave, particleImpactPosition.position, Quaternion.identity);
        audioSource.PlayOneShot(bigHit);
    }

    public void PlayBossRoaring()
    {
        audioSource.PlayOneShot(roaringSound);
    }

    public void PlayBossExplosionFX()
    {
        // Running as a coroutine lets the sequence wait between steps without blocking the frame;
        // Unity stops it if this GameObject is deactivated or destroyed.
        StartCoroutine(PlayExplosionSequence());
    }

    public IEnumerator PlayExplosionSequence()
    {
        // First effect at boss position
        Instantiate(charge_Lightning, transform.position, Quaternion.identity);
        audioSource.PlayOneShot(lightning);
        // Timeline from the start: charge at 0 s, projectile at 0.1 s, orbital beam at 0.2 s.
        yield return new WaitForSeconds(0.1f);

        // Second effect at boss position
        Instantiate(projectile_Lightning, transform.position, Quaternion.identity);
        yield return new WaitForSeconds(0.1f);

        // Third effect with rotation at boss position
        Instantiate(orbital_Beam, transform.position, orbital_Beam.transform.rotation);
        // The orbital beam keeps the prefab's stored rotation instead of identity, and this wait
        // puts the explosion_lightning sound at 2.2 s.
        yield return new WaitForSeconds(2f);
        audioSource.PlayOneShot(explosion_lightning);

        // Fourth effect at boss position
        yield return new WaitForSeconds(1f);
        // lightning_Big and its sound land at 3.2 s.
        Instantiate(lightning_Big, transform.position, Quaternion.identity);
        audioSource.PlayOneShot(explosion);
        yield return new WaitForSeconds(0.1f);

        // Fifth effect at boss position
        Instantiate(explosion_Large, transform.position, Quaternion.identity);
        // The last wait puts the closing spikeWave at 3.4 s, spawned at the boss rather than at
        // particleImpactPosition.
        yield return new WaitForSeconds(0.1f);

        // Sixth effect at boss position
        Instantiate(spikeWave, transform.position, Quaternion.identity);
    }



}
