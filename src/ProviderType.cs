using System.Runtime.InteropServices;

namespace Dorlevel.EFatura.DataObjects
{
    /// <summary>
    /// The ADO.NET provider that TestRepository.Configure looks up by its invariant name.
    /// </summary>
    [ComVisible(false)]
    public enum ProviderType
    {
        /// <summary>
        /// SQL Server: System.Data.SqlClient.
        /// </summary>
        SystemDataSqlClient,
        /// <summary>
        /// Oracle through System.Data.OracleClient.
        /// </summary>
        SystemDataOracleClient,
        /// <summary>
        /// Oracle through ODP.NET: Oracle.DataAccess.Client.
        /// </summary>
        OracleDataAccessClient
    }
}
