using System.Data;
using Mono.Data.Sqlite;

/// <summary>
/// Second connection to the same database, used by the world map (restaurant unlocks, food
/// unlocks, prices). Like ConnectDB, callers close it after each query.
/// </summary>
public static class ConnectData
{
    public static SqliteConnection _conn;

    public static void Connect()
    {
        ConnectDB.InitSqlite();
        if (_conn != null && _conn.State != ConnectionState.Closed)
        {
            _conn.Close();
        }
        _conn = new SqliteConnection(GameConstan.databasePath + ConnectDB.GetPathDatabase());
        _conn.Open();
    }
}
