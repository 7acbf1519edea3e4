/*
 * Runs a four-tab collection screen for members, coaches, managers and titles. Each tab is a grid
 * of slots built from a prefab and filled from the GameData unlock flags and the DbData records.
 * Start picks which back buttons to show from the previous scene, may recompute the three
 * count-based title flags, and builds the member grid. Changing tabs tears down the current grid
 * by its numbered child names, swaps the tab sprites, updates displayType and rebuilds. Clicking
 * an unlocked slot highlights its frame and writes that entry's text into DetailText.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System;
using System.Collections.Generic;

/// <summary>
/// Every public field is wired in the scene, and the methods look up children by fixed names, so
/// the prefabs and panels must keep those names.
/// </summary>
public class CollectionController : MonoBehaviour
{
    /// <summary>
    /// Scene that OnClick_BackButton loads.
    /// </summary>
    [SerializeField]
    private string othersScenesName;
    [SerializeField]
    private string otherScenensBgm;
    /// <summary>
    /// Scene that OnClick_BackToMainButton loads.
    /// </summary>
    [SerializeField]
    private string mainScenesName;
    public string Main2ScenesName;
    [SerializeField]
    private string mainScenensBgm;
    /// <summary>
    /// Scene that OnClick_BackToTitleButton loads, after it hides the bottom banner and stops the
    /// BGM.
    /// </summary>
    [SerializeField]
    private string titleScenesName;
    [SerializeField]
    private string titleScenensBgm;

    /// <summary>
    /// Start hides Head and the back-to-main button when the player came from the title scene, and
    /// hides the back-to-title button when the player came from the main scene.
    /// </summary>
    public GameObject Head;
    public GameObject BackToMainButton;
    public GameObject BackToTitleButton;
    /// <summary>
    /// Panels for the four tabs, indexed 0 to 3 in the same order as displayType. Each tab handler
    /// leaves exactly one of them active.
    /// </summary>
    public GameObject Member;
    public GameObject Coach;
    public GameObject Manager;
    public GameObject Title;
    /// <summary>
    /// Containers that receive the instantiated slots. Their children are named "1" to N, and
    /// DestroyObject and SelectChara find them by those names.
    /// </summary>
    public GameObject MemberField;
    public GameObject CoachField;
    public GameObject ManagerField;
    public GameObject TitleField;
    /// <summary>
    /// DataPrefab is used for tabs 0 to 2 and needs Name, BackImage/Image, Frame2 and a Button.
    /// TitlePrefab is used for tab 3 and needs an Image, a Button and a Frame child.
    /// </summary>
    public GameObject DataPrefab;
    public GameObject TitlePrefab;
    public Image MemberTabImage;
    public Image CoachTabImage;
    public Image ManagerTabImage;
    public Image TitleTabImage;
    /// <summary>
    /// Per ChangeTabImage, each tab's Sprite1 marks it as selected and Sprite0 as not selected.
    /// </summary>
    public Sprite MemberTabSprite0;
    public Sprite MemberTabSprite1;
    public Sprite CoachTabSprite0;
    public Sprite CoachTabSprite1;
    public Sprite ManagerTabSprite0;
    public Sprite ManagerTabSprite1;
    public Sprite TitleTabSprite0;
    public Sprite TitleTabSprite1;
    public Text DetailText;
    /// <summary>
    /// Sprite that SelectChara puts on the frame of the clicked slot.
    /// </summary>
    public Sprite SelectedFrame;

    /// <summary>
    /// Starts at 0, so the CreateObject(0) call in Start builds the member grid. CreateObject and
    /// SetData read this field, not their own arguments, to choose the prefab and the unlock list.
    /// </summary>
    private int displayType; //0:選手 1:コーチ 2:マネージャー 3:称号

    // Use this for initialization
    void Start()
    {
        GameDataDisplay display = new GameDataDisplay();
        display.SetTurnAndPoint();

        // Marks the member tab as selected to match the initial displayType of 0.
        ChangeTabImage(0);

        // From the title scene, only the back-to-title exit remains. From the main scene, only the
        // back-to-main exit remains, plus an interstitial. From any other scene, both buttons stay
        // visible.
        if (SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId == SceneNumber.TITLE_NO)
        {
            Head.SetActive(false);
            BackToMainButton.SetActive(false);
        }

        if (SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId == SceneNumber.MAIN_NO)
        {
            BackToTitleButton.SetActive(false);
            SingletonMonoBehaviour<AdGenerationManager>.Instance.ShowInterstitial(2);
        }

        // Member is left in its scene state. The other three panels are hidden so that only the
        // member tab shows at first.
        Coach.SetActive(false);
        Manager.SetActive(false);
        Title.SetActive(false);

        // The unlock check runs only while the third title flag is still false. Once it is set,
        // later visits skip the check, so flags 0 and 1 are no longer re-evaluated either.
        if (!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[2])
        {
            CheckUnlockTitle();
        }

        // Must run after the title flags are updated so that it reads current data. The member
        // grid itself reads MemberCollectionList.
        CreateObject(0);

        // Shows the bottom banner only if it is not already visible, so returning to this screen
        // does not request a second one.
        if (!SingletonMonoBehaviour<AdGenerationManager>.Instance.IsBottomVisible)
        {
            SingletonMonoBehaviour<AdGenerationManager>.Instance.ShowADG(AdGenerationManager.ADGType.Bottom);
        }
    }

    /// <summary>
    /// Counts the true entries across the member, coach and manager unlock lists and compares the
    /// sum with 50%, 80% and 100% of totalNum. It sets title flags 0, 1 and 2 when each threshold
    /// is met and clears them otherwise, so dropping below a threshold revokes that title. It then
    /// saves.
    /// </summary>
    void CheckUnlockTitle()
    {
        // 218 equals the 200 + 9 + 9 slots that CreateObject builds for the three character tabs.
        var totalNum = 218;
        var getCount = 0;

        for (int i = 0; i < 3; i++)
        {
            // Placeholder that the switch replaces with a reference to the matching GameData list.
            List<bool> displayList = new List<bool>();

            switch (i)
            {
                case 0:
                    displayList = SingletonMonoBehaviour<GameData>.Instance.MemberCollectionList;
                    break;
                case 1:
                    displayList = SingletonMonoBehaviour<GameData>.Instance.CoachCollectionList;
                    break;
                case 2:
                    displayList = SingletonMonoBehaviour<GameData>.Instance.ManagerCollectionList;
                    break;
            }

            foreach (var item in displayList)
            {
                if (item)
                {
                    getCount += 1;
                }
            }
        }

        // The switch gives each title flag its own threshold. The assignments inside run only when
        // the stored value differs.
        for (int i = 0; i < 3; i++)
        {
            switch (i)
            {
                case 0:
                    // Requires at least half the total: ceiling(218 × 0.5) − 1 = 108, so a count
                    // of 109 or more sets flag 0 and 108 or fewer clears it.
                    if (Math.Ceiling(totalNum * 0.5) - 1 < getCount)
                    {
                        if (!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[0])
                        {
                            SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[0] = true;
                        }
                    }
                    else
                    {
                        if (SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[0])
                        {
                            SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[0] = false;
                        }
                    }
                    break;
                case 1:
                    // ceiling(218 × 0.8) = ceiling(174.4) = 175, minus 1 gives 174, so a count of
                    // 175 or more sets flag 1.
                    if (Math.Ceiling(totalNum * 0.8) - 1 < getCount)
                    {
                        if (!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[1])
                        {
                            SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[1] = true;
                        }
                    }
                    else
                    {
                        if (SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[1])
                        {
                            SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[1] = false;
                        }
                    }
                    break;
                case 2:
                    // 217 < getCount holds only when the count reaches all 218 entries.
                    if (totalNum - 1 < getCount)
                    {
                        if (!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[2])
                        {
                            SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[2] = true;
                        }
                    }
                    else
                    {
                        if (SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[2])
                        {
                            SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[2] = false;
                        }
                    }
                    break;
            }
        }

        // Saves on every run, whether or not a flag changed.
        SingletonMonoBehaviour<GameData>.Instance.Save();
    }

    /// <summary>
    /// Instantiates listCount slots under the chosen field. The slots are named "1" to N, filled by
    /// SetData and wired so that a click calls the tab's handler with the 1-based slot number. The
    /// case number must equal displayType, because the prefab choice and SetData read that field.
    /// Every tab handler sets displayType before calling this method.
    /// </summary>
    void CreateObject(int setType)
    {
        int listCount = 0; //リストの個数
        GameObject createParent = null; //生成するとき親とするオブジェクト
        UnityAction<int> unityAction = null; //クリックされたとき処理するアクション
        GameObject parent = null; //選手、コーチ、マネージャー、称号ウィンドウの親オブジェクトを格納する変数

        switch (setType)
        {
            case 0:
                listCount = 200;
                createParent = MemberField;
                parent = Member;
                unityAction = OnClick_Member;
                break;
            case 1:
                listCount = 9;
                createParent = CoachField;
                parent = Coach;
                unityAction = OnClick_Coach;
                break;
            case 2:
                listCount = 9;
                createParent = ManagerField;
                parent = Manager;
                unityAction = OnClick_Manager;
                break;
            case 3:
                listCount = 16;
                createParent = TitleField;
                unityAction = OnClick_Title;
                parent = Title;
                break;
        }

        for (int i = 0; i < listCount; i++)
        {
            GameObject obj;

            // TitlePrefab has no Name or BackImage children, so the title branch of SetData writes
            // to the prefab's own Image instead.
            if (displayType == 3)
            {
                obj = Instantiate(TitlePrefab);
            }
            else
            {
                obj = Instantiate(DataPrefab);
            }

            obj.transform.SetParent(createParent.transform);
            // These names are the only link to the slot that DestroyObject and SelectChara use
            // later.
            obj.name = (i + 1).ToString();
            // SetParent keeps the world transform by default, which can change the local scale
            // under a scaled canvas. Resetting it to 1 gives every slot the prefab's size.
            obj.transform.localScale = new Vector3(1f, 1f, 1f);

            SetData(obj, i);

            Button button = obj.GetComponent<Button>();

            // A C# for loop shares one i across all iterations, so the lambda captures a
            // per-iteration copy. Otherwise every button would report the final value of the loop.
            int num = i + 1;
            button.onClick.AddListener(() => unityAction(num));
        }

        // Only the member grid is resized, at three slots per row with 170 units per row plus 20.
        // For 200 slots: (199 / 3 + 1) = 67 rows, and 67 × 170 + 20 = 11410.
        if (displayType == 0)
        {
            var rect = createParent.GetComponent<RectTransform>();

            var height = ((listCount - 1) / 3 + 1) * 170 + 20;

            rect.sizeDelta = new Vector2(rect.sizeDelta.x, height);

            // Resets the panel's Scrollbar child to 1 after the content height changes.
            parent.transform.FindChild("Scrollbar").gameObject.GetComponent<Scrollbar>().value = 1;
        }
    }

    /// <summary>
    /// Removes slots "1" to N from the field for the given tab. It expects every such child to
    /// exist, because FindChild returning null would throw when .gameObject is accessed.
    /// </summary>
    void DestroyObject(int destroyType)
    {
        int listCount = 0;
        GameObject stripObj = null;

        switch (destroyType)
        {
            case 0:
                listCount = 200;
                stripObj = MemberField;
                break;
            case 1:
                listCount = 9;
                stripObj = CoachField;
                break;
            case 2:
                listCount = 9;
                stripObj = ManagerField;
                break;
            case 3:
                listCount = 16;
                stripObj = TitleField;
                break;
        }

        for (int i = 0; i < listCount; i++)
        {
            GameObject obj;

            obj = stripObj.transform.FindChild((i + 1).ToString()).gameObject;

            Destroy(obj);
        }
    }

    /// <summary>
    /// Fills one slot from the list picked by displayType. Index is 0-based here, while the slot's
    /// name and click number are index + 1.
    /// </summary>
    void SetData(GameObject obj, int index)
    {
        List<bool> collectionList = new List<bool>();

        switch (displayType)
        {
            case 0:
                collectionList = SingletonMonoBehaviour<GameData>.Instance.MemberCollectionList;
                break;
            case 1:
                collectionList = SingletonMonoBehaviour<GameData>.Instance.CoachCollectionList;
                break;
            case 2:
                collectionList = SingletonMonoBehaviour<GameData>.Instance.ManagerCollectionList;
                break;
            case 3:
                collectionList = SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList;
                break;
        }

        // Unlocked slots show a name and picture. Member slot i reads MemberList[i × 5], so slot 2
        // shows record 10, while coaches and managers use the index directly. Titles get only an
        // icon, icon_title_ followed by index + 1.
        if (collectionList[index])
        {
            switch (displayType)
            {
                case 0:
                    obj.transform.FindChild("Name").gameObject.GetComponent<Text>().text = SingletonMonoBehaviour<DbData>.Instance.MemberList[index * 5].Name;
                    obj.transform.FindChild("BackImage/Image").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Common/Member/" + SingletonMonoBehaviour<DbData>.Instance.MemberList[index * 5].PictureId);
                    break;
                case 1:
                    obj.transform.FindChild("Name").gameObject.GetComponent<Text>().text = SingletonMonoBehaviour<DbData>.Instance.CoachList[index].Name;
                    obj.transform.FindChild("BackImage/Image").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Common/Coach/" + SingletonMonoBehaviour<DbData>.Instance.CoachList[index].PictureId);
                    break;
                case 2:
                    obj.transform.FindChild("Name").gameObject.GetComponent<Text>().text = SingletonMonoBehaviour<DbData>.Instance.ManagerList[index].Name;
                    obj.transform.FindChild("BackImage/Image").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Common/Manager/" + SingletonMonoBehaviour<DbData>.Instance.ManagerList[index].PictureId);
                    break;
                case 3:
                    obj.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Common/Title/icon_title_" + (index + 1).ToString());
                    break;
            }
        }
        else
        {
            switch (displayType)
            {
                case 0:
                case 1:
                case 2:
                    obj.transform.FindChild("BackImage/Image").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Common/Icon/icon_lock");
                    break;
                case 3:
                    obj.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Common/Icon/icon_lock");
                    break;
            }

            // Locked slots show the lock icon and keep the prefab's default name. Their buttons
            // are disabled, so a click never reaches SelectChara and locked details are never
            // shown.
            obj.GetComponent<Button>().interactable = false;
        }
    }

    /// <summary>
    /// Gives the chosen tab Sprite1 and the other three Sprite0, writing only sprites that differ.
    /// Any index outside 0 to 3 leaves all four unchanged.
    /// </summary>
    void ChangeTabImage(int index)
    {
        switch (index)
        {
            case 0:
                if (MemberTabImage.sprite != MemberTabSprite1)
                {
                    MemberTabImage.sprite = MemberTabSprite1;
                }
                if (CoachTabImage.sprite != CoachTabSprite0)
                {
                    CoachTabImage.sprite = CoachTabSprite0;
                }
                if (ManagerTabImage.sprite != ManagerTabSprite0)
                {
                    ManagerTabImage.sprite = ManagerTabSprite0;
                }
                if (TitleTabImage.sprite != TitleTabSprite0)
                {
                    TitleTabImage.sprite = TitleTabSprite0;
                }
                break;
            case 1:
                if (MemberTabImage.sprite != MemberTabSprite0)
                {
                    MemberTabImage.sprite = MemberTabSprite0;
                }
                if (CoachTabImage.sprite != CoachTabSprite1)
                {
                    CoachTabImage.sprite = CoachTabSprite1;
                }
                if (ManagerTabImage.sprite != ManagerTabSprite0)
                {
                    ManagerTabImage.sprite = ManagerTabSprite0;
                }
                if (TitleTabImage.sprite != TitleTabSprite0)
                {
                    TitleTabImage.sprite = TitleTabSprite0;
                }
                break;
            case 2:
                if (MemberTabImage.sprite != MemberTabSprite0)
                {
                    MemberTabImage.sprite = MemberTabSprite0;
                }
                if (CoachTabImage.sprite != CoachTabSprite0)
                {
                    CoachTabImage.sprite = CoachTabSprite0;
                }
                if (ManagerTabImage.sprite != ManagerTabSprite1)
                {
                    ManagerTabImage.sprite = ManagerTabSprite1;
                }
                if (TitleTabImage.sprite != TitleTabSprite0)
                {
                    TitleTabImage.sprite = TitleTabSprite0;
                }
                break;
            case 3:
                if (MemberTabImage.sprite != MemberTabSprite0)
                {
                    MemberTabImage.sprite = MemberTabSprite0;
                }
                if (CoachTabImage.sprite != CoachTabSprite0)
                {
                    CoachTabImage.sprite = CoachTabSprite0;
                }
                if (ManagerTabImage.sprite != ManagerTabSprite0)
                {
                    ManagerTabImage.sprite = ManagerTabSprite0;
                }
                if (TitleTabImage.sprite != TitleTabSprite1)
                {
                    TitleTabImage.sprite = TitleTabSprite1;
                }
                break;
        }
    }

    public void OnClick_MemberButton()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        // Destroys the old grid using the previous displayType, which is why this call comes
        // before the assignment below. Clicking the tab that is already shown destroys and
        // rebuilds the same grid.
        DestroyObject(displayType);
        ChangeTabImage(0);
        Member.SetActive(true);
        Coach.SetActive(false);
        Manager.SetActive(false);
        Title.SetActive(false);
        // Must be set before CreateObject, because CreateObject and SetData read this field.
        displayType = 0;
        CreateObject(displayType);
        // The rebuilt slots have no frame highlighted, so the previous selection's text is
        // cleared.
        DetailText.text = string.Empty;
    }

    public void OnClick_CoachButton()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        // Same order as the member tab: tear down with the old type, then set type 1 and rebuild.
        DestroyObject(displayType);
        ChangeTabImage(1);
        Coach.SetActive(true);
        Member.SetActive(false);
        Manager.SetActive(false);
        Title.SetActive(false);
        displayType = 1;
        CreateObject(displayType);
        DetailText.text = string.Empty;
    }

    public void OnClick_ManagerButton()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        // Same order as the member tab, with type 2.
        DestroyObject(displayType);
        ChangeTabImage(2);
        Manager.SetActive(true);
        Member.SetActive(false);
        Coach.SetActive(false);
        Title.SetActive(false);
        displayType = 2;
        CreateObject(displayType);
        DetailText.text = string.Empty;
    }

    public void OnClick_TitlesButton()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        // Same order as the member tab, with type 3, so CreateObject chooses TitlePrefab.
        DestroyObject(displayType);
        ChangeTabImage(3);
        Member.SetActive(false);
        Coach.SetActive(false);
        Manager.SetActive(false);
        Title.SetActive(true);
        displayType = 3;
        CreateObject(displayType);
        DetailText.text = string.Empty;
    }

    public void OnClick_BackButton()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");

        // Unlike the title route, this leaves the BGM and the bottom banner as they are.
        SceneUtil.SceneChange(othersScenesName, CommonConstants.FADE_TIME, Color.black);
    }

    public void OnClick_BackToMainButton()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");

        SceneUtil.SceneChange(mainScenesName, CommonConstants.FADE_TIME, Color.black);
    }

    public void OnClick_BackToTitleButton()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");

        // Leaving for the title hides the banner that Start showed and stops the BGM before the
        // fade.
        if (SingletonMonoBehaviour<AdGenerationManager>.Instance.IsBottomVisible)
        {
            SingletonMonoBehaviour<AdGenerationManager>.Instance.HideADG(AdGenerationManager.ADGType.Bottom);
        }

        SingletonMonoBehaviour<SoundManager>.Instance.StopBGM();

        SceneUtil.SceneChange(titleScenesName, CommonConstants.FADE_TIME, Color.black);
    }

    //選手
    public void OnClick_Member(int num)
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        // num is the 1-based slot number captured in CreateObject. The count of 200 must match the
        // number of member slots built, or FindChild in SelectChara will fail.
        SelectChara(0, num, 200);
    }

    //コーチ
    public void OnClick_Coach(int num)
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        SelectChara(1, num, 9);
    }

    //マネージャー
    public void OnClick_Manager(int num)
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        SelectChara(2, num, 9);
    }

    //称号
    public void OnClick_Title(int num)
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        SelectChara(3, num, 16);
    }

    /// <summary>
    /// Walks slots 1 to count in the tab's field. It gives the clicked slot the SelectedFrame
    /// sprite at full alpha and clears every other frame, so only one slot is ever highlighted. It
    /// then writes the clicked entry's text into DetailText.
    /// </summary>
    void SelectChara(int type, int index, int count)
    {
        Image frame = null;

        for (int i = 1; i < count + 1; i++)
        {
            switch (type)
            {
                case 0:
                    // Character slots use a child named Frame2, while title slots use Frame.
                    frame = MemberField.transform.FindChild(i + "/Frame2").gameObject.GetComponent<Image>();
                    break;
                case 1:
                    frame = CoachField.transform.FindChild(i + "/Frame2").gameObject.GetComponent<Image>();
                    break;
                case 2:
                    frame = ManagerField.transform.FindChild(i + "/Frame2").gameObject.GetComponent<Image>();
                    break;
                case 3:
                    frame = TitleField.transform.FindChild(i + "/Frame").gameObject.GetComponent<Image>();
                    break;
            }

            if (i == index)
            {
                frame.sprite = SelectedFrame;
                frame.color = new Color(frame.color.r, frame.color.g, frame.color.b, 1);

                switch (type)
                {
                    case 0:
                        // i − 1 converts back to the 0-based index. Members use the same × 5 step
                        // as SetData, so the text matches the shown record.
                        DetailText.text = SingletonMonoBehaviour<DbData>.Instance.MemberList[(i - 1) * 5].Personality;
                        break;
                    case 1:
                        DetailText.text = SingletonMonoBehaviour<DbData>.Instance.CoachList[i - 1].Personality;
                        break;
                    case 2:
                        DetailText.text = SingletonMonoBehaviour<DbData>.Instance.ManagerList[i - 1].Personality;
                        break;
                    case 3:
                        DetailText.text = SingletonMonoBehaviour<DbData>.Instance.TitleList[i - 1].Comment;
                        break;
                }
            }
            else
            {
                // Alpha 0 plus a null sprite hides the frame of every slot that was not clicked.
                frame.color = new Color(frame.color.r, frame.color.g, frame.color.b, 0);
                frame.sprite = null;
            }
        }
    }
}
