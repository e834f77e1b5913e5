/*
 * Runs raw SQL text against five MySQL targets: a users server and a web server whose credentials
 * live in static fields, plus three databases whose parameters are read on each call from
 * DBdataManager, OwnDBdataManager and PartnerDBdataManager. Every call builds its own connection
 * string, opens a new connection, runs one command and closes it. Apart from those fields and
 * manager properties, no state is shared between calls. Script methods run non-query SQL and
 * report SQL failures as a returned message string. Query methods load the whole result set into a
 * DataTable and let errors propagate; the users and web queries also show a message box first.
 */
using MySql.Data.MySqlClient;
using System;
using System.Configuration;
using System.Data;
using System.Windows.Forms;

namespace SmartRezultate.common
{
    public static class DBModule
    {
        //informatii de conectare la serverul public
        static string sUsersServer = ConfigurationManager.AppSettings["UsersServer"] ?? "203.0.113.10";
        static string sUsersWebusername = "<USERS_DB_USERNAME>";
        static string sUsersWebpassword = "<USERS_DB_PASSWORD>";
        static string sUsersWebdatabase = "<USERS_DB_NAME>";
        public static string ExecuteSmartUserScript(string sqlScript)
        {
            // The local only satisfies the out parameter and is then discarded, so the result
            // matches the two-argument overload.
            long lastInsertedId;
            return ExecuteSmartUserScript(sqlScript, out lastInsertedId);
        }
        /// <summary>
        /// Returns null on success and the exception message when ExecuteNonQuery fails, so callers
        /// test the result for null rather than catching. lastInsertedId is set to 0 on failure.
        /// </summary>
        public static string ExecuteSmartUserScript(string sqlScript, out long lastInsertedId)
        {
            MySqlConnection sconnection = new MySqlConnection();

            sconnection.ConnectionString = "server=" + sUsersServer + ";user id=" + sUsersWebusername + ";password=" + sUsersWebpassword + ";database=" + sUsersWebdatabase;
            // Open sits outside the try, so a connection failure throws to the caller instead of
            // coming back as a message string.
            sconnection.Open();
            MySqlCommand command = sconnection.CreateCommand();
            command.CommandText = sqlScript;
            try
            {
                command.ExecuteNonQuery();
                // Read after ExecuteNonQuery, when the command holds the auto-increment key
                // generated by its last insert.
                lastInsertedId = command.LastInsertedId;
                return null;
            }
            catch (Exception ex)
            {
                // An out parameter must be assigned on every path before returning, hence the 0 on
                // the failure path.
                lastInsertedId = 0;
                return ex.Message;
            }
            finally
            {
                // Runs after either return statement, so the connection is closed whether the
                // script succeeded or failed.
                sconnection.Close();

            }
        }
        /// <summary>
        /// Errors from connecting or running the query are shown in a message box and then thrown
        /// to the caller; the connection is closed either way.
        /// </summary>
        public static DataTable ExecuteSmartUserQuery(string sqlSelect)
        {
            MySqlConnection sconnection = new MySqlConnection();
            MySqlCommand sCommand = new MySqlCommand();
            DataTable sTable = new DataTable();
            try
            {
                // Unlike the script methods, building the connection string and opening the
                // connection happen inside the try. Connection failures therefore also reach the
                // message box before being rethrown.
                sconnection.ConnectionString = "server=" + sUsersServer + ";user id=" + sUsersWebusername + ";password=" + sUsersWebpassword + ";database=" + sUsersWebdatabase;
                sconnection.Open();

                sCommand.Connection = sconnection;
                sCommand.CommandText = sqlSelect;
                MySqlDataReader reader = sCommand.ExecuteReader();
                // Load drains the reader into the table, taking the columns from the result set. A
                // query that matches nothing gives a table with zero rows.
                sTable.Load(reader);
                reader.Close();
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); throw; }
            finally { sconnection.Close(); }

            // Reached only when nothing was thrown. The table is already filled, so it stays
            // usable after the connection has closed.
            return sTable;
        }

        /// <summary>
        /// Same shape as ExecuteSmartUserQuery but against the web publishing database; errors are
        /// shown in a message box and then thrown.
        /// </summary>
        public static DataTable ExecuteWebQuery(string sqlSelect)
        {
            MySqlConnection sconnection = new MySqlConnection();
            MySqlCommand sCommand = new MySqlCommand();
            DataTable sTable = new DataTable();
            try
            {
                // Reads the web fields declared below this method. Static field initializers have
                // run before any static method executes, so their place in the file does not
                // matter here.
                sconnection.ConnectionString = "server=" + webserver + ";user id=" + webusername + ";password=" + webpassword + ";database=" + webdatabase;
                sconnection.Open();

                sCommand.Connection = sconnection;
                sCommand.CommandText = sqlSelect;
                MySqlDataReader reader = sCommand.ExecuteReader();
                sTable.Load(reader);
                reader.Close();
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); throw; }
            finally { sconnection.Close(); }

