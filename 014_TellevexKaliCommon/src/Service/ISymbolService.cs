/*
 * Contract for pushing Symbol updates and registering Symbol callbacks, each returned as an
 * IDisposable.
 */
using System;

namespace Tellevex.Kali.Common.Service
{
    public interface ISymbolService
    {
        void Update( Symbol s );
        
        IDisposable Subscribe( Action<Symbol> s );
    }
}
