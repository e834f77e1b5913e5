namespace SmartRezultate.common
{
    // static class for haldling the user database connection parameters
    public static class PartnerDBdataManager
    {
        /// <summary>
        /// Null until assigned. The partner-lab methods in DBModule dereference it.
        /// </summary>
        public static PrtDBdataConnect databaseconnect { get; set; }
    }
}
