using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// シナリオテキスト表示
/// Shows the scenario lines one at a time, each revealed character by character. A tap on a line
/// still being revealed shows it whole; a tap on a whole line moves to the next one. When the last
/// line is whole, IsCompleteDisplayAllTexts turns true (from the next frame on, so the tap that
/// completed it is not also taken as the caller's "move on" tap). Optional pictures go with the
/// lines: picture i is shown with line i.
/// Sits on the same GameObject as the screen's controller.
/// </summary>
public class TextController : MonoBehaviour
{
    /// <summary>
    /// Hierarchy path of the Text used when scenarioText is not set.
    /// </summary>
    private const string DefaultTextPath = "Canvas/TextField/Text";

    /// <summary>
    /// Hierarchy path of the Image used when pictureImage is not set.
    /// </summary>
    private const string DefaultPicturePath = "Canvas/TextField/Picture";

    /// <summary>
    /// Resources folder of the line pictures (m_event.picture_id of the text rows).
    /// </summary>
    private const string PictureRoot = "Sprites/Common/Event/";

    /// <summary>
    /// 表示先のテキスト
    /// </summary>
    public Text scenarioText;

    /// <summary>
    /// 表示先の画像
    /// </summary>
    public Image pictureImage;

    /// <summary>
    /// Seconds per character while a line is revealed.
    /// </summary>
    public float intervalForCharacterDisplay = 0.05f;

    private List<string> scenarios = new List<string>();
    private List<string> picturePathList;
    private bool hasScenarios;
    private int currentLine;
    private int displayedLength;
    private float elapsedTime;
    private bool isCompleteAll;
    private float completedTime;

    /// <summary>
    /// Number of lines set.
    /// </summary>
    public int ScenarioCount
    {
        get { return scenarios.Count; }
    }

    /// <summary>
    /// Index of the line shown now (0 is the first).
    /// </summary>
    public int CurrentLine
    {
        get { return currentLine; }
    }

    /// <summary>
    /// True once the last line is shown whole (an empty scenario list counts as shown), from the
    /// frame after that happened.
    /// </summary>
    public bool IsCompleteDisplayAllTexts
    {
        get { return isCompleteAll && completedTime < Time.time; }
    }

    /// <summary>
    /// Sets the picture ids that go with the lines, one per line ("" for none). Without a call
    /// the picture is left as the scene has it.
    /// </summary>
    public void SetPicturePathList(List<string> pictures)
    {
        picturePathList = pictures != null ? new List<string>(pictures) : null;
        if (hasScenarios)
        {
            ShowPicture();
        }
    }

    /// <summary>
    /// Sets the lines and starts showing the first one.
    /// </summary>
    public void SetScenarios(List<string> lines)
    {
        scenarios = new List<string>();
        if (lines != null)
        {
            foreach (string line in lines)
            {
                scenarios.Add(line ?? string.Empty);
            }
        }
        hasScenarios = true;
        currentLine = 0;
        displayedLength = 0;
        elapsedTime = 0f;
        isCompleteAll = false;

        ShowPicture();
        ShowText();
        CheckComplete();
    }

    void Update()
    {
        if (!hasScenarios || isCompleteAll)
        {
            return;
        }

        string line = scenarios[currentLine];
        if (Input.GetMouseButtonDown(0))
        {
            if (displayedLength < line.Length)
            {
                // 表示途中ならその行を全部表示
                displayedLength = line.Length;
            }
            else
            {
                // 次の行へ
                currentLine++;
                displayedLength = 0;
                elapsedTime = 0f;
                ShowPicture();
            }
        }
        else
        {
            elapsedTime += Time.deltaTime;
            if (0f < intervalForCharacterDisplay)
            {
                int revealed = Mathf.FloorToInt(elapsedTime / intervalForCharacterDisplay);
                // A line completed by a tap stays whole.
                displayedLength = Mathf.Min(line.Length, Mathf.Max(displayedLength, revealed));
            }
            else
            {
                displayedLength = line.Length;
            }
        }

        ShowText();
        CheckComplete();
    }

    // The last line is whole (or there is no line): complete from the next frame on.
    private void CheckComplete()
    {
        bool lastLine = scenarios.Count <= currentLine + 1;
        bool whole = scenarios.Count == 0 || scenarios[currentLine].Length <= displayedLength;
        if (lastLine && whole)
        {
            isCompleteAll = true;
            completedTime = Time.time;
        }
    }

    private void ShowText()
    {
        Text text = GetText();
        if (text == null)
        {
            return;
        }
        if (scenarios.Count == 0)
        {
            text.text = string.Empty;
            return;
        }
        string line = scenarios[currentLine];
        text.text = line.Substring(0, Mathf.Min(displayedLength, line.Length));
    }

    private void ShowPicture()
    {
        if (picturePathList == null)
        {
            return;
        }
        Image image = GetImage();
        if (image == null)
        {
            return;
        }
        string pictureId = currentLine < picturePathList.Count ? picturePathList[currentLine] : null;
        if (string.IsNullOrEmpty(pictureId))
        {
            image.sprite = null;
            return;
        }
        image.sprite = Resources.Load<Sprite>(PictureRoot + pictureId);
    }

    private Text GetText()
    {
        if (scenarioText == null)
        {
            GameObject obj = GameObject.Find(DefaultTextPath);
            if (obj != null)
            {
                scenarioText = obj.GetComponent<Text>();
            }
        }
        return scenarioText;
    }

    private Image GetImage()
    {
        if (pictureImage == null)
        {
            GameObject obj = GameObject.Find(DefaultPicturePath);
            if (obj != null)
            {
                pictureImage = obj.GetComponent<Image>();
            }
        }
        return pictureImage;
    }
}
