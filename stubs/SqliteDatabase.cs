// Stand-in for the SQLite wrapper plug-in the game reads its master data through
// (SqliteDatabase, DataTable, DataRow), written over Microsoft.Data.Sqlite.
// The database file is <Application.persistentDataPath>/<dbName>; when it is missing it is built
// from the SQL text <Application.streamingAssetsPath>/nine.sql (schema and rows).
// Row values: INTEGER -> boxed int (long only when it does not fit an int), TEXT -> string,
// REAL -> double, BLOB -> byte[], NULL -> null.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Data.Sqlite;
using UnityEngine;

/// <summary>
/// One SQLite database file. Each call opens the file, runs one statement and closes it again.
/// </summary>
public class SqliteDatabase
{
    /// <summary>File name of the SQL text the database is built from, in streamingAssetsPath.</summary>
    private const string SourceSqlFileName = "nine.sql";

    private readonly string path;

    /// <summary>
    /// Opens Path.Combine(Application.persistentDataPath, dbName), building it from nine.sql first
    /// when the file does not exist.
    /// </summary>
    public SqliteDatabase(string dbName)
    {
        path = Path.Combine(Application.persistentDataPath, dbName);
        if (!File.Exists(path))
        {
            Build(path, Path.Combine(Application.streamingAssetsPath, SourceSqlFileName));
        }
    }

    /// <summary>
    /// Runs a SELECT and returns all its rows.
    /// </summary>
    public DataTable ExecuteQuery(string sql)
    {
        return ExecuteQuery(sql, null);
    }

    /// <summary>
    /// Runs a SELECT whose values are given as parameters (name such as "@p0" → value; a null
    /// value is SQL NULL) and returns all its rows.
    /// </summary>
    public DataTable ExecuteQuery(string sql, IDictionary<string, object> parameters)
    {
        DataTable table = new DataTable();
        using (SqliteConnection connection = Open(path, SqliteOpenMode.ReadWrite))
        using (SqliteCommand command = CreateCommand(connection, sql, parameters))
        using (SqliteDataReader reader = command.ExecuteReader())
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {
                table.Columns.Add(reader.GetName(i));
            }
            while (reader.Read())
            {
                object[] values = new object[reader.FieldCount];
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    values[i] = ToRowValue(reader, i);
                }
                table.Rows.Add(new DataRow(table.Columns, values));
            }
        }
        return table;
    }

    /// <summary>
    /// Runs a statement whose values are given as parameters (name such as "@p0" → value; a null
    /// value is SQL NULL) and returns the number of rows it changed.
    /// </summary>
    public int ExecuteNonQuery(string sql, IDictionary<string, object> parameters)
    {
        using (SqliteConnection connection = Open(path, SqliteOpenMode.ReadWrite))
        using (SqliteCommand command = CreateCommand(connection, sql, parameters))
        {
            return command.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// Builds the database file from the SQL text. The file is written under a temporary name and
    /// renamed when complete, so a failed build leaves no database behind.
    /// </summary>
    private static void Build(string dbPath, string sqlPath)
    {
        if (!File.Exists(sqlPath))
        {
            throw new FileNotFoundException("master data SQL not found: " + sqlPath, sqlPath);
        }
        string sql = File.ReadAllText(sqlPath);

        string directory = Path.GetDirectoryName(dbPath);
        if (!string.IsNullOrEmpty(directory))
        {
            Directory.CreateDirectory(directory);
        }
        string buildPath = dbPath + ".building";
        if (File.Exists(buildPath))
        {
            File.Delete(buildPath);
        }

        try
        {
            using (SqliteConnection connection = Open(buildPath, SqliteOpenMode.ReadWriteCreate))
            {
                // A new file that is only renamed when complete needs no journal or syncing.
                using (SqliteCommand pragma = CreateCommand(connection, "PRAGMA journal_mode = OFF; PRAGMA synchronous = OFF;", null))
                {
                    pragma.ExecuteNonQuery();
                }
                using (SqliteCommand command = CreateCommand(connection, sql, null))
                {
                    command.ExecuteNonQuery();
                }
            }
            File.Move(buildPath, dbPath);
        }
        finally
        {
            if (File.Exists(buildPath))
            {
                File.Delete(buildPath);
            }
        }
    }

    private static SqliteConnection Open(string file, SqliteOpenMode mode)
    {
        // No pooling: a pooled connection could outlive a file that was deleted and built again.
        SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
        builder.DataSource = file;
        builder.Mode = mode;
        builder.Pooling = false;
        SqliteConnection connection = new SqliteConnection(builder.ToString());
        connection.Open();
        return connection;
    }

    private static SqliteCommand CreateCommand(SqliteConnection connection, string sql, IDictionary<string, object> parameters)
    {
        SqliteCommand command = connection.CreateCommand();
        command.CommandText = sql;
        if (parameters != null)
        {
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                command.Parameters.AddWithValue(parameter.Key, parameter.Value ?? DBNull.Value);
            }
        }
        return command;
    }

    /// <summary>
    /// The value of one result column by its storage class: INTEGER as int (long only when it does
    /// not fit), REAL as double, TEXT as string, BLOB as byte[], NULL as null.
    /// </summary>
    private static object ToRowValue(SqliteDataReader reader, int ordinal)
    {
        if (reader.IsDBNull(ordinal))
        {
            return null;
        }
        object value = reader.GetValue(ordinal);
        if (value is long)
        {
            long number = (long)value;
            if (number >= int.MinValue && number <= int.MaxValue)
            {
                return (int)number;
            }
        }
        return value;
    }
}

/// <summary>
/// The rows of one query result.
/// </summary>
public class DataTable
{
    public DataTable()
    {
        Columns = new List<string>();
        Rows = new List<DataRow>();
    }

    /// <summary>Column names of the result, in order.</summary>
    public List<string> Columns { get; private set; }

    /// <summary>The rows, in the order the query returned them.</summary>
    public List<DataRow> Rows { get; private set; }
}

/// <summary>
/// One result row; values are read by column name.
/// </summary>
public class DataRow
{
    private readonly List<string> columns;
    private readonly object[] values;

    public DataRow(List<string> columns, object[] values)
    {
        this.columns = columns;
        this.values = values;
    }

    /// <summary>
    /// The value of a column (as SQLite, names match without regard to case; with duplicate
    /// names the first wins). A name the result does not have throws ArgumentException.
    /// </summary>
    public object this[string column]
    {
        get
        {
            for (int i = 0; i < columns.Count; i++)
            {
                if (string.Equals(columns[i], column, StringComparison.OrdinalIgnoreCase))
                {
                    return values[i];
                }
            }
            throw new ArgumentException("column '" + column + "' is not in the query result", "column");
        }
    }
}
