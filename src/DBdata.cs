namespace SmartRezultate.common
{
    /// <summary>
    /// Connection data of a database, set by a caller and read by DBModule.
    /// </summary>
    public class DBdata
    {
        public string Host { get; set; }
        public string UserName { get; set; }
        public string PassWord { get; set; }
        public string DataBaseName { get; set; }
    }
    // connection data of the own lab database
    public class OwnDBdataConnect : DBdata
    {
    }
    // connection data of the partner lab database
    public class PrtDBdataConnect : DBdata
    {
    }
}
