/*
 * Shows the boss's health as a fill fraction and loads the win scene two seconds after it reaches
 * zero; other scripts reach it through the static Instance.
 */
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BossUI : MonoBehaviour
{
    public static BossUI Instance;
    public Image healthFill;
    private void Awake()
    {
        // Keeps the first instance; a later duplicate destroys its own component.
        if(Instance == null)
            Instance = this;
        else 
            Destroy(this);
    }

    public void UpdateBossHealthBar(float bossHealth, float bossMaxHealth)
    {
        // For example, 25 of 100 gives 0.25; Image clamps fillAmount to 0–1, so negative health
        // reads as 0.
        healthFill.fillAmount = bossHealth / bossMaxHealth;

        if(healthFill.fillAmount <= 0)
        {
            DelayedLoadWinScreen();
        }
    }

    async void DelayedLoadWinScreen()
    {
        await Task.Delay(2000);
        SceneManager.LoadScene("WinScreen");
    }
}
