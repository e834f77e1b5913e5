/*
 * Sets up shared static state (the current user and three sets of connection data), then drives
 * each DBModule target with the same script-then-query pair so that all five can be checked from
 * the console output. The connection data must be in place before any Run call, and the settings
 * folder must exist before SaveFile writes into it.
 */
using System;
using System.Data;
using System.IO;
using SmartRezultate.common;

namespace SmartRezultate.common.Example
{
    // A caller's part: logs a user in, points DBModule at the local MariaDB databases that
    // tests/setup-db.sql makes, runs a script and a query through each of its five targets, writes
    // the first settings.ini and builds an XML row.
    static class Program
    {
        /// <summary>
        /// A custom delegate is needed because Func cannot express the out parameter that the
        /// DBModule script methods take.
        /// </summary>
        delegate string Script(string sqlScript, out long lastInsertedId);

        static void Main()
        {
            UserManager.CurrentUser = new User { ID = 1, UNAME = "lab", FullName = "Lab Technician" };
            Console.WriteLine("Logged in: " + UserManager.CurrentUser.FullName);

            // DBModule reads these static objects, so they are set before the first Run below.
            DBdataManager.databaseconnect = new DBdata { Host = "127.0.0.1", UserName = "smartrezultate", PassWord = "smartrezultate", DataBaseName = "smartrezultate_client" };
            OwnDBdataManager.databaseconnect = new OwnDBdataConnect { Host = "127.0.0.1", UserName = "smartrezultate", PassWord = "smartrezultate", DataBaseName = "smartrezultate_own" };
            PartnerDBdataManager.databaseconnect = new PrtDBdataConnect { Host = "127.0.0.1", UserName = "smartrezultate", PassWord = "smartrezultate", DataBaseName = "smartrezultate_partner" };

            Run("users", DBModule.ExecuteSmartUserScript, DBModule.ExecuteSmartUserQuery);
            Run("web", DBModule.ExecuteWebScript, DBModule.ExecuteWebQuery);
            Run("client", DBModule.ExecuteScript, DBModule.ExecuteQuery);
            Run("own lab", DBModule.ExecuteOwnSmartLabsScript, DBModule.ExecuteOwnSmartLabsQuery);
            Run("partner lab", DBModule.ExecutePartnerSmartLabsScript, DBModule.ExecutePartnerSmartLabsQuery);

            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SmartRezultate");
            // The folder is created here because SaveFile writes settings.ini into it and relies
            // on the caller to make it.
            Directory.CreateDirectory(folder);
            SaveFirstIniFile.SaveFile();
            Console.WriteLine("settings.ini written to " + folder);

            Console.WriteLine(XmlUtils.GenerateXmlRow(1, "note", "glucose < 5.5 & \"fasting\""));
        }

        static void Run(string target, Script script, Func<string, DataTable> query)
        {
            long lastInsertedId;
            // CREATE TABLE IF NOT EXISTS keeps the table between runs, so each run of the program
            // adds one more hemoglobin row and the listing below grows.
            string error = script("CREATE TABLE IF NOT EXISTS samples (id INT AUTO_INCREMENT PRIMARY KEY, name VARCHAR(20)); INSERT INTO samples (name) VALUES ('hemoglobin')", out lastInsertedId);
            // A null result means the script succeeded; otherwise the server's message is printed
            // in place of the id.
            Console.WriteLine(target + ": " + (error ?? "inserted id " + lastInsertedId));
            foreach (DataRow row in query("SELECT id, name FROM samples ORDER BY id").Rows)
                Console.WriteLine("  " + row["id"] + " " + row["name"]);
        }
    }
}
