/*
 * Holds a process-wide connection string that each AuditFile copies when constructed, so set it
 * before creating one.
 */
namespace Helper {
    using System;

    public static class DBHelper {
        private static string sqlConnectionString = "";

        public static String getConnectionString() {
            return sqlConnectionString;
        }

        public static void setConnectionString(String pSqlConnectionString) {
            sqlConnectionString = pSqlConnectionString;
        }
    }
}
