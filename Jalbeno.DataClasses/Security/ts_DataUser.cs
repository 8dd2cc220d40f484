namespace Jalbeno.DataClasses.Security
{
    /// <summary>A login of the database, as named in the UserModified column of a row.</summary>
    public class ts_DataUser
    {
        public ts_DataUser(string userName)
        {
            UserName = userName;
        }

        public string UserName { get; private set; }

        /// <summary>The name the user is shown with: the login, as the database keeps no other name of its users.</summary>
        public string FullUserName
        {
            get { return UserName; }
        }

        public override string ToString()
        {
            return FullUserName;
        }
    }
}
