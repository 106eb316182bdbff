// Stand-in for SQL Server: Entity Framework 6 on SQLite files.
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite.EF6;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace SGSBillBoard.Stubs;

/// <summary>
/// SQLite数据库配置
/// </summary>
public class SqliteDatabase : DbConfiguration, IDbConnectionFactory
{
    public SqliteDatabase()
    {
        SetProviderFactory("Microsoft.Data.Sqlite", SqliteFactory.Instance);
        SetProviderServices("Microsoft.Data.Sqlite", new SqliteServices());
        SetDefaultConnectionFactory(this);
    }

    /// <summary>
    /// The given name becomes a local file path with .db appended, whereas Entity Framework's SQL
    /// Server factory builds a connection string that names a database on a server.
    /// </summary>
    public DbConnection CreateConnection(string nameOrConnectionString) => new SqliteConnection("Data Source=" + nameOrConnectionString + ".db");
}

/// <summary>
/// SQLite数据库服务
/// </summary>
public class SqliteServices : DbProviderServices
{
    private static readonly DbProviderServices Generator = (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices));

    protected override string GetDbProviderManifestToken(DbConnection connection) => "ISO8601";

    protected override DbProviderManifest GetDbProviderManifest(string manifestToken) => Generator.GetProviderManifest(manifestToken);

    protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree) =>
        CreateCommandDefinition(Generator.CreateCommandDefinition(providerManifest, commandTree).CreateCommand());

    // last_rows_affected() is System.Data.SQLite's own changes().
    protected override DbCommand CloneDbCommand(DbCommand fromDbCommand)
    {
        SqliteCommand command = new SqliteCommand(fromDbCommand.CommandText.Replace("last_rows_affected()", "changes()"));
        command.Parameters.AddRange(fromDbCommand.Parameters.Cast<DbParameter>().Select(p => new SqliteParameter(p.ParameterName, p.Value)));
        return command;
    }

    protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection) => File.Exists(connection.DataSource);

    protected override void DbDeleteDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
    {
        SqliteConnection.ClearAllPools();
        File.Delete(connection.DataSource);
    }

    protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
    {
        connection.Open();
        new SqliteCommand(DbCreateDatabaseScript(null, storeItemCollection), (SqliteConnection)connection).ExecuteNonQuery();
        connection.Close();
    }

    protected override string DbCreateDatabaseScript(string providerManifestToken, StoreItemCollection storeItemCollection)
    {
        // Only store-generated identity columns get a key here, and no foreign keys are created,
        // whereas Entity Framework's SQL Server provider also writes primary-key and foreign-key
        // constraints.
        return string.Concat(storeItemCollection.GetItems<EntityContainer>().SelectMany(c => c.EntitySets).Select(set =>
            "CREATE TABLE [" + set.Table + "] (" + string.Join(", ", set.ElementType.Properties.Select(p =>
                "[" + p.Name + "] " + (p.IsStoreGeneratedIdentity ? "integer primary key" : p.TypeName))) + ");\n"));
    }
}
