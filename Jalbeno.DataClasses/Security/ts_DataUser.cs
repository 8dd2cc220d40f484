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
    }
}
