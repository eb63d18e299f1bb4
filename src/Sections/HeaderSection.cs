/*
 * Reads every row of cabecalho.Header into Header objects through Dapper's name matching, then
 * calls processChild on each one before returning the list.
 */
using System.Data;
using System.Data.SqlClient;
using Dapper;
using System.Collections.Generic;
using System.Linq;

namespace Sections
{
	class HeaderSection
	{
		private static string sqlConnection = Helper.DBHelper.getConnectionString();
		public static List<Header> processHeaderInfo()
		{
			using (IDbConnection conn = new SqlConnection(sqlConnection))
			{
				var headerList = conn.Query<Header>(@"SELECT * FROM cabecalho.Header").ToList();

				foreach (Header t in headerList)
				{
					t.processChild();
				}

				return headerList;
			}
		}
	}
}
