/*
 * Lists the kinds of login error a validation can report.
 */
using System;

namespace Dratefen.QUATEZO.Modules.Login.Enum
{
    public enum LoginErrorType
    {
        None,
        Custom,
        Information
    }
}
