using UnityEngine;
using System.Collections;

public class IAP_Manager : MonoBehaviour
{
    public static IAP_Manager instance;
    public Transform storeViewCam;
    int g;
    int c;
    int oldG;
    int oldC;
    public Collider[] buttons;
    public int[] coins;
    public int[] gems;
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
        if (!Billing.Purchase(buttons[index].name))
            return;
        c += coins[index];
        g += gems[index];
        PlayerPrefs.SetInt("Coins", c);
        PlayerPrefs.SetInt("Gems", g);
        if (coins[index] != 0)
            StartCoroutine(IncreaseCoin(c));
        if (gems[index] != 0)
            StartCoroutine(IncreaseGem(g));
    }

    public void CachePrefs()
    {
        c = oldC = PlayerPrefs.GetInt("Coins");
        g = oldG = PlayerPrefs.GetInt("Gems");
        menuLabels[0].text = c.ToString();
        menuLabels[1].text = g.ToString();
    }

    IEnumerator IncreaseCoin(int coin)
    {
        buttonBack.enabled = false;
        // Each frame lerps from the already-moved oldC, so the count eases in rather than rising
        // linearly.
        for (float timer = 0; timer < 0.5f;)
        {
            float progress = timer / 0.5f;
            // For example, 0 toward 100: progress 0.2 gives 20, then 0.4 from 20 gives 52.
            oldC = (int)(Mathf.Lerp(oldC, coin, progress));
            menuLabels[0].text = oldC.ToString();
            yield return null;
            timer += Time.deltaTime;
        }
        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.enemyBlock);
        // The loop ends before progress reaches 1, so the exact total is set here.
        oldC = coin;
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
            oldG = (int)(Mathf.Lerp(oldG, gem, progress));
            menuLabels[1].text = oldG.ToString();
            yield return null;
            timer += Time.deltaTime;
        }
        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.enemyBlock);
        oldG = gem;
        menuLabels[1].text = gem.ToString();
        buttonBack.enabled = true;
        CachePrefs();
    }
}
