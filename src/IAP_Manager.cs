/*
 * Keeps coin and gem balances in PlayerPrefs and shows them on two menu labels. Buy asks Billing
 * first; on success it adds the pack's amounts, saves them, and starts a half-second count-up for
 * each currency the pack changes. buttons, packCoins and packGems are parallel arrays indexed by
 * pack. Each count-up disables the back button until it finishes, then CachePrefs rereads the
 * saved totals.
 */
using UnityEngine;
using System.Collections;

public class IAP_Manager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so a later instance replaces an earlier one.
    /// </summary>
    public static IAP_Manager instance;
    public Transform storeViewCam;
    int gems;
    int coins;
    int oldGems;
    int oldCoins;
    public Collider[] buttons;
    public int[] packCoins;
    public int[] packGems;
    public UILabel[] purchaseLabels;
    public UILabel[] menuLabels;
    public Collider buttonBack;

    //--- Called when this object instantiates in a scene ---
    void Awake()
    {
        instance = this;
        CachePrefs();
    }

    // Buys pack index, named in the store as its button.
    public void Buy(int index)
    {
        // A refused purchase leaves the balances and labels untouched.
        if (!Billing.Purchase(buttons[index].name))
            return;
        coins += packCoins[index];
        gems += packGems[index];
        PlayerPrefs.SetInt("Coins", coins);
        PlayerPrefs.SetInt("Gems", gems);
        // A pack giving 0 coins skips the coin animation.
        if (packCoins[index] != 0)
            StartCoroutine(IncreaseCoin(coins));
        if (packGems[index] != 0)
            StartCoroutine(IncreaseGem(gems));
    }

    public void CachePrefs()
    {
        // Keeping the old values equal to the saved totals makes the next count-up start from the
        // number already shown.
        coins = oldCoins = PlayerPrefs.GetInt("Coins");
        gems = oldGems = PlayerPrefs.GetInt("Gems");
        menuLabels[0].text = coins.ToString();
        menuLabels[1].text = gems.ToString();
    }

    IEnumerator IncreaseCoin(int coin)
    {
        buttonBack.enabled = false;
        // Each frame lerps from the already-moved oldCoins, so the count eases in rather than rising
        // linearly.
        for (float timer = 0; timer < 0.5f;)
        {
            float progress = timer / 0.5f;
            oldCoins = (int)Mathf.Lerp(oldCoins, coin, progress);
            menuLabels[0].text = oldCoins.ToString();
            yield return null;
            timer += Time.deltaTime;
        }
        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.enemyBlock);
        // The int cast in the loop can stop short of the target, so the exact total is set here.
        oldCoins = coin;
        menuLabels[0].text = coin.ToString();
        buttonBack.enabled = true;
        CachePrefs();
    }

    IEnumerator IncreaseGem(int gem)
    {
        buttonBack.enabled = false;
        for (float timer = 0; timer < 0.5f;)
        {
            float progress = timer / 0.5f;
            oldGems = (int)Mathf.Lerp(oldGems, gem, progress);
            menuLabels[1].text = oldGems.ToString();
            yield return null;
            timer += Time.deltaTime;
        }
        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.enemyBlock);
        oldGems = gem;
        menuLabels[1].text = gem.ToString();
        buttonBack.enabled = true;
        CachePrefs();
    }
}
