// Stand-ins for the engine's trace, account, preference, activate tool and chart services (COM
// servers not rebuilt here): each answers from the data its user hands it and records what it is
// asked to do.
using System;
using System.Collections.Generic;
using System.IO;

namespace NETDataEngine.StandIn
{
    /// <summary>Writes every trace line to the given writer.</summary>
    public class TraceStandIn : IPxCTrace
    {
        private readonly TextWriter writer;

        public TraceStandIn(TextWriter writer)
        {
            this.writer = writer;
        }

        public int IsMaskEnabled(MaskFlags nFlag)
        {
            return 1;
        }

        public void PrintCMask(MaskFlags nFlags, string pLog)
        {
            writer.WriteLine(pLog);
        }

        public void PrintCString(string pMessage, string pLog)
        {
            writer.WriteLine(pMessage + " " + pLog);
        }
    }

    /// <summary>Tells whether the subscriber trades in several currencies and maps accounts to their seed accounts.</summary>
    public class AccountServiceStandIn : IPxAccountService
    {
        private readonly bool multiCurrency;
        private readonly IDictionary<string, string> seedAccounts;

        public AccountServiceStandIn(bool multiCurrency, IDictionary<string, string> seedAccounts)
        {
            this.multiCurrency = multiCurrency;
            this.seedAccounts = seedAccounts;
        }

        public bool IsMultiCurrency()
        {
            return multiCurrency;
        }

        public string GetSeedMultiCurrencyAccount(string p_bstrAcct_Num)
        {
            string seedAccount;
            return seedAccounts.TryGetValue(p_bstrAcct_Num ?? "", out seedAccount) ? seedAccount : null;
        }

        #region Not used through this stand-in
        public void Init(object pIConnection, object pIJetEngine, IPxCTrace pIPxCTrace) { throw new NotSupportedException(); }
        public object Request(IPxComDictionary pIPxCOMDict) { throw new NotSupportedException(); }
        public object Requery(IPxComDictionary pIPxCOMDict) { throw new NotSupportedException(); }
        public string GetAccountDisplayColumnName() { throw new NotSupportedException(); }
        #endregion
    }

    /// <summary>Answers preference reads from preference name, then key, to value.</summary>
    public class PreferenceServiceStandIn : FPxPreferenceService
    {
        private readonly IDictionary<string, IDictionary<string, string>> preferences;

        public PreferenceServiceStandIn(IDictionary<string, IDictionary<string, string>> preferences)
        {
            this.preferences = preferences;
        }

        public event IPxPreferenceServiceEvents_PreferenceTableSetEventHandler PreferenceTableSet;
        public event IPxPreferenceServiceEvents_PreferenceSetExceptionEventHandler PreferenceSetException;

        /// <summary>
        /// The values of the delimited keys, joined by the delimiter; empty when the preference is
        /// unknown, and an empty value for an unknown key.
        /// </summary>
        public void GetPreferencesAsStrings(string bstrPrefName, string bstrKeyNames, out string pbstrKeyValues, string bstrDelimiter)
        {
            IDictionary<string, string> keys;
            if (!preferences.TryGetValue(bstrPrefName, out keys))
            {
                pbstrKeyValues = string.Empty;
                return;
            }
            List<string> values = new List<string>();
            foreach (string key in bstrKeyNames.Split(new[] { bstrDelimiter }, StringSplitOptions.None))
            {
                string value;
                values.Add(keys.TryGetValue(key, out value) ? value : string.Empty);
            }
            pbstrKeyValues = string.Join(bstrDelimiter, values.ToArray());
        }
    }

    /// <summary>Records each helper tool it is asked to open, with its seed dictionary flattened.</summary>
    public class ActivateToolServiceStandIn : IPxActivateToolService
    {
        private readonly List<string> invocations = new List<string>();

        public IList<string> Invocations
        {
            get { return invocations; }
        }

        public void InvokeHelperTool(string bszHelperID, short nTab, IPxComDictionary pIPxCOMDict, bool bInNewWindow)
        {
            invocations.Add(bszHelperID + " " + pIPxCOMDict.get_flattened(null));
        }
    }

    /// <summary>Records each chart history request, flattened.</summary>
    public class ChartFilterServiceStandIn : IPxChartFilterService
    {
        private readonly List<string> requests = new List<string>();

        public IList<string> Requests
        {
            get { return requests; }
        }

        public void ChartHistoryRequest(IPxComDictionary pIPxCOMDict)
        {
            requests.Add(pIPxCOMDict.get_flattened(null));
        }
    }
}
