/*
 * Exposes a read-only login error code with settable custom error and information texts.
 */
using System;

namespace Dratefen.QUATEZO.Modules.Login.Services
{
    public interface ILoginValidation
    {
        Enum.LoginErrorType Errorcode { get; }

        string CustomError { get; set; }

        string Information { get; set; }
    }
}
