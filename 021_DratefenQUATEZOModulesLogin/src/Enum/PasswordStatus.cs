/*
 * Password check outcomes; a default-initialized value is NOTVALIDATED.
 */
using System;

namespace Dratefen.QUATEZO.Modules.Login.Enum
{
    public enum PasswordStatus
    {
        NOTVALIDATED,
        INVALID,
        NOTMATCHED,
        RULEFAILED,
        HINTMATCH,
        VALID
    }
}
