using System;
using System.IO;
using MySqlConnector;

namespace SAFTLibrary.Tests
{
    /// <summary>
    /// Loads db/schema.sql and tests/data/seed.sql into the stand-in server (stubs/start-db.sh), then sets
    /// the connection string once for the whole run: each class reads it once into a static field.
    /// </summary>
    public class DatabaseFixture
    {
        public DatabaseFixture()
        {
            // The port is 3307 unless SAFT_DB_PORT says otherwise.
            var port = Environment.GetEnvironmentVariable("SAFT_DB_PORT") ?? "3307";
            var connectionString = "Server=127.0.0.1;Port=" + port + ";User ID=root;";

            using (var db = new MySqlConnection(connectionString))
            {
                db.Open();
                foreach (var file in new[] { "schema.sql", "seed.sql" })
                {
                    // The schema runs before the seed, which fills its tables. Each file is read
                    // from the build output directory and sent as one multi-statement command.
                    using (var command = new MySqlCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, file)), db))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }

            Helper.DBHelper.setConnectionString(connectionString);
        }
    }
}