            return sTable;
        }
        /// <summary>
        /// As with UsersServer, a missing WebServer app setting falls back to the built-in host,
        /// read once when the class is first used.
        /// </summary>
        static string webserver = ConfigurationManager.AppSettings["WebServer"] ?? "203.0.113.20";
        static string webusername = "<WEB_DB_USERNAME>";
        static string webpassword = "<WEB_DB_PASSWORD>";
        static string webdatabase = "<WEB_DB_NAME>";
        public static string ExecuteWebScript(string sqlScript)
        {
            long lastInsertedId;
            return ExecuteWebScript(sqlScript, out lastInsertedId);
        }
        /// <summary>
        /// Same null-or-message contract as ExecuteSmartUserScript, but against the web database;
        /// lastInsertedId is 0 on failure.
        /// </summary>
        public static string ExecuteWebScript(string sqlScript, out long lastInsertedId)
        {
            MySqlConnection sconnection = new MySqlConnection();

            sconnection.ConnectionString = "server=" + webserver + ";user id=" + webusername + ";password=" + webpassword + ";database=" + webdatabase;
            sconnection.Open();
            MySqlCommand command = sconnection.CreateCommand();
            command.CommandText = sqlScript;
            try
            {
                command.ExecuteNonQuery();
                lastInsertedId = command.LastInsertedId;
                return null;
            }
            catch (Exception ex)
            {
                lastInsertedId = 0;
                return ex.Message;
            }
            finally
            {
                sconnection.Close();

            }
        }
        /// <summary>
        /// Unlike the two queries above, no message box is shown: connection and SQL errors reach
        /// the caller. Requires DBdataManager.databaseconnect to be set beforehand, otherwise
        /// reading Host throws NullReferenceException.
        /// </summary>
        public static DataTable ExecuteQuery(string sqlSelect)
        {
            MySqlConnection sconnection = new MySqlConnection();
            MySqlCommand sCommand = new MySqlCommand();
            DataTable sTable = new DataTable();
            MySqlDataReader reader;
            // The parameters are read on every call, so replacing DBdataManager.databaseconnect
            // switches later calls to the new database.
            string dbserver = DBdataManager.databaseconnect.Host;
            string dbusername = DBdataManager.databaseconnect.UserName;
            string dbpassword = DBdataManager.databaseconnect.PassWord;
            string dbdatabase = DBdataManager.databaseconnect.DataBaseName;

            // Allow User Variables lets the SQL use @name session variables without the connector
            // expecting a matching command parameter. Convert zero datetime returns zero dates as
            // DateTime.MinValue so they can load into the table. ExecuteScript sets neither
            // option.
            sconnection.ConnectionString = "server=" + dbserver + ";user id=" + dbusername + ";password=" + dbpassword + ";database=" + dbdatabase+"; Allow User Variables=True; convert zero datetime=True";
            // Open is outside the try, so a connection failure throws before the finally is
            // entered. There is no catch, so SQL errors propagate to the caller after the
            // connection is closed.
            sconnection.Open();
            try
            {
                sCommand.Connection = sconnection;
                sCommand.CommandText = sqlSelect;
                reader = sCommand.ExecuteReader();
                sTable.Load(reader);
                reader.Close();
            }
            finally
            {
                sconnection.Close();
            }
            return sTable;
        }

        public static string ExecuteScript(string sqlScript)
        {
            long lastInsertedId;
            return ExecuteScript(sqlScript, out lastInsertedId);
        }
        /// <summary>
        /// Same null-or-message contract as the other script methods. A null
        /// DBdataManager.databaseconnect throws NullReferenceException from these property reads,
        /// before any connection exists.
        /// </summary>
        public static string ExecuteScript(string sqlScript, out long lastInsertedId)
        {
            MySqlConnection sconnection = new MySqlConnection();

            string dbserver = DBdataManager.databaseconnect.Host;
            string dbusername = DBdataManager.databaseconnect.UserName;
            string dbpassword = DBdataManager.databaseconnect.PassWord;
            string dbdatabase = DBdataManager.databaseconnect.DataBaseName;

            // Without Allow User Variables, @name in the script is treated as a command parameter,
            // so text that uses session variables may run through ExecuteQuery but fail here.
            sconnection.ConnectionString = "server=" + dbserver + ";user id=" + dbusername + ";password=" + dbpassword + ";database=" + dbdatabase;
            sconnection.Open();
            MySqlCommand command = sconnection.CreateCommand();
            command.CommandText = sqlScript;
            try
            {
                command.ExecuteNonQuery();
                lastInsertedId = command.LastInsertedId;
                return null;
            }
            catch (Exception ex)
            {
                lastInsertedId = 0;
                return ex.Message;
            }
            finally
            {
                sconnection.Close();

            }
        }
        public static string ExecuteOwnSmartLabsScript(string sqlScript)
        {
            long lastInsertedId;
            return ExecuteOwnSmartLabsScript(sqlScript, out lastInsertedId);
        }
        /// <summary>
        /// Targets the database described by OwnDBdataManager.databaseconnect, which must be set
        /// first. Returns null or the failure message like the other script methods.
        /// </summary>
        public static string ExecuteOwnSmartLabsScript(string sqlScript, out long lastInsertedId)
        {
            MySqlConnection sconnection = new MySqlConnection();

            string dbserver = OwnDBdataManager.databaseconnect.Host;
            string dbusername = OwnDBdataManager.databaseconnect.UserName;
            string dbpassword = OwnDBdataManager.databaseconnect.PassWord;
            string dbdatabase = OwnDBdataManager.databaseconnect.DataBaseName;

            sconnection.ConnectionString = "server=" + dbserver + ";user id=" + dbusername + ";password=" + dbpassword + ";database=" + dbdatabase;
            sconnection.Open();
            MySqlCommand command = sconnection.CreateCommand();
            command.CommandText = sqlScript;
            try
            {
                command.ExecuteNonQuery();
                lastInsertedId = command.LastInsertedId;
                return null;
            }
            catch (Exception ex)
            {
                lastInsertedId = 0;
                return ex.Message;
            }
            finally
            {
                sconnection.Close();

            }
        }
        /// <summary>
        /// Errors propagate without a message box, after the connection is closed. Allow User
        /// Variables is set as in ExecuteQuery, but zero datetimes are not converted.
        /// </summary>
        public static DataTable ExecuteOwnSmartLabsQuery(string sqlSelect)
        {
            string dbserver = OwnDBdataManager.databaseconnect.Host;
            string dbusername = OwnDBdataManager.databaseconnect.UserName;
            string dbpassword = OwnDBdataManager.databaseconnect.PassWord;
            string dbdatabase = OwnDBdataManager.databaseconnect.DataBaseName;

            MySqlConnection sconnection = new MySqlConnection();
            MySqlCommand sCommand = new MySqlCommand();
            DataTable sTable = new DataTable();
            MySqlDataReader reader;

            sconnection.ConnectionString = "server=" + dbserver + ";user id=" + dbusername + ";password=" + dbpassword + ";database=" + dbdatabase+ "; Allow User Variables=True";
            sconnection.Open();
            try
            {
                sCommand.Connection = sconnection;
                sCommand.CommandText = sqlSelect;
                reader = sCommand.ExecuteReader();
                sTable.Load(reader);
                reader.Close();
            }
            finally
            {
                sconnection.Close();
            }
            return sTable;
        }
        public static string ExecutePartnerSmartLabsScript(string sqlScript)
        {
            long lastInsertedId;
            return ExecutePartnerSmartLabsScript(sqlScript, out lastInsertedId);
        }
        /// <summary>
        /// Partner counterpart of ExecuteOwnSmartLabsScript, reading its parameters from
        /// PartnerDBdataManager.databaseconnect on each call.
        /// </summary>
        public static string ExecutePartnerSmartLabsScript(string sqlScript, out long lastInsertedId)
        {
            MySqlConnection sconnection = new MySqlConnection();

            string dbserver = PartnerDBdataManager.databaseconnect.Host;
            string dbusername = PartnerDBdataManager.databaseconnect.UserName;
            string dbpassword = PartnerDBdataManager.databaseconnect.PassWord;
            string dbdatabase = PartnerDBdataManager.databaseconnect.DataBaseName;

            sconnection.ConnectionString = "server=" + dbserver + ";user id=" + dbusername + ";password=" + dbpassword + ";database=" + dbdatabase;
            sconnection.Open();
            MySqlCommand command = sconnection.CreateCommand();
            command.CommandText = sqlScript;
            try
            {
                command.ExecuteNonQuery();
                lastInsertedId = command.LastInsertedId;
                return null;
            }
            catch (Exception ex)
            {
                lastInsertedId = 0;
                return ex.Message;
            }
            finally
            {
                sconnection.Close();

            }
        }
        /// <summary>
        /// Partner counterpart of ExecuteOwnSmartLabsQuery, with the same connection options and
        /// the same way of letting errors reach the caller.
        /// </summary>
        public static DataTable ExecutePartnerSmartLabsQuery(string sqlSelect)
        {
            string dbserver = PartnerDBdataManager.databaseconnect.Host;
            string dbusername = PartnerDBdataManager.databaseconnect.UserName;
            string dbpassword = PartnerDBdataManager.databaseconnect.PassWord;
            string dbdatabase = PartnerDBdataManager.databaseconnect.DataBaseName;

            MySqlConnection sconnection = new MySqlConnection();
            MySqlCommand sCommand = new MySqlCommand();
            DataTable sTable = new DataTable();
            MySqlDataReader reader;

            sconnection.ConnectionString = "server=" + dbserver + ";user id=" + dbusername + ";password=" + dbpassword + ";database=" + dbdatabase + "; Allow User Variables=True";
            sconnection.Open();
            try
            {
                sCommand.Connection = sconnection;
                sCommand.CommandText = sqlSelect;
                reader = sCommand.ExecuteReader();
                sTable.Load(reader);
                reader.Close();
            }
            finally
            {
                sconnection.Close();
            }
            return sTable;
        }
    }
}
