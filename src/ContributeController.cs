/*
 * Runs an in-app purchase screen. On start it hides the result and restore panels, disables
 * purchase buttons that no longer apply, and shows ads. While the object is enabled it listens for
 * completed market purchases. Each purchase is matched by its position in the store's currency
 * pack ID list. It then either turns off ads and records sponsorship, or raises every training
 * level below 6 by one and lists the changes in the result panel. Game data is saved after every
 * purchase event, matched or not.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Soomla.Store;
public class ContributeController : MonoBehaviour
{
    public string MainScenesName;
    public string Main2ScenesName;

    public string MainScenesBgm;
    
    public GameObject Result;
    public GameObject Restore;
    public Button FacilityButton;
    public Button SponsorButton;
    public Text ResultText;
    public Text SponserText;

    /// <summary>
    /// Found once in Start, so purchase handling and the buy buttons depend on Start having run.
    /// </summary>
    StoreController storeController;
    /// <summary>
    /// Rebuilt on each facility purchase and holds one message per raised level.
    /// </summary>
    List<string> resultList;

    Scrollbar bar;
    Toggle tgl;
    bool readFlg = false;

    // Use this for initialization
    void Start()
    {
        storeController = GameObject.FindObjectOfType<StoreController>();
        Result.SetActive(false);
        Restore.SetActive(false);

        SponserText.text = "※注意　一度アプリをアンインストールすると無効になります";
        GameDataDisplay gameDisplay = new GameDataDisplay();
        gameDisplay.SetTurnAndPoint();

        // The button is disabled when no training level is below 6, for example when all levels
        // are at 6 or the list is empty.
        if (!IsCanFacilityLevelUp())
        {
            FacilityButton.interactable = false;
        }

        if (!IsCanSponser())
        {
            SponsorButton.interactable = false;
        }

        // The bottom banner is shown only if it is not already visible, so a second banner is not
        // requested.
        if (!SingletonMonoBehaviour<AdGenerationManager>.Instance.IsBottomVisible)
            SingletonMonoBehaviour<AdGenerationManager>.Instance.ShowADG(AdGenerationManager.ADGType.Bottom);
        SingletonMonoBehaviour<AdGenerationManager>.Instance.ShowInterstitial(2);
    }

    void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable means the handler runs only while this
        // object is enabled and is not left attached after it is disabled.
        StoreEvents.OnMarketPurchase += OnMarketPurchase;
    }

    void OnDisable()
    {
        StoreEvents.OnMarketPurchase -= OnMarketPurchase;
    }

    public void OnMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra)
    {
        // The position in CurrencyPackIdList must line up with the STORE_PRODUCT values. An ID
        // missing from the list gives -1 and falls through to default, so it is only saved.
        int index = storeController.CurrencyPackIdList.IndexOf(pvi.ID);

        switch (index)
        {
            case (int)STORE_PRODUCT.Sponser:
                SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0f);
                BuySponser();
                break;
            case (int)STORE_PRODUCT.FacilityLevelUp:
                SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0f);
                FacilityLevelUp();
                break;
            default:
                break;
        }
        SingletonMonoBehaviour<GameData>.Instance.Save();
    }

    void BuySponser()
    {
        // The Disable flag is set before the banner is hidden, and GameData.Sponser is saved here
        // and again by the caller.
        SingletonMonoBehaviour<AdGenerationManager>.Instance.Disable = true;
        if (SingletonMonoBehaviour<AdGenerationManager>.Instance.IsBottomVisible)
            SingletonMonoBehaviour<AdGenerationManager>.Instance.HideADG(AdGenerationManager.ADGType.Bottom);
        SingletonMonoBehaviour<GameData>.Instance.Sponser = true;
        SingletonMonoBehaviour<GameData>.Instance.Save();

        if (!IsCanSponser())
        {
            SponsorButton.interactable = false;
        }
    }

    public void PanelActive()
    {
        Result.SetActive(true);
    }

    public void OnClick_FacilityButton(int index)
    {
        // interactable is false only while BuyItem is being called. It is set back to true when
        // the call returns.
        FacilityButton.interactable = false;
        
        var iab = storeController.GetComponent<StoreController>();
        iab.BuyItem(index);
        
        FacilityButton.interactable = true;
    }

    public void OnClick_SponsorButton(int index)
    {
        SponsorButton.interactable = false;

        var iab = storeController.GetComponent<StoreController>();
        iab.BuyItem(index);

        SponsorButton.interactable = true;
    }

    public void OnClick_SpecifyButton()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0f);
        Application.OpenURL("http://apps.maker.example/tokusyouhou/oreno9/");
    }

    public void OnClick_BackButton()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0f);
        SceneUtil.SceneChange(MainScenesName, CommonConstants.FADE_TIME, Color.black);
    }

    public void OnClick_ResultButon()
    {
        Result.SetActive(false);
    }

    //レベルを一段階でも上げられるかどうか
    bool IsCanFacilityLevelUp()
    {
        // Returns on the first level below 6. For example, {6, 6, 3} gives true, while {6, 6}
        // gives false.
        foreach (var level in SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList)
        {
            if (level < 6)
                return true;
        }

        return false;
    }

    //スポンサーになることができるかどうか
    bool IsCanSponser()
    {
        return !SingletonMonoBehaviour<GameData>.Instance.Sponser;
    }

    void FacilityLevelUp()
    {
        resultList = new List<string>();
        // i follows the foreach position. It selects the entry to raise, and i + 1 is passed as
        // the training ID to getTrainigData.
        int i = 0;
        // TrainingLevelList is modified by index inside the loop, so the loop runs over a copy.
        foreach (var level in new List<int>(SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList))
        {
            // Example: {2, 6} adds one message, "2→3", for index 0 and leaves the list as {3, 6}.
            if (level < 6)
            {
                resultList.Add(SingletonMonoBehaviour<DbData>.Instance.getTrainigData(i + 1, level).Name + "が" + level + "→" + (level + 1) + "に上昇！");
                SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[i]++;
            }
            i++;
        }

        //レベルを上げたあとにボタン切り替え
        if (!IsCanFacilityLevelUp())
        {
            FacilityButton.interactable = false;
        }

        // The panel opens only if something was raised. Its text is cleared first, then each
        // message is appended with a CRLF.
        if (resultList.Count > 0)
        {
            Result.SetActive(true);
            ResultText.text = string.Empty;
            foreach (var list in resultList)
            {
                ResultText.text += list + "\r\n";
            }
        }
    }

    public void OnClick_RestoreButton()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0f);
        SoomlaStore.RestoreTransactions();
    }
}
