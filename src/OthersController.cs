/*
 * Runs the options screen. It toggles the BGM and sound-effect settings in GameData, saves them
 * and keeps the On/Off button pairs in step. It opens external pages in the browser and moves to
 * the collection, code-input, tutorial, title or main scene. Start hides the header and title
 * button when the player came from the title scene and shows an interstitial otherwise, then makes
 * sure the bottom banner is visible. Most click handlers share the buttonPressed guard. A
 * placement content-ready handler is subscribed while the component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using TapjoyUnity;

/// <summary>
/// Scene names and buttons are assigned in the inspector, and the click handlers are bound to UI
/// buttons there.
/// </summary>
public class OthersController : MonoBehaviour
{
    [SerializeField]
    private string helpScenesName;
    [SerializeField]
    private string helpScenesBgm;
    [SerializeField]
    private string collectionScenesName;
    [SerializeField]
    private string collectionScenesBgm;
    /// <summary>
    /// Used by OnClick_TitleButton and by OnClick_BackButton when the previous scene was the title.
    /// </summary>
    [SerializeField]
    private string titleScenesname;
    [SerializeField]
    private string titleScenesBgm;
    /// <summary>
    /// Used by OnClick_BackButton when the previous scene was the main scene.
    /// </summary>
    [SerializeField]
    private string mainScenesName;
    public string Main2ScenesName;
    [SerializeField]
    private string mainScenesBgm;
    /// <summary>
    /// Target scene of OnClick_PasswordButton.
    /// </summary>
    public string InputCodeScenesName;
    public string InputCodeScenesBgm;
    /// <summary>
    /// Target scene of OnClick_TutorialButton.
    /// </summary>
    public string TutorialScenesName;

    public GameObject Head;
    public GameObject TitleButton;
    public GameObject Password;
    /// <summary>
    /// In each On/Off pair, only the button that would change the current setting is interactable.
    /// </summary>
    public Button BgmOnButton;
    public Button BgmOffButton;
    public Button SeOnButton;
    public Button SeOffButton;
    public Button PasswordButton;
    public Button TutorialButton;
    /// <summary>
    /// Each guarded handler sets this flag at the start and clears it at the end. A call that
    /// arrives while the flag is set returns without doing anything.
    /// </summary>
    private bool buttonPressed;

    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable keeps the static event from calling this
    /// component while it is disabled or destroyed.
    /// </summary>
    private void OnEnable()
    {
        TJPlacement.OnContentReady += OnContentReady;
    }

    private void OnDisable()
    {
        TJPlacement.OnContentReady -= OnContentReady;
    }

    // Use this for initialization
    private void Start()
    {
        GameDataDisplay display = new GameDataDisplay();
        display.SetTurnAndPoint();

        // Matches the button pair states to the saved settings before the screen is used.
        SetBgmSeButtonInteractable();

        // Any previous scene other than the title shows an interstitial.
        if (SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId == SceneNumber.TITLE_NO)
        {
            Head.SetActive(false);
            TitleButton.SetActive(false);
        }
        else
        {
            SingletonMonoBehaviour<AdGenerationManager>.Instance.ShowInterstitial(2);
        }

        // Records this screen's id as the current scene in GameData.
        SingletonMonoBehaviour<GameData>.Instance.CurrentScenesId = 16;

        if (!SingletonMonoBehaviour<AdGenerationManager>.Instance.IsBottomVisible)
        {
            SingletonMonoBehaviour<AdGenerationManager>.Instance.ShowADG(AdGenerationManager.ADGType.Bottom);
        }
    }

    /// <summary>
    /// For each setting, the On button is disabled and the Off button enabled when the setting is
    /// on, and the reverse when it is off. Only properties that differ are written.
    /// </summary>
    private void SetBgmSeButtonInteractable()
    {
        if (SingletonMonoBehaviour<GameData>.Instance.PlayBGM)
        {
            if (BgmOnButton.interactable)
            {
                BgmOnButton.interactable = false;
            }
            if (!BgmOffButton.interactable)
            {
                BgmOffButton.interactable = true;
            }
        }
        else
        {
            if (!BgmOnButton.interactable)
            {
                BgmOnButton.interactable = true;
            }
            if (BgmOffButton.interactable)
            {
                BgmOffButton.interactable = false;
            }
        }

        if (SingletonMonoBehaviour<GameData>.Instance.PlaySE)
        {
            if (SeOnButton.interactable)
            {
                SeOnButton.interactable = false;
            }
            if (!SeOffButton.interactable)
            {
                SeOffButton.interactable = true;
            }
        }
        else
        {
            if (!SeOnButton.interactable)
            {
                SeOnButton.interactable = true;
            }
            if (SeOffButton.interactable)
            {
                SeOffButton.interactable = false;
            }
        }
    }

    public void OnClick_BgmOnButton()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        // Runs only when the BGM is off. It raises the volume to 0.8, stores and saves the flag,
        // then refreshes the buttons. The click sound plays in both cases.
        if (!SingletonMonoBehaviour<GameData>.Instance.PlayBGM)
        {
            SingletonMonoBehaviour<SoundManager>.Instance.ChangeBGMVolume(0.8f);
            SingletonMonoBehaviour<GameData>.Instance.PlayBGM = true;
            SingletonMonoBehaviour<GameData>.Instance.Save();
            SetBgmSeButtonInteractable();
        }
    }

    public void OnClick_BgmOffButton()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");

        if (SingletonMonoBehaviour<GameData>.Instance.PlayBGM)
        {
            // Mutes with volume 0 and persists the flag. The cancel sound plays first in both
            // cases.
            SingletonMonoBehaviour<SoundManager>.Instance.ChangeBGMVolume(0f);
            SingletonMonoBehaviour<GameData>.Instance.PlayBGM = false;
            SingletonMonoBehaviour<GameData>.Instance.Save();
            SetBgmSeButtonInteractable();
        }
    }

    public void OnClick_SeOnButton()
    {
        // The volume is restored before the click below plays, so this press is audible once sound
        // effects are enabled.
        if (!SingletonMonoBehaviour<GameData>.Instance.PlaySE)
        {
            SingletonMonoBehaviour<SoundManager>.Instance.seVolume = 1f;
            SingletonMonoBehaviour<GameData>.Instance.PlaySE = true;
            SingletonMonoBehaviour<GameData>.Instance.Save();
            SetBgmSeButtonInteractable();
        }

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
    }

    public void OnClick_SeOffButton()
    {
        if (SingletonMonoBehaviour<GameData>.Instance.PlaySE)
        {
            // The cancel sound is played while the volume is still up, and only when sound effects
            // were on.
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");
            SingletonMonoBehaviour<SoundManager>.Instance.seVolume = 0f;
            SingletonMonoBehaviour<GameData>.Instance.PlaySE = false;
            SingletonMonoBehaviour<GameData>.Instance.Save();
            SetBgmSeButtonInteractable();
        }
    }

    public void OnClick_HelpButton()
    {
        if (buttonPressed)
        {
            return;
        }
        buttonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        // Opens the page in the system browser through Application.OpenURL.
        Application.OpenURL("http://apps.studio.example/oreno9/help/");

        buttonPressed = false;
    }

    public void OnClick_WikiButton()
    {
        if (buttonPressed)
        {
            return;
        }
        buttonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        Application.OpenURL("http://apps.studio.example/oreno9/wiki/");

        buttonPressed = false;
    }

    public void OnClick_CollectionButton()
    {
        if (buttonPressed)
        {
            return;
        }
        buttonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        // The fade starts the scene change, and the flag is cleared right after it is requested.
        SceneUtil.SceneChange(collectionScenesName, CommonConstants.FADE_TIME, Color.black);

        buttonPressed = false;
    }

    public void OnClick_GodApp1Button()
    {
        if (buttonPressed)
        {
            return;
        }
        buttonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        buttonPressed = false;
    }

    public void OnClick_GodApp2Button()
    {
        if (buttonPressed)
        {
            return;
        }
        buttonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        Application.OpenURL("http://apps.studio.example/");

        buttonPressed = false;
    }
    public void OnClick_WriteReviewButton()
    {
        if (buttonPressed)
        {
            return;
        }
        buttonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        Application.OpenURL("market://details?id=com.example.mynine");

        buttonPressed = false;
    }

    public void OnClick_QuestionnairesButton()
    {
        if (buttonPressed)
        {
            return;
        }
        buttonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        Application.OpenURL("https://docs.google.com/forms/d/FORM_ID_PLACEHOLDER/viewform?usp=send_form");

        buttonPressed = false;
    }

    public void OnClick_TitleButton()
    {
        if (buttonPressed)
        {
            return;
        }
        buttonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");

        // Hides the bottom banner and stops the BGM before returning to the title.
        if (SingletonMonoBehaviour<AdGenerationManager>.Instance.IsBottomVisible)
        {
            SingletonMonoBehaviour<AdGenerationManager>.Instance.HideADG(AdGenerationManager.ADGType.Bottom);
        }

        SingletonMonoBehaviour<SoundManager>.Instance.StopBGM();

        SceneUtil.SceneChange(titleScenesname, CommonConstants.FADE_TIME, Color.black);

        buttonPressed = false;
    }

    public void OnClick_BackButton()
    {
        if (buttonPressed)
        {
            return;
        }
        buttonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");

        // From the title, it stops the BGM, hides the banner and returns to the title. From the
        // main scene, it returns to the main scene with the banner and BGM left as they are. For
        // any other previous scene, only the sound plays.
        if (SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId == SceneNumber.TITLE_NO)
        {
            SingletonMonoBehaviour<SoundManager>.Instance.StopBGM();

            if (SingletonMonoBehaviour<AdGenerationManager>.Instance.IsBottomVisible)
            {
                SingletonMonoBehaviour<AdGenerationManager>.Instance.HideADG(AdGenerationManager.ADGType.Bottom);
            }

            SceneUtil.SceneChange(titleScenesname, CommonConstants.FADE_TIME, Color.black);
        }

        if (SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId == SceneNumber.MAIN_NO)
        {
            SceneUtil.SceneChange(mainScenesName, CommonConstants.FADE_TIME, Color.black);
        }

        buttonPressed = false;
    }

    public void OnClick_PasswordButton()
    {
        if (buttonPressed)
        {
            return;
        }
        buttonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        // Disabling the button stops further taps on it during the fade.
        PasswordButton.interactable = false;
        SceneUtil.SceneChange(InputCodeScenesName, CommonConstants.FADE_TIME, Color.black);

        buttonPressed = false;
    }

    public void OnClick_TutorialButton()
    {
        if (buttonPressed)
        {
            return;
        }
        buttonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        // Hides the bottom banner before the tutorial, then disables its own button for the fade.
        if (SingletonMonoBehaviour<AdGenerationManager>.Instance.IsBottomVisible)
        {
            SingletonMonoBehaviour<AdGenerationManager>.Instance.HideADG(AdGenerationManager.ADGType.Bottom);
        }

        TutorialButton.interactable = false;
        SceneUtil.SceneChange(TutorialScenesName, CommonConstants.FADE_TIME, Color.black);

        buttonPressed = false;
    }


    /// <summary>
    /// Target of the OnEnable and OnDisable subscription. It takes no action on the placement.
    /// </summary>
    private void OnContentReady(TJPlacement placement)
    {
        
    }

}
