/*
 * Keeps a Context's primary ticker in Symbols[0] and carries it through XML. Serialize works on a
 * clone, copies that ticker into a "SaveSymbol" entry, drops the Symbols collection and writes the
 * Context with DataContractSerializer. Deserialize reads such XML, merges it into the target
 * Context, then rebuilds Symbols[0] from "SaveSymbol" and removes that entry. SetSymbolEx and
 * ClearEx edit a live Context in place.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml;
using Tellevex.Kali.Common.Abstractions;
using Tellevex.Kali.Common.Service;
using Tellevex.Kali.Common.Services;

namespace Dratefen.QUATEZO.Modules.Commons.Extensions
{
    public static class ContextExtensions
    {
        public static void SetSymbolEx(this Context inContext, string inSymbol)
        {
            // Starts empty, so a missing collection, an empty one or a null first ticker all count
            // as no current symbol.
            string currentSymbol = string.Empty;
            if (inContext.Symbols == null)
                inContext.Symbols = new ObservableCollection<Symbol>();
            else if (inContext.Symbols.Count > 0 && inContext.Symbols[0].Ticker != null)
                currentSymbol = inContext.Symbols[0].Ticker;

            // The comparison ignores case, so setting "abc" over an existing "ABC" leaves Symbols
            // untouched; a null inSymbol never matches and stores a Symbol with a null Ticker.
            if (!(currentSymbol.Equals(inSymbol, StringComparison.InvariantCultureIgnoreCase)))
            {
                Symbol newSymbol = new Symbol();
                newSymbol.Ticker = inSymbol;
                // Only slot 0 is replaced; any later symbols stay.
                if (inContext.Symbols.Count > 0)
                    inContext.Symbols[0] = newSymbol;
                else
                    inContext.Symbols.Add(newSymbol);
            }
        }

        // this removes the layout seed; the com seed dictionary is kept
        public static void ClearEx(this Context inContext)
        {
            inContext.Remove("LayoutSeed");
        }

        public static void Deserialize(this Context inContext, string xmlString)
        {
            // Null, empty or whitespace input leaves the Context unchanged.
            if (!String.IsNullOrWhiteSpace(xmlString))
            {
                using (XmlReader xmlReader = XmlReader.Create(new System.IO.StringReader(xmlString)))
                {
                    DataContractSerializer serializer = new DataContractSerializer(typeof(Context));
                    inContext.Merge(serializer.ReadObject(xmlReader) as Context);
                }

                // Undoes what Serialize stored: a saved ticker "XYZ" becomes Symbols[0], and the
                // key is removed so it is not carried along as a plain entry.
                if (inContext.ContainsKey("SaveSymbol") && !String.IsNullOrWhiteSpace(inContext["SaveSymbol"].ToString()))
                {
                    if (inContext.Symbols == null)
                        inContext.Symbols = new ObservableCollection<Symbol>();

                    Symbol newSymbol = new Symbol();
                    newSymbol.Ticker = inContext["SaveSymbol"].ToString();
                    if (inContext.Symbols.Count > 0)
                        inContext.Symbols[0] = newSymbol;
                    else
                        inContext.Symbols.Add(newSymbol);

                    inContext.Remove("SaveSymbol");
                }
            }
        }

        public static void Serialize(this Context inContextParam, out string xmlString)
        {
            // The Symbols and SaveSymbol changes below are made on this clone, not on the caller's
            // Context.
            Context inContext = inContextParam.Clone();

            string symbol;
            if (inContext.Symbols != null)
            {
                if (inContext.Symbols.Count > 0 && inContext.Symbols[0].Ticker != null)
                {
                    symbol = inContext.Symbols[0].Ticker;
                    inContext["SaveSymbol"] = symbol;
                }
                // Symbols is nulled even when it is empty or has no ticker, so no Symbol objects
                // reach the XML and only the string survives.
                inContext.Symbols = null;
            }

            //use settings to omit declaration, don't indent
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            settings.Indent = false;

            using (System.IO.StringWriter stringWriter = new System.IO.StringWriter())
            {
                using (XmlWriter xmlWriter = XmlWriter.Create(stringWriter, settings))
                {
                    DataContractSerializer serializer = new DataContractSerializer(typeof(Context));
                    serializer.WriteObject(xmlWriter, inContext);
                    // Closing flushes the writer, so the StringWriter holds the complete XML
                    // before it is read.
                    xmlWriter.Close();
                    xmlString = stringWriter.ToString();
                }
            }
        }

    }
}
