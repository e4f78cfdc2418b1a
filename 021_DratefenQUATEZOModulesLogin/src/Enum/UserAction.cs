/*
 * Lists the account actions a user can request, from password changes to logout.
 */
using System;

namespace Dratefen.QUATEZO.Modules.Login.Enum
{
    public enum UserAction
    {
        AddPassword,
        ChangePassword,
        RemovePassword,
        ChangeUserName,
        AddUser,
        Logout,
        DeleteCurrentUser
    }
}
