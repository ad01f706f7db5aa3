/*
 * Drives TestRepository through its public calls. It covers Configure's checks, the
 * provider-specific connection, adapter and builder that Configure leads to, and TestConnection.
 * TestConnection is run against a StandIn listener on a free loopback port and against a port with
 * no listener. Connection strings carry Pooling=false, so each open makes its own socket instead
 * of reusing a pooled one.
 */
using System;
using System.Data.Common;
using System.Data.OracleClient;
using System.Data.SqlClient;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Dorlevel.EFatura.DataObjects.Repository;
using Stubs.SqlServer;
using Xunit;

namespace Dorlevel.EFatura.DataObjects.Tests
{
    /// <summary>
    /// The repository's jobs as a caller uses them: Configure, the created objects and TestConnection.
    /// </summary>
    public class TestRepositoryTests
    {
        /// <summary>
        /// Only compared and type-checked; no test opens this address.
        /// </summary>
        const string SqlConnectionString = "Data Source=127.0.0.1,1;Pooling=false";

        /// <summary>
        /// Port 0 lets the system pick a free port. Stopping at once returns a port with no
        /// listener, although another process could claim it before use.
        /// </summary>
        static int ClosedPort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void Configure_EmptyConnectionString_IsRefused()
        {
            // Assert.Throws<Exception> accepts only the exact type Exception, not a subclass.
            Exception error = Assert.Throws<Exception>(() => new TestRepository().Configure("", "DORLEVEL", ProviderType.SystemDataSqlClient));
            Assert.Equal("ConnectionString is not configured", error.Message);
        }

        [Fact]
        public void Configure_UnregisteredProvider_ThrowsAndLeavesTheRepositoryAsItWas()
        {
            TestRepository repository = new TestRepository();
            repository.Configure(SqlConnectionString, "DORLEVEL", ProviderType.SystemDataSqlClient);
            // The second Configure must fail before changing anything, so the SQL Server type and
            // connection string set above must still be reported.
            Assert.Throws<ArgumentException>(() => repository.Configure("Data Source=ORCL", "DORLEVEL", ProviderType.OracleDataAccessClient));
            Assert.Equal(ProviderType.SystemDataSqlClient, repository.GetProviderType());
            Assert.Equal(SqlConnectionString, Assert.IsType<SqlConnection>(repository.CreateConnection()).ConnectionString);
        }

        [Theory]
        [InlineData(ProviderType.SystemDataSqlClient, SqlConnectionString, typeof(SqlConnection), typeof(SqlDataAdapter), typeof(SqlCommandBuilder))]
        [InlineData(ProviderType.SystemDataOracleClient, "Data Source=ORCL", typeof(OracleConnection), typeof(OracleDataAdapter), typeof(OracleCommandBuilder))]
        public void Configure_ReportsItsProviderType_AndCreatesThatProvidersObjects(ProviderType providerType, string connectionString, Type connectionType, Type adapterType, Type builderType)
        {
            TestRepository repository = new TestRepository();
            repository.Configure(connectionString, "DORLEVEL", providerType);
            Assert.Equal(providerType, repository.GetProviderType());
            DbConnection connection = repository.CreateConnection();
            // IsType needs the exact runtime type, so a subclass of the expected provider class
            // would fail.
            Assert.IsType(connectionType, connection);
            Assert.Equal(connectionString, connection.ConnectionString);
            Assert.IsType(adapterType, repository.CreateDataAdapter());
            Assert.IsType(builderType, repository.CreateCommandBuilder());
        }

        [Fact]
        public void TestConnection_AgainstTheStandIn_OpensAndClosesAgain()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // A background thread cannot keep the test process alive. Serve returns once
            // listener.Stop makes AcceptTcpClient throw.
            new Thread(() => StandIn.Serve(listener)) { IsBackground = true }.Start();
            try
            {
                TestRepository repository = new TestRepository();
                // Connect Timeout=5 bounds the wait if the login stalls.
                repository.Configure("Data Source=127.0.0.1," + ((IPEndPoint)listener.LocalEndpoint).Port + ";User ID=sa;Password=secret;Connect Timeout=5;Pooling=false", "DORLEVEL", ProviderType.SystemDataSqlClient);
                repository.TestConnection();
                // The stand-in serves one client at a time, so this one opens only if the first was closed.
                repository.TestConnection();
            }
            finally
            {
                // Runs even when a TestConnection throws, so the accept loop ends and the port is
                // freed.
                listener.Stop();
            }
        }

        [Fact]
        public void TestConnection_ClosedPort_ThrowsSqlException()
        {
            TestRepository repository = new TestRepository();
            repository.Configure("Data Source=127.0.0.1," + ClosedPort() + ";Connect Timeout=5;Pooling=false", "DORLEVEL", ProviderType.SystemDataSqlClient);
            // Nothing accepts on that port, so SqlClient's open fails and surfaces as
            // SqlException.
            Assert.Throws<SqlException>(() => repository.TestConnection());
        }
    }
}
