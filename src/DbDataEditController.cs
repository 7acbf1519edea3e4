/*
 * Debug screen for editing one database row at a time, driven by a table layout read from XML.
 * Start parses DbFile into a TableDefinition and makes one button per table; choosing a table
 * builds one input row per column under Contents. Ending an edit in a primary key field loads the
 * matching row through DbData.Instance.SelectByKeys once every key field has text, and the update
 * buttons send all field texts back through DataUpdate. Rows and buttons are found again by paths
 * built from table and column names, so those names must be unique and contain no '/'.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Xml;

public class DbDataEditController : MonoBehaviour
{
    /// <summary>
    /// Both paths must match the scene hierarchy; contentsPath must name the same object as the
    /// Contents field, since rows are parented through the field but found again through this
    /// string.
    /// </summary>
    const string tableListPath = "Canvas/TableInfo/Table/TableList";
    const string contentsPath = "Canvas/ColumnsInfo/ScrollView/Contents";

    public TextAsset DbFile;

    public GameObject TableSelectButtonPrefab;
    public GameObject IntegerColumnPrefab;
    public GameObject TextColumnPrefab;
    public GameObject MultiTextColumnPrefab;

    public GameObject Contents;
    public Text Message;

    /// <summary>
    /// Index into tableDefinition.TableList of the shown table, or -1 before any choice; dataUpdate
    /// and OnEndEdit_PrimaryKey index the list with it, so a table must be chosen first.
    /// </summary>
    int selectedIndex;
    TableDefinition tableDefinition;
    List<GameObject> columnObjList; 

    private void Start()
    {
        // Dbの構造情報をXmlから取得する
        var xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(DbFile.text);

        // Added as a component rather than built with new, since TableDefinition is a
        // MonoBehaviour.
        tableDefinition = gameObject.AddComponent<TableDefinition>();
        tableDefinition.LoadXml(xmlDoc);

        // テーブルリストボタンの生成
        int eventIndex = 0;
        GameObject obj = null;
        foreach (var table in tableDefinition.TableList)
        {
            obj = Instantiate(TableSelectButtonPrefab);
            obj.transform.SetParent(GameObject.Find(tableListPath).transform);
            obj.transform.localScale = new Vector3(1f, 1f, 1f);
            // Named after its table so the next line and OnClick_TableSelectButton can find it by
            // path; two tables sharing a name would leave Find returning only one of them.
            obj.name = table.Name;
            GameObject.Find(tableListPath + "/" + table.Name + "/Text").GetComponent<Text>().text = table.Name;

            // A fresh copy per pass: the lambda captures this variable, whereas capturing
            // eventIndex itself would give every button its final value, the table count.
            var index = eventIndex;
            obj.GetComponent<Button>().onClick.AddListener(() => { OnClick_TableSelectButton(index); });

            eventIndex++;
        }

        selectedIndex = -1;
    }

    // Tableリストのボタンを押した時
    public void OnClick_TableSelectButton(int index)
    {
        // Clicking the table already shown skips the rebuild, so fields being edited keep their
        // text; only the message is cleared.
        if (!index.Equals(selectedIndex))
        {
            // 選択されたボタンの色を変える
            GameObject.Find(tableListPath + "/" + tableDefinition.TableList[index].Name).GetComponent<Image>().color = new Color(255f / 255f, 255f / 255f, 192f / 255f);

            // Only reset an earlier button when one was chosen, since TableList[-1] would throw.
            if (-1 < selectedIndex)
            {
                // 前回選んだテーブルのボタン色を戻す
                GameObject.Find(tableListPath + "/" + tableDefinition.TableList[selectedIndex].Name).GetComponent<Image>().color = new Color(192f / 255f, 192f / 255f, 255f / 255f);
            }

            // カラム情報が表示されてたら削除する
            if (columnObjList != null)
            {
                foreach (var obj in columnObjList)
                {
                    // Renamed before Destroy because Unity removes the object only at the end of
                    // the frame; under its old name GameObject.Find could still reach it when the
                    // new rows, which reuse column names, are looked up below.
                    obj.name = "destroyObj";
                    Destroy(obj);
                }
            }
            columnObjList = new List<GameObject>();

            foreach (var column in tableDefinition.TableList[index].ColumnList)
            {
                GameObject obj;
                string path;

                // Key rows use IntegerColumnPrefab whatever the column type, and only they get the
                // onEndEdit hook that loads a row.
                if (column.PrimaryKey)
                {
                    switch (column.DataType)
                    {
                        case TableDefinition.ColumnType.textValue:
                            obj = Instantiate(IntegerColumnPrefab);
                            break;
                        default:
                            obj = Instantiate(IntegerColumnPrefab);
                            break;
                    }
                    obj.transform.SetParent(Contents.transform);
                    obj.transform.localScale = new Vector3(1f, 1f, 1f);
                    obj.name = column.Name;
                    path = contentsPath + "/" + obj.name;
                    GameObject.Find(path + "/Title").GetComponent<Text>().text = column.Caption;
                    GameObject.Find(path + "/Value/Text").GetComponent<Text>().text = string.Empty;
                    GameObject.Find(path + "/Value").GetComponent<InputField>().onEndEdit.AddListener(OnEndEdit_PrimaryKey);
                    
                }
                else
                {
                    // Other columns pick a prefab by type: text and multi-line text have their
                    // own, and int, real or anything else use the integer one.
                    switch (column.DataType)
                    {
                        case TableDefinition.ColumnType.textValue:
                            obj = Instantiate(TextColumnPrefab);
                            break;
                        case TableDefinition.ColumnType.multiTextValue:
                            obj = Instantiate(MultiTextColumnPrefab);
                            break;
                        default:
                            obj = Instantiate(IntegerColumnPrefab);
                            break;
                    }
                    obj.transform.SetParent(Contents.transform);
                    obj.transform.localScale = new Vector3(1f, 1f, 1f);
                    obj.name = column.Name;
                    path = contentsPath + "/" + obj.name;
                    GameObject.Find(path + "/Title").GetComponent<Text>().text = column.Caption;
                    GameObject.Find(path + "/Value/Text").GetComponent<Text>().text = string.Empty;
                }

                columnObjList.Add(obj);
            }

            selectedIndex = index;
        }

        Message.text = string.Empty;
    }

    // 主キーが入力された際の処理
    public void OnEndEdit_PrimaryKey(string value)
    {
        // The passed value is not used; every key field is read again by path, so a composite key
        // loads only once all its fields hold text. For keys id and no, ending an edit of id while
        // no is empty sets loadData to false and changes nothing.
        bool loadData = true;
        var table = tableDefinition.TableList[selectedIndex];

        var columnAndValue = new Dictionary<string, string>();

        for (int i = 0; i < table.ColumnList.Count; i++)
        {
            if (table.ColumnList[i].PrimaryKey)
            {
                var path = contentsPath + "/" + table.ColumnList[i].Name + "/Value";
                var primaryObj = GameObject.Find(path);

                if (primaryObj != null && !string.IsNullOrEmpty(primaryObj.GetComponent<InputField>().text))
                {
                    columnAndValue.Add(table.ColumnList[i].Name, primaryObj.GetComponent<InputField>().text);
                }
                else
                {
                    loadData = false;
                }
            }
        }

        if (loadData)
        {
            var rowData = DbData.Instance.SelectByKeys(table.Name, table.ColumnList, columnAndValue);

            foreach (var column in table.ColumnList)
            {
                var path = contentsPath + "/" + column.Name + "/Value";
                var obj = GameObject.Find(path);

                // A null in a nullable column shows as an empty field.
                if (column.Nullable && rowData[column.Name] == null)
                {
                    obj.GetComponent<InputField>().text = string.Empty;
                }
                else
                {
                    // Numbers are shown with ToString; other types are cast to string, so
                    // SelectByKeys must hand back a string for text columns or the cast throws.
                    switch (column.DataType)
                    {
                        case TableDefinition.ColumnType.intValue:
                        case TableDefinition.ColumnType.realValue:
                            obj.GetComponent<InputField>().text = rowData[column.Name].ToString();
                            break;
                        default:
                            obj.GetComponent<InputField>().text = (string)rowData[column.Name];
                            break;
                    }
                }
            }
        }

        Message.text = string.Empty;
    }

    // 更新ボタンが押された時
    public void OnClick_UpdateButton()
    {
        dataUpdate();
        Message.text = "更新しました。";
    }

    // 更新&戻るボタンが押された時
    public void OnClick_UpdateBackButton()
    {
        dataUpdate();
        SceneUtil.SceneChange("S99_Debug");
    }

    // 戻るボタンが押された時
    public void OnClick_BackButton()
    {
        SceneUtil.SceneChange("S99_Debug");
    }

    /// <summary>
    /// Sends every column of the shown table, key columns included, to DbData.Instance.DataUpdate
    /// as raw field text, so an empty field goes as an empty string rather than null.
    /// </summary>
    private void dataUpdate()
    {
        var table = tableDefinition.TableList[selectedIndex];

        var columnAndValue = new Dictionary<string, string>();

        for (int i = 0; i < table.ColumnList.Count; i++)
        {
            var path = contentsPath + "/" + table.ColumnList[i].Name +"/Value";
            var value = GameObject.Find(path).GetComponent<InputField>().text;

            columnAndValue.Add(table.ColumnList[i].Name, value);
        }

        DbData.Instance.DataUpdate(table.Name, table.ColumnList, columnAndValue);
    }
}
