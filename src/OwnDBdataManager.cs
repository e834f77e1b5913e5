namespace SmartRezultate.common
{
    // static class for haldling the user database connection parameters
    public static class OwnDBdataManager
    {
        /// <summary>
        /// Null until assigned. The own-lab methods in DBModule dereference it.
        /// </summary>
        public static OwnDBdataConnect databaseconnect { get; set; }
        
    }
}
