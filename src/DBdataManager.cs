namespace SmartRezultate.common
{
    // static class for haldling the user database connection parameters
    public static class DBdataManager
    {
        /// <summary>
        /// Null until assigned, and DBModule.ExecuteQuery and ExecuteScript dereference it.
        /// </summary>
        public static DBdata databaseconnect { get; set; }
    }
}
