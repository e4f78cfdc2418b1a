using Dratefen.QUATEZO.Modules.Commons.BusinessObjects;
using Dratefen.QUATEZO.Modules.Login.Enum;

namespace Dratefen.QUATEZO.Modules.Login.BusinessObjects
{
    /// <summary>
    /// This class contains information about the User
    /// </summary>
    public class User
    {
        public string Name { get; set; }
        public string Password { get; set; }
        public string Hint { get; set; }
        public string SSN { get; set; }
        public string Pin { get; set; }
    }

    /// <summary>
    /// This class contains information about the User and the DB connection information.
    /// </summary>
    public class UserDB
    {
        /// <summary>
        /// Pairs the user record with the password for the file that holds it.
        /// </summary>
        public UserInformation UserInfo { get; set; }

        public string FilePassword { get; set; }
    }

    /// <summary>
    /// This class contains a user action with the current and the new user details.
    /// </summary>
    public class UserDetailRequest
    {
        /// <summary>
        /// Action tells which of CurrentUser and NewUser the receiver uses, for example when
        /// changing details from the current values to new ones.
        /// </summary>
        public UserAction Action { get; set; }

        public User CurrentUser { get; set; }

        public User NewUser { get; set; }
    }

    /// <summary>
    /// This class contains information about the User for Login.
    /// </summary>
    public class UserLogin
    {
        public UserInformation UserInfo { get; set; }

        /// <summary>
        /// The PIN that goes with the user's information when logging in.
        /// </summary>
        public string UserPin { get; set; }
    }
}
