/*
 * A shared MEF export of ISymbolService, so every importer gets the same instance; Update hands a
 * Symbol to the inherited OnNext, and Subscribe attaches a callback.
 */
using System;
using System.ComponentModel.Composition;

namespace Tellevex.Kali.Common.Service
{
    [Export(typeof(ISymbolService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class SymbolService:Subject<Symbol>, ISymbolService
    {
        #region ISymbolService Members

        public IDisposable Subscribe(Action<Symbol> s)
        {
            return this.AsObservable().Subscribe(s);
        }

        public void Update(Symbol s)
        {
            OnNext(s);
        }

        #endregion
    }
}
