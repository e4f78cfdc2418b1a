using Dratefen.QUATEZO.Modules.Login.BusinessObjects;
using Dratefen.QUATEZO.Modules.Login.Enum;
using Tellevex.Kali.Common.Abstractions;

namespace Dratefen.QUATEZO.Modules.Login.Services
{
    /// <summary>
    /// Login service: opens the user database, logs the user in with the PIN, and logs out
    /// </summary>
    public interface ILoginService : IService<UserDB, bool>, IService<UserLogin, bool>, IService<UserAction, bool>
    {
    }
}
