/*
 * Reads a database layout from XML into Table and Column objects carrying name, caption, type, key
 * and nullable settings. LoadXml rebuilds TableList from scratch on each call and then fills
 * TableNames from it in the same order, so index i names the same table in both.
 * DbDataEditController adds this as a component and calls LoadXml before reading TableList.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class TableDefinition : MonoBehaviour
{
    public class Column
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        /// <summary>
        /// Stays 0 on a new Column until LoadXml sets it, and 0 is not a named ColumnType member
        /// because the enum starts at 1.
        /// </summary>
        public ColumnType DataType { get; set; }
        public bool PrimaryKey { get; set; }
        public bool Nullable { get; set; }

        public Column() { }
    }

    public class Table
    {
        public string Name { get; set; }
        public List<Column> ColumnList { get; set; }

        public Table()
        {
            ColumnList = new List<Column>();
        }
    }

    public enum ColumnType
    {
        intValue = 1,
        realValue,
        textValue,
        multiTextValue
    }




    #region 内部変数定義
    private static Dictionary<string, int> dict;
    #endregion

    /// <summary>
    /// テーブルリスト
    /// </summary>
    public List<Table> TableList { get; set; }

    /// <summary>
    /// テーブル名一覧
    /// </summary>
    public string[] TableNames { get; set; }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public TableDefinition()
    {
        // 初期化
        TableList = new List<Table>();
    }

    /// <summary>
    /// XmlからDBのテーブル定義を読み込む
    /// </summary>
    /// <param name="xmlDoc">テーブル定義のXml</param>
    public void LoadXml(XmlDocument xmlDoc)
    {
        // XmlからDB情報を取得する
        TableList = new List<Table>();

        // Reads only the first Tables element; each child element is a table and each grandchild
        // element a column, so comments between them are passed over. Missing name or type
        // attributes throw.
        foreach (XmlElement tableElem in xmlDoc.GetElementsByTagName("Tables")[0].SelectNodes("*"))
        {
            // テーブル単位の処理
            var table = new Table();
            table.Name = tableElem.Attributes["name"].Value;

            foreach (XmlElement columnElem in tableElem.SelectNodes("*"))
            {
                // カラム単位の処理
                var column = new Column();
                column.Name = columnElem.Attributes["name"].Value;
                // The caption is the element's inner text, so a column element with no text gets
                // an empty caption.
                column.Caption = columnElem.InnerText;

                // 主キー属性を取得
                if (columnElem.Attributes["pk"] != null && "yes".Equals(columnElem.Attributes["pk"].Value))
                {
                    // Set only for the exact, case-sensitive value "yes"; "Yes", "true" or a
                    // missing pk attribute land in the else branch.
                    column.PrimaryKey = true;
                }
                else
                {
                    column.PrimaryKey = false;
                }

                // Null許可属性を取得
                if (columnElem.Attributes["nullable"] != null && "yes".Equals(columnElem.Attributes["nullable"].Value))
                {
                    // Same exact "yes" match as pk.
                    column.Nullable = true;
                }
                else
                {
                    column.Nullable = false;
                }

                // 型を取得
                switch (columnElem.Attributes["type"].Value)
                {
                    // Type names are matched exactly; any other value, "INT" or "float" for
                    // instance, falls to the default and is treated as int.
                    case "int":
                        column.DataType = ColumnType.intValue;
                        break;
                    case "real":
                        column.DataType = ColumnType.realValue;
                        break;
                    case "text":
                        // A text column becomes multi-line only with multi="yes"; multi is not
                        // read for other types.
                        if (columnElem.Attributes["multi"] != null && "yes".Equals(columnElem.Attributes["multi"].Value))
                        {
                            column.DataType = ColumnType.multiTextValue;
                        }
                        else
                        {
                            column.DataType = ColumnType.textValue;
                        }
                        break;
                    default:
                        column.DataType = ColumnType.intValue;
                        break;
                }

                table.ColumnList.Add(column);
            }

            TableList.Add(table);
        }

        // Rebuilt at the end of each load, one name per table in TableList order.
        TableNames = new string[TableList.Count];

        for (int i = 0; i < TableList.Count; i++)
        {
            TableNames[i] = TableList[i].Name;
        }
    }
}
