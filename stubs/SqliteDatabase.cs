// Stand-in for the SQLite wrapper that Unity projects carry as a plugin (SqliteDatabase, DataTable,
// DataRow), over Microsoft.Data.Sqlite. The SQL given to it runs as it is.
using System.Collections.Generic;
using Microsoft.Data.Sqlite;

public class SqliteDatabase
{
    private readonly string connectionString;

    public SqliteDatabase(string path)
    {
        connectionString = new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString();
    }

    public void ExecuteNonQuery(string query)
    {
        using (SqliteConnection connection = new SqliteConnection(connectionString))
        {
            connection.Open();
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = query;
            command.ExecuteNonQuery();
        }
    }

    public DataTable ExecuteQuery(string query)
    {
        DataTable table = new DataTable();
        using (SqliteConnection connection = new SqliteConnection(connectionString))
        {
            connection.Open();
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = query;
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    DataRow row = new DataRow();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                    }
                    table.Rows.Add(row);
                }
            }
        }
        return table;
    }
}

public class DataTable
{
    public List<DataRow> Rows { get; } = new List<DataRow>();
}

public class DataRow
{
    private readonly Dictionary<string, object> values = new Dictionary<string, object>();

    public object this[string column]
    {
        get { return values[column]; }
        set { values[column] = value; }
    }
}
