using System;
using System.Collections.Generic;
using Dratefen.QUATEZO.Modules.Commons.BusinessObjects;
using Dratefen.QUATEZO.Modules.Login.BusinessObjects;
using Tellevex.Kali.Common.Abstractions;

namespace Dratefen.QUATEZO.Modules.Login.Services
{
    /// <summary>
    /// User Authentication Service
    /// </summary>
    public interface IUserAuthService : IService<string, UserInformation>, IService<UserDetailRequest, LoginValidation>
    {
        /// <summary>
        /// Gets flag if authentication is initialized
        /// </summary>
        bool IsAuthInitialized { get; }

        /// <summary>
        /// User information list of users in database
        /// </summary>
        IList<UserInformation> UserInformationList { get; }

        /// <summary>
        /// User list of users for quick login 
        /// </summary>
        IList<string> UserList { get; }

        /// <summary>
        /// Software version
        /// </summary>
        Version ApplicationVersion { get; }

        /// <summary>
        /// Database version
        /// </summary>
        Version DatabaseVersion { get; }

        /// <summary>
        /// Default logged in user
        /// </summary>
        string DefaultUser { get; set; }

        /// <summary>
        /// Validate user 
        /// </summary>
        /// <param name="userName">user name</param>
        /// <param name="password">password</param>
        /// <returns></returns>
        bool ValidateUser(string userName, string password);
    }
}
