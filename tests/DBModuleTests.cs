/*
 * Checks the contract every DBModule target is expected to keep. On success a script returns null
 * and the new row's id; on bad SQL it returns the server message and id 0. Queries return a
 * DataTable and let MySqlException through. All tests share static connection data, which the
 * constructor rebuilds before each one.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data;
using SmartRezultate.common;
using Xunit;

namespace SmartRezultate.common.Tests
{
    // Runs against the local databases made by setup-db.sql; the tests of this class run one at a time.
    public class DBModuleTests
    {
        delegate string Script(string sqlScript, out long lastInsertedId);

        /// <summary>
        /// xUnit creates a new instance per test, so this replaces the static connection objects
        /// each time, which undoes the wrong password set in ScriptThrowsWhenTheConnectionFails.
        /// </summary>
        public DBModuleTests()
        {
            DBdataManager.databaseconnect = new DBdata { Host = "127.0.0.1", UserName = "smartrezultate", PassWord = "smartrezultate", DataBaseName = "smartrezultate_client" };
            OwnDBdataManager.databaseconnect = new OwnDBdataConnect { Host = "127.0.0.1", UserName = "smartrezultate", PassWord = "smartrezultate", DataBaseName = "smartrezultate_own" };
            PartnerDBdataManager.databaseconnect = new PrtDBdataConnect { Host = "127.0.0.1", UserName = "smartrezultate", PassWord = "smartrezultate", DataBaseName = "smartrezultate_partner" };
        }

        /// <summary>
        /// Dropping and recreating the table resets AUTO_INCREMENT, so with the server's default
        /// step of one the two inserts get ids 1 and 2. The checks only require the ids to be
        /// consecutive and to match the rows read back in order.
        /// </summary>
        static void ScriptInsertsAndQueryReadsBack(Script script, Func<string, DataTable> query)
        {
            long firstId, secondId;
            // firstId is passed only because the signature demands an out argument; the next line
            // overwrites it.
            Assert.Null(script("DROP TABLE IF EXISTS results; CREATE TABLE results (id INT AUTO_INCREMENT PRIMARY KEY, name VARCHAR(20))", out firstId));
            Assert.Null(script("INSERT INTO results (name) VALUES ('glucose')", out firstId));
            Assert.Null(script("INSERT INTO results (name) VALUES ('iron')", out secondId));
            DataTable rows = query("SELECT id, name FROM results ORDER BY id");
            Assert.Equal(2, rows.Rows.Count);
            Assert.Equal(firstId + 1, secondId);
            Assert.Equal(firstId, Convert.ToInt64(rows.Rows[0]["id"]));
            Assert.Equal("glucose", rows.Rows[0]["name"]);
            Assert.Equal(secondId, Convert.ToInt64(rows.Rows[1]["id"]));
            Assert.Equal("iron", rows.Rows[1]["name"]);
        }

        [Fact]
        public void UsersServer() => ScriptInsertsAndQueryReadsBack(DBModule.ExecuteSmartUserScript, DBModule.ExecuteSmartUserQuery);

        [Fact]
        public void WebServer() => ScriptInsertsAndQueryReadsBack(DBModule.ExecuteWebScript, DBModule.ExecuteWebQuery);

        [Fact]
        public void ClientDatabase() => ScriptInsertsAndQueryReadsBack(DBModule.ExecuteScript, DBModule.ExecuteQuery);

        [Fact]
        public void OwnLabDatabase() => ScriptInsertsAndQueryReadsBack(DBModule.ExecuteOwnSmartLabsScript, DBModule.ExecuteOwnSmartLabsQuery);

        [Fact]
        public void PartnerLabDatabase() => ScriptInsertsAndQueryReadsBack(DBModule.ExecutePartnerSmartLabsScript, DBModule.ExecutePartnerSmartLabsQuery);

        [Fact]
        public void ScriptsGiveBackTheServerMessageAndZeroIdOnBadSql()
        {
            // All five script methods share one error rule: incomplete SQL yields a returned
            // message, not an exception.
            foreach (Script script in new Script[] { DBModule.ExecuteSmartUserScript, DBModule.ExecuteWebScript, DBModule.ExecuteScript, DBModule.ExecuteOwnSmartLabsScript, DBModule.ExecutePartnerSmartLabsScript })
            {
                long lastInsertedId = -1;
                Assert.Contains("SQL syntax", script("INSERT INTO", out lastInsertedId));
                Assert.Equal(0, lastInsertedId);
            }
        }

        [Fact]
        public void ScriptThrowsWhenTheConnectionFails()
        {
            DBdataManager.databaseconnect.PassWord = "wrong";
            // Unlike bad SQL, a failed connection is not turned into a returned string; this call
            // uses the one-argument overload.
            Assert.Throws<MySqlException>(() => DBModule.ExecuteScript("SELECT 1"));
        }

        [Fact]
        public void QueriesLetSqlErrorsThrough()
        {
            // Only the client, own lab and partner lab queries are checked here.
            foreach (Func<string, DataTable> query in new Func<string, DataTable>[] { DBModule.ExecuteQuery, DBModule.ExecuteOwnSmartLabsQuery, DBModule.ExecutePartnerSmartLabsQuery })
                Assert.Throws<MySqlException>(() => query("SELECT * FROM missing_table"));
        }

        [Fact]
        public void QueryConvertsZeroDatetimeAndTakesUserVariables()
        {
            // Stores a zero datetime, which the query below must read back as DateTime.MinValue
            // rather than failing to convert it.
            Assert.Null(DBModule.ExecuteScript("DROP TABLE IF EXISTS dates; CREATE TABLE dates (taken DATETIME); INSERT INTO dates VALUES ('0000-00-00 00:00:00')"));
            // The @sample assignment only works if the query's connection allows user variables,
            // because MySql.Data otherwise rejects an @ name that has no matching parameter.
            DataTable rows = DBModule.ExecuteQuery("SET @sample := 7; SELECT taken, @sample AS sample FROM dates");
            Assert.Equal(DateTime.MinValue, rows.Rows[0]["taken"]);
            Assert.Equal(7, Convert.ToInt32(rows.Rows[0]["sample"]));
        }
    }
}
