// Stand-in for SQL Server's client (System.Data.SqlClient), which no registry here serves for a
// SQL Server that doesn't run on these machines. The namespace is declared empty so that the
// `using System.Data.SqlClient;` lines in src/ stay as they are, and every `new SqlConnection(...)`
// opens a MySqlConnector connection to the MariaDB server in MSSQL mode that stubs/start-db.sh starts.
// Connection strings take MySqlConnector's form, e.g. "Server=127.0.0.1;Port=3307;User ID=root;".
global using SqlConnection = MySqlConnector.MySqlConnection;

namespace System.Data.SqlClient
{
}
