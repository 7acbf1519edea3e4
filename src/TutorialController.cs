/*
 * Pages through tutorial images with next and previous buttons, then leaves the scene after the
 * last page or when closed.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TutorialController : MonoBehaviour {


    public string MainScenesName;
    public string Main2ScenesName;
    public string OthersScenesName;
    public Button PrevButton;
    public Button NextButton;
    public Image Background;
    public List<Sprite> TutorialImageList;

    /// <summary>
    /// Start assigns no sprite, so page 0 shows whatever Background already has in the scene.
    /// </summary>
    private int pageIndex;

    // Use this for initialization
    void Start () {
        pageIndex = 0;
        PrevButton.interactable = false;
    }
	
    public void OnClick_NextButton()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        pageIndex++;
        PrevButton.interactable = true;
        // Next on the last page moves the index past the end and changes scene instead of showing
        // an image.
        if (pageIndex < TutorialImageList.Count)
        {
            Background.sprite = TutorialImageList[pageIndex];
        }
        else
        {
            this.SceneChange();
        }
    }

    public void OnClick_PrevButton()
    {
        // On page 0 the click is ignored and no sound plays.
        if (0 < pageIndex)
        {
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");
            pageIndex--;
            Background.sprite = TutorialImageList[pageIndex];
            if (pageIndex <= 0)
            {
                PrevButton.interactable = false;
            }
        }
    }

    public void OnClick_CloseButton()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");
        this.SceneChange();
    }
    
    private void SceneChange()
    {
        // Goes to the Others scene when the stored scene id is 16; otherwise goes to the main
        // scene.
        if (SingletonMonoBehaviour<GameData>.Instance.CurrentScenesId == 16)
        {
            SceneUtil.SceneChange(this.OthersScenesName, CommonConstants.FADE_TIME, Color.black);
        }
        else
        {
            SceneUtil.SceneChange(this.MainScenesName, CommonConstants.FADE_TIME, Color.black);
        }
    }
}
