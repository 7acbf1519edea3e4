using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Reads and writes single rows for the debug DB editor. Table and column names come from the
/// table definition XML and are quoted as identifiers; every value is passed as a parameter.
/// The database file is found (and built when missing) as SqliteDatabase does.
/// </summary>
public static class DbUtil
{
    /// <summary>
    /// Returns the row of tableName whose primary-key columns equal the texts in keys (column
    /// name → input text), as column name → value for every column of columnList: text columns as
    /// string, numbers as stored (int, long or double), NULL as null. Returns null when no row
    /// matches.
    /// </summary>
    public static Dictionary<string, object> SelectByKeys(string dbFile, string tableName, List<TableDefinition.Column> columnList, Dictionary<string, string> keys)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();

        StringBuilder sql = new StringBuilder("SELECT ");
        for (int i = 0; i < columnList.Count; i++)
        {
            if (i > 0)
            {
                sql.Append(", ");
            }
            sql.Append(QuoteName(columnList[i].Name));
        }
        sql.Append(" FROM ").Append(QuoteName(tableName));
        sql.Append(" WHERE ").Append(KeyCondition(columnList, keys, parameters));
        sql.Append(" LIMIT 1");

        DataTable dataTable = new SqliteDatabase(dbFile).ExecuteQuery(sql.ToString(), parameters);
        if (dataTable.Rows.Count == 0)
        {
            return null;
        }

        DataRow row = dataTable.Rows[0];
        Dictionary<string, object> result = new Dictionary<string, object>();
        foreach (TableDefinition.Column column in columnList)
        {
            object value = row[column.Name];
            // Text columns are handed back as text even when SQLite stored another type.
            if (value != null && IsText(column) && !(value is string))
            {
                value = Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            result[column.Name] = value;
        }
        return result;
    }

    /// <summary>
    /// Writes the non-key columns of the row identified by the primary-key columns. data holds the
    /// input text of every column (column name → text). Each text is stored as its column's type:
    /// int as INTEGER, real as REAL, text as TEXT; an empty text in a nullable column is NULL.
    /// A text that does not fit its column throws FormatException and nothing is written.
    /// </summary>
    public static void Update(string dbFile, string tableName, List<TableDefinition.Column> columnList, Dictionary<string, string> data)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();

        StringBuilder assignments = new StringBuilder();
        foreach (TableDefinition.Column column in columnList)
        {
            if (column.PrimaryKey)
            {
                continue;
            }
            string name = AddParameter(parameters, ToSqlValue(column, GetText(data, column)));
            if (assignments.Length > 0)
            {
                assignments.Append(", ");
            }
            assignments.Append(QuoteName(column.Name)).Append(" = ").Append(name);
        }
        string condition = KeyCondition(columnList, data, parameters);

        // A table of key columns only has nothing to write.
        if (assignments.Length == 0)
        {
            return;
        }

        string sql = "UPDATE " + QuoteName(tableName) + " SET " + assignments + " WHERE " + condition;
        int changed = new SqliteDatabase(dbFile).ExecuteNonQuery(sql, parameters);
        if (changed == 0)
        {
            Debug.LogWarning("[db] " + tableName + ": no row with these keys, nothing updated");
        }
    }

    /// <summary>
    /// "key1" = @pN AND "key2" = @pM … for the primary-key columns, adding their values to
    /// parameters. A definition without a key column throws, so no statement ever hits every row.
    /// </summary>
    private static string KeyCondition(List<TableDefinition.Column> columnList, Dictionary<string, string> texts, Dictionary<string, object> parameters)
    {
        StringBuilder condition = new StringBuilder();
        foreach (TableDefinition.Column column in columnList)
        {
            if (!column.PrimaryKey)
            {
                continue;
            }
            object value = ToSqlValue(column, GetText(texts, column));
            if (condition.Length > 0)
            {
                condition.Append(" AND ");
            }
            if (value == null)
            {
                condition.Append(QuoteName(column.Name)).Append(" IS NULL");
            }
            else
            {
                condition.Append(QuoteName(column.Name)).Append(" = ").Append(AddParameter(parameters, value));
            }
        }
        if (condition.Length == 0)
        {
            throw new InvalidOperationException("the table definition has no primary-key column");
        }
        return condition.ToString();
    }

    private static string GetText(Dictionary<string, string> texts, TableDefinition.Column column)
    {
        string text;
        if (!texts.TryGetValue(column.Name, out text))
        {
            throw new ArgumentException("no value given for column '" + column.Name + "'");
        }
        return text;
    }

    /// <summary>
    /// The value to store for an input text: empty in a nullable column → null (SQL NULL); int →
    /// long; real → double; text → the text itself.
    /// </summary>
    private static object ToSqlValue(TableDefinition.Column column, string text)
    {
        if (string.IsNullOrEmpty(text) && column.Nullable)
        {
            return null;
        }
        if (IsText(column))
        {
            return text ?? string.Empty;
        }

        string trimmed = (text ?? string.Empty).Trim();
        if (column.DataType == TableDefinition.ColumnType.realValue)
        {
            double real;
            if (!double.TryParse(trimmed, NumberStyles.Float, CultureInfo.InvariantCulture, out real))
            {
                throw new FormatException("column '" + column.Name + "' needs a number, got '" + text + "'");
            }
            return real;
        }

        long integer;
        if (!long.TryParse(trimmed, NumberStyles.Integer, CultureInfo.InvariantCulture, out integer))
        {
            throw new FormatException("column '" + column.Name + "' needs an integer, got '" + text + "'");
        }
        return integer;
    }

    private static bool IsText(TableDefinition.Column column)
    {
        return column.DataType == TableDefinition.ColumnType.textValue
            || column.DataType == TableDefinition.ColumnType.multiTextValue;
    }

    private static string AddParameter(Dictionary<string, object> parameters, object value)
    {
        string name = "@p" + parameters.Count;
        parameters.Add(name, value);
        return name;
    }

    /// <summary>
    /// A table or column name as an SQL identifier: in double quotes, inner quotes doubled.
    /// </summary>
    private static string QuoteName(string name)
    {
        return "\"" + name.Replace("\"", "\"\"") + "\"";
    }
}
