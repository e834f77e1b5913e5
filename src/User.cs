namespace SmartRezultate.common
{
    /// <summary>
    /// contains static property for interacting with the current user
    /// </summary>
    public static class UserManager
    {
        /// <summary>
        /// Null until a login assigns it. One value is shared across the whole process.
        /// </summary>
        public static User CurrentUser { get; set; }
    }
    // user class with ID, UserName and full name properties
    public class User
    {
        public int ID { get; set; }
        public string UNAME { get; set; }
        public string FullName { get; set; }
        public User()
        {

        }


    }
}
