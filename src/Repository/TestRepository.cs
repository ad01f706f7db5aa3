/*
 * Builds ADO.NET connections, data adapters and command builders through a DbProviderFactory
 * chosen by ProviderType, and checks connectivity by opening and closing one connection. Configure
 * must run first, because it sets the factory and connection string that every Create method and
 * TestConnection read.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Runtime.InteropServices;

namespace Dorlevel.EFatura.DataObjects.Repository
{
    [ComVisible(false)]
    public class TestRepository
    {
        /// <summary>
        /// Null until Configure runs, so CreateDataAdapter and CreateCommandBuilder, which use it
        /// without a check, need Configure to have run first.
        /// </summary>
        DbProviderFactory _providerFactory;
        string _connectionString;
        string _schema;
        ProviderType _providerType;
        public ProviderType GetProviderType()
        {
            return _providerType;
        }

        DbCommand CreateCommand()
        {
            return _providerFactory.CreateCommand();
        }

        [ComVisible(false)]
        public void Configure(string connectionString, string schema, ProviderType providerType)
        {
            // This check runs before any field is written, so a rejected call leaves an earlier
            // configuration in place.
            if (string.IsNullOrEmpty(connectionString))
                throw new Exception("ConnectionString is not configured");
            // A ProviderType outside the three cases leaves provider empty, and
            // DbProviderFactories.GetFactory throws for an invariant name that has no registered
            // factory.
            string provider = string.Empty;
            switch (providerType)
            {
                case ProviderType.SystemDataSqlClient:
                    provider = "System.Data.SqlClient";
                    break;
                case ProviderType.SystemDataOracleClient:
                    provider = "System.Data.OracleClient";
                    break;
                case ProviderType.OracleDataAccessClient:
                    provider = "Oracle.DataAccess.Client";
                    break;
                default:
                    break;
            }
            // The factory lookup runs before the other fields are assigned, so if it throws, the
            // schema, connection string and provider type keep their previous values.
            _providerFactory = DbProviderFactories.GetFactory(provider);
            _schema = string.IsNullOrEmpty(schema) ? string.Empty : schema;
            _connectionString = connectionString;
            _providerType = providerType;
        }

        public DbConnection CreateConnection()
        {
            // Catches a call made before Configure has set the connection string.
            if (string.IsNullOrEmpty(_connectionString))
                throw new Exception("ConnectionString is not configured");
            DbConnection connection = _providerFactory.CreateConnection();
            if (connection == null)
                return null;
            connection.ConnectionString = _connectionString;
            return connection;
        }

        public DbDataAdapter CreateDataAdapter()
        {
            return _providerFactory.CreateDataAdapter();
        }
        public DbCommandBuilder CreateCommandBuilder()
        {
            return _providerFactory.CreateCommandBuilder();
        }
        public void TestConnection()
        {
            // Opening is the whole test: an Open failure reaches the caller after the finally
            // block has cleaned up.
            DbConnection connection = CreateConnection();
            try
            {
                connection.Open();
            }
            finally
            {
                // Close is called only when Open succeeded; Dispose releases the connection either way.
                if (connection.State == ConnectionState.Open)
                    connection.Close();
                connection.Dispose();
            }
        }
    }
}
