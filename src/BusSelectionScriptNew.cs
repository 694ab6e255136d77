/*
 * Runs a bus-selection menu in which arrow buttons page through six bus models and their info
 * panels. It tracks the shown bus as currentBus, from 1 to 6, and moves specIndex into
 * Specifications in step with it. Ownership and cash are kept in PlayerPrefs: "BusNStatus" set to
 * 1 means owned, and "UserCash" holds the balance. BusStatus reads these to show the lock, the buy
 * button and the price for the shown bus. Buying passes through BuyButtonClicked to a confirm
 * dialog or a not-enough-cash dialog, then to the Yes, No or Ok handlers. Selecting an owned bus
 * saves "SelectedBus" and, after short Invoke delays, loads a free-mode scene or a career level
 * scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements ;

public class BusSelectionScriptNew : MonoBehaviour
{
    public Text cashText;
    public GameObject BuyButton, Locked;
    /// <summary>
    /// Indexed by bus number minus 2 because bus 1 has no price: bus 2 uses busPrices[0] and bus 6
    /// uses busPrices[4].
    /// </summary>
    public int[] busPrices;
    public Text BusPriceText;
    public GameObject BuyDialog, NotEnoughCashDialog, leftButton, rightButton, VideoButton;
    public GameObject Bus1, Bus2, Bus3, Bus4, Bus5, Bus6;
    public GameObject busInfo1, busInfo2, busInfo3, busInfo4, busInfo5, busInfo6;
    public GameObject loading, purchaseFailed, purchaseSuccessful, rewardsuccess, rewardfail;
    int i;
    /// <summary>
    /// Six panels at indices 0 to 5. specIndex starts at 0 and steps with the arrows alongside
    /// currentBus, but it does not wrap the way currentBus does.
    /// </summary>
    public GameObject[] Specifications;
    int specIndex;
    /// <summary>
    /// Set in Start to the live menu so other scripts can reach it.
    /// </summary>
    public static BusSelectionScriptNew instance ; 
    // Use this for initialization
    int currentlevel;
    void Start()
    {
        instance = this ; 
        currentBus = 1;
        // Players who already bought the full unlock don't see the unlock offer again.
        if (PlayerPrefs.GetInt("Purchase") == 1)
        {
            unlockAll.SetActive(false);
        }
        // Time.timeScale carries over between scene loads, so it is reset here to run the menu at
        // normal speed.
        Time.timeScale = 1f;
        HideAllBuses();
        HideAllInfo();
        busInfo1.SetActive(true);
        Bus1.SetActive(true);
        cashText.text = " " + PlayerPrefs.GetInt("UserCash");
    }

    public void OnPurchaseFailed()
    {
        purchaseFailed.SetActive(true);
    }

    /// <summary>
    /// Marks buses 2 through 12 and the "Purchase" flag as owned, hides the unlock offer, then
    /// reruns BusStatus so the shown bus loses its lock and price at once.
    /// </summary>
    public void UnLockEveryThing()
    {
        PlayerPrefs.SetInt("Bus2Status", 1);
        PlayerPrefs.SetInt("Bus3Status", 1);
        PlayerPrefs.SetInt("Bus4Status", 1);
        PlayerPrefs.SetInt("Bus5Status", 1);
        PlayerPrefs.SetInt("Bus6Status", 1);
        PlayerPrefs.SetInt("Bus7Status", 1);
        PlayerPrefs.SetInt("Bus8Status", 1);
        PlayerPrefs.SetInt("Bus9Status", 1);
        PlayerPrefs.SetInt("Bus10Status", 1);
        PlayerPrefs.SetInt("Bus11Status", 1);
        PlayerPrefs.SetInt("Bus12Status", 1);
        PlayerPrefs.SetInt("Purchase", 1);
        unlockAll.SetActive(false);
        BusStatus(currentBus);
        if (unlockAll)
        {
            unlockAll.SetActive(false);
        }
        else if (unlockAll != null)
        {
            GameObject.Find("unlockall").SetActive(false);
        }
    }

    void HideAllInfo()
    {
        busInfo1.SetActive(false);
        busInfo2.SetActive(false);
        busInfo3.SetActive(false);
        busInfo4.SetActive(false);
        busInfo5.SetActive(false);
        busInfo6.SetActive(false);
    }

    public GameObject unlockAll;
    /// <summary>
    /// Unlocks only buses 2 to 6 and sets "Purchase". Unlike UnLockEveryThing, it does not rerun
    /// BusStatus for the shown bus.
    /// </summary>
    public void UnlockAllClick()
    {
           PlayerPrefs.SetInt("Bus2Status", 1);
        PlayerPrefs.SetInt("Bus3Status", 1);
        PlayerPrefs.SetInt("Bus4Status", 1);
        PlayerPrefs.SetInt("Bus5Status", 1);
        PlayerPrefs.SetInt("Bus6Status", 1);
        PlayerPrefs.SetInt("Purchase", 1);
        unlockAll.SetActive(false);
        purchaseSuccessful.SetActive(false);
    }
    int currentBus;
    /// <summary>
    /// Reads PlayerPrefs every frame, so cash changed by rewards or purchases shows up without an
    /// explicit refresh. The arrow at each end of the 1 to 6 range is hidden, and both arrows are
    /// shown again on any other frame.
    /// </summary>
    void Update()
    {
        cashText.text = " " + PlayerPrefs.GetInt("UserCash");
        if (currentBus == 1)
        {
            leftButton.SetActive(false);
        }
        else
        {
            leftButton.SetActive(true);
        }
        if (currentBus == 6)
        {
            rightButton.SetActive(false);
        }
        else
        {
            rightButton.SetActive(true);
        }
    }

    public void BackButtonClicked()
    {
      
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        loading.SetActive(true);
        StartCoroutine(LoadModeSelection());
    }
    /// <summary>
    /// Starts the async load and yields one frame; the loading panel shown by BackButtonClicked
    /// stays up until the scene switches.
    /// </summary>
    IEnumerator LoadModeSelection()
    {
        SceneManager.LoadSceneAsync("ModeSelection");
        yield return null;
    }
    public void LeftButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        specIndex--;
        Specifications[specIndex].SetActive(true);
        for (int i = 5; i >= 0; i--)
        {
            if (i != specIndex)
            {
                Specifications[i].SetActive(false);
            }
        }
        // The bus to show is chosen from currentBus before it changes. From bus 3 this shows Bus2
        // and busInfo2, then currentBus becomes 2 and BusStatus(2) updates the lock and price. At
        // bus 1 nothing is redrawn and currentBus wraps to 6.
        if (currentBus == 1)
        {
        }
        else if (currentBus == 2)
        {
            HideAllBuses();
            Bus1.SetActive(true);
            HideAllInfo();
            busInfo1.SetActive(true);
        }
        else if (currentBus == 3)
        {
            HideAllBuses();
            Bus2.SetActive(true);
            HideAllInfo();
            busInfo2.SetActive(true);
        }

        else if (currentBus == 4)
        {
            HideAllBuses();
            Bus3.SetActive(true);
            HideAllInfo();
            busInfo3.SetActive(true);
        }

        else if (currentBus == 5)
        {
            HideAllBuses();
            Bus4.SetActive(true);
            HideAllInfo();
            busInfo4.SetActive(true);
        }

        else if (currentBus == 6)
        {
            HideAllBuses();
            Bus5.SetActive(true);
            HideAllInfo();
            busInfo5.SetActive(true);
        }
        if (currentBus == 1)
        {
            currentBus = 6;
        }
        else
        {
            currentBus--;
        }
        BusStatus(currentBus);
    }
    public void VideoButtonClicked()
    {
        // With int arguments the upper bound is excluded, so i is 1 or 2 with equal chance,
        // picking one of the two rewarded-video helpers.
        i = Random.Range(1, 3);
        if (i == 1)
        {
            UnityAdsHelper.instance.ShowRewardedAd();
            Debug.Log("Unity rewaded chal para");
        }
        if (i == 2)
        {
            AdmobScript.instance.ShowVideo();
            Debug.Log("Admob rewaded chal para");
        }
    }

    /// <summary>
    /// Adds 100 to the saved cash; Update shows the new total on the next frame.
    /// </summary>
    public void GiveReward()
    {
        PlayerPrefs.SetInt("UserCash", PlayerPrefs.GetInt("UserCash") + 100);
    }

    void HideAllBuses()
    {
        Bus1.SetActive(false);
        Bus2.SetActive(false);
        Bus3.SetActive(false);
        Bus4.SetActive(false);
        Bus5.SetActive(false);
        Bus6.SetActive(false);
    }

    public void RightButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        specIndex++;
        Specifications[specIndex].SetActive(true);
        for (int i = 0; i < 6; i++)
        {
            if (i != specIndex)
            {
                Specifications[i].SetActive(false);
            }
        }
        // Mirrors LeftButtonClicked. From bus 5 it shows Bus6 and busInfo6, then currentBus
        // becomes 6. From bus 6 nothing is redrawn and currentBus wraps to 1.
        if (currentBus == 1)
        {
            HideAllBuses();
            Bus2.SetActive(true);
            HideAllInfo();
            busInfo2.SetActive(true);
        }
        else if (currentBus == 2)
        {
            HideAllBuses();
            Bus3.SetActive(true);
            HideAllInfo();
            busInfo3.SetActive(true);
        }

        else if (currentBus == 3)
        {
            HideAllBuses();
            Bus4.SetActive(true);
            HideAllInfo();
            busInfo4.SetActive(true);
        }

        else if (currentBus == 4)
        {
            HideAllBuses();
            Bus5.SetActive(true);
            HideAllInfo();
            busInfo5.SetActive(true);
        }

        else if (currentBus == 5)
        {
            HideAllBuses();
            Bus6.SetActive(true);
            HideAllInfo();
            busInfo6.SetActive(true);
        }

        if (currentBus == 6)
        {
            currentBus = 1;
        }
        else
        {
            currentBus++;
        }
        BusStatus(currentBus);
    }

    /// <summary>
    /// Bus 1 always counts as owned. For any other bus, status 0 (also what an unsaved key returns)
    /// shows the lock, the buy button and the price. For example, a locked bus 4 shows busPrices[2]
    /// followed by "coins". Status 1 hides all three, and any other value changes nothing.
    /// </summary>
    void BusStatus(int busNumber)
    {
        if (busNumber != 1)
        {
            int status = PlayerPrefs.GetInt("Bus" + busNumber + "Status");
            if (status == 0)
            {
                Locked.SetActive(true);
                BuyButton.SetActive(true);
                BusPriceText.text = busPrices[busNumber - 2] + "coins";
            }
            else if (status == 1)
            {
                HideLockAndResetPriceAfterInApp();
            }
        }
        else if (busNumber == 1)
        {
            HideLockAndResetPriceAfterInApp();
        }
    }

    /// <summary>
    /// Hides the lock and the buy button and blanks the price text. Used for owned buses and after
    /// the unlock paths.
    /// </summary>
    void HideLockAndResetPriceAfterInApp()
    {
        if (Locked)
        {
            Locked.SetActive(false);
        }
        else if (Locked != null)
        {
            GameObject.Find("locked").SetActive(false);
        }

        if (BuyButton)
        {
            BuyButton.SetActive(false);
        }
        else if (BuyButton != null)
        {
            GameObject.Find("Buy").SetActive(false);
        }

        if (BusPriceText)
        {
            BusPriceText.text = string.Empty;
        }
        else if (BusPriceText != null)
        {
            GameObject.Find("BusPrice").GetComponent<Text>().text = string.Empty;
        }
    }
    /// <summary>
    /// Expects currentBus to be 2 or more, since the price is looked up at currentBus minus 2.
    /// Whichever dialog opens, the lock, the buy button and both arrows are hidden first.
    /// </summary>
    public void BuyButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        int userCash = PlayerPrefs.GetInt("UserCash");
        if (userCash >= busPrices[currentBus - 2])
        {
            BuyDialog.SetActive(true);
            HideLockedButtons();
        }
        else
        {
            NotEnoughCashDialog.SetActive(true);
            HideLockedButtons();
        }
    }

    void HideLockedButtons()
    {
        BuyButton.SetActive(false);
        Locked.SetActive(false);
        leftButton.SetActive(false);
        rightButton.SetActive(false);
    }

    /// <summary>
    /// Restores what HideLockedButtons hid; called when a dialog is dismissed without buying.
    /// </summary>
    void ShowLockedButtons()
    {
        BuyButton.SetActive(true);
        Locked.SetActive(true);
        leftButton.SetActive(true);
        rightButton.SetActive(true);
    }

    public void OkButtonNotEnoughCash()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        NotEnoughCashDialog.SetActive(false);
        ShowLockedButtons();
    }

    public void NoButtonClickedBuyDialog()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        BuyDialog.SetActive(false);
        ShowLockedButtons();
    }

    /// <summary>
    /// Marks the bus owned and subtracts its price, so 500 cash and a price of 300 leaves 200. The
    /// lock and buy button stay hidden from HideLockedButtons, which matches an owned bus.
    /// </summary>
    public void YesButtonClickedBuyDialog()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        BuyDialog.SetActive(false);
        leftButton.SetActive(true);
        rightButton.SetActive(true);
        PlayerPrefs.SetInt("Bus" + currentBus + "Status", 1);
        int UserCash = PlayerPrefs.GetInt("UserCash");
        UserCash = UserCash - busPrices[currentBus - 2];
        PlayerPrefs.SetInt("UserCash", UserCash);
        cashText.text = UserCash + string.Empty;
    }

    public void nextButtonClicked()
    {
    }

    /// <summary>
    /// Bus 1 can be selected whatever its saved status is. The "stunt" value picks which saved
    /// level counter to read: 1 for loop, 2 for stunt, 3 for pipe. Any other value leaves
    /// currentlevel as it was.
    /// </summary>
    public void SelectButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        int status = PlayerPrefs.GetInt("Bus" + currentBus + "Status");
        if (status == 1 || (currentBus == 1))
        {
            PlayerPrefs.SetInt("SelectedBus", currentBus);

            if (PlayerPrefs.GetInt("stunt") == 1)
            {
                currentlevel = PlayerPrefs.GetInt("CurrentLevelloop");
            }
            else if (PlayerPrefs.GetInt("stunt") == 2)
            {
                currentlevel = PlayerPrefs.GetInt("CurrentLevelstunt");
            }
            else if (PlayerPrefs.GetInt("stunt") == 3)
            {
                currentlevel = PlayerPrefs.GetInt("CurrentLevelpipe");

            }
            for (int i = 0; i < 6; i++)
            {
                Specifications[i].SetActive(false);
            }
            loading.SetActive(true);
            // ShowAd fires at 0.01 s, before loadGamaplay at 0.1 s.
            this.Invoke("ShowAd", 0.01f);
            this.Invoke("loadGamaplay", 0.1f);

        }
        else
        {
            BuyButtonClicked();
        }
    }

    void ShowAd()
    {

    }

    /// <summary>
    /// SelectedMode 1 loads the free-roam scene and 2 loads a career level; any other value loads
    /// nothing.
    /// </summary>
    public void loadGamaplay()
    {
        
        if (PlayerPrefs.GetInt("SelectedMode") == 1)
        {
            StartCoroutine(LoadFreeMode());
        }
        else if (PlayerPrefs.GetInt("SelectedMode") == 2)
        {
            StartCoroutine(LoadCareerMode());
        }
    }

    /// <summary>
    /// After a 0.1 s wait, builds the scene name from the category prefix plus currentlevel, so
    /// stunt 2 with level 5 loads "Levelstunt5".
    /// </summary>
    IEnumerator LoadCareerMode()
    {
        yield return new WaitForSeconds(0.1f);
        if (PlayerPrefs.GetInt("stunt") == 1)
        {
            SceneManager.LoadSceneAsync("Levelloop" + currentlevel);
        }
        else if (PlayerPrefs.GetInt("stunt") == 2)
        {
            SceneManager.LoadSceneAsync("Levelstunt" + currentlevel);
        }
        else if (PlayerPrefs.GetInt("stunt") == 3)
        {
            SceneManager.LoadSceneAsync("Levelpipe" + currentlevel);
        }
    }

    IEnumerator LoadFreeMode()
    {
        SceneManager.LoadSceneAsync("CityStuntMode");
        yield return null;
    }

}
