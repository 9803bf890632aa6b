/*
 * Shows a damage number above a target, drifts it upward with DOTween and then destroys it.
 * Initialize relies on Awake having cached the TextMeshPro component first.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

public class DamagePopup : MonoBehaviour
{
    [SerializeField] private float animationDuration = 1f;
    [SerializeField] private float randomOffsetRange = 0.1f;
    [SerializeField] private Vector3 moveDirection = new Vector3(0, 1, 0);
    [SerializeField] private Vector3 spawnOffset = new Vector3(0, 2, 0);

    private TextMeshPro damageText;

    private void Awake()
    {
        damageText = GetComponent<TextMeshPro>();
    }

    public void Initialize(int damage, Transform parent)
    {
        // Int Random.Range excludes the maximum, so a damage of 25 shows as a value from 20 to 29.
        damage = Random.Range(damage - 5, damage + 5);

        transform.position = parent.position + spawnOffset;

        damageText.text = damage.ToString();

        AnimatePopup();
    }

    private void AnimatePopup()
    {

        // Adds up to ±randomOffsetRange on x and y, so popups from the same spot don't overlap
        // exactly.
        Vector3 randomOffset = new Vector3(Random.Range(-randomOffsetRange, randomOffsetRange), Random.Range(-randomOffsetRange, randomOffsetRange), 0);

        transform.DOMove(transform.position + moveDirection + randomOffset, animationDuration).SetEase(Ease.OutQuad).OnComplete(DestroyPopup);
    }

    private void DestroyPopup()
    {
        Destroy(gameObject);
    }
}
