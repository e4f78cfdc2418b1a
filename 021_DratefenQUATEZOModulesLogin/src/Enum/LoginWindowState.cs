/*
 * Names the login window's two states: login or adding a user.
 */
using System;

namespace Dratefen.QUATEZO.Modules.Login.Enum
{
    public enum LoginWindowState
    {
        Login,
        AddUser

    }
}
