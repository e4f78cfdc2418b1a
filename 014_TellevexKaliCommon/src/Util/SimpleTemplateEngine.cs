/*
 * Expands a template by copying characters and replacing each @...@ span with a value from the
 * arguments dictionary. A span's name splits into a key, an optional [n] index and an optional
 * .property; the index picks from an object array or any ICollection, and the property is then
 * read by reflection. Keys not found in the dictionary produce nothing, and a span still open at
 * the end of the template is dropped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;
using Tellevex.Kali.Common.Abstractions;

//
// This class is pretty specialized, it supports the following templates, where
// @value@ gets substituted from the value in the arguments hashtable, keyed by "value".
// 
// @name.someProperty@        For a property of the argument
// @name[0]@                  For multiple arguments in a stream
//
namespace Tellevex.Kali.Common.Util
{
    [Export("Tellevex.Kali.Common.Util.SimpleTemplateEngine", typeof(ITemplateEngine))]
    public class SimpleTemplateEngine : ITemplateEngine
    {
        #region ITemplateEngine

        public string ProcessTemplate(string template, Dictionary<string, object> arguments)
        {
            StringBuilder current = null;
            StringBuilder result = new StringBuilder();

            // A small state machine: current is null outside a span and collects the name inside
            // one, so each '@' alternately opens and closes a span.
            for (int i = 0; i < template.Length; i++)
            {
                char c = template[i];
                if (c != '@' && current == null)
                {
                    result.Append(c);
                }
                else if (c == '@' && current != null)
                {
                    string name = current.ToString();
                    string key = parseKey(name);

                    int? index = parseIndex(name);
                    string property = parseProperty(name);

                    object value;
                    if (arguments.TryGetValue(key, out value))
                    {
                        // Example: with arguments {"items": new[]{a, b}}, "@items[1].Name@" takes
                        // b, then its Name property; an unparsable index or unknown property
                        // leaves the value as it was.
                        if (index != null || property != null)
                        {
                            if (index != null)
                            {
                                if (value is object[])
                                {
                                    object[] array = value as object[];
                                    // An index outside the array throws IndexOutOfRangeException;
                                    // values of other types ignore the index.
                                    value = array[index.Value];
                                }
                                else if (value is ICollection)
                                {
                                    ICollection collection = value as ICollection;
                                    int count = collection.Count;
                                    object[] array = new object[count];
                                    collection.CopyTo(array, 0);
                                    value = array[index.Value];
                                }
                            }
                            if (property != null && value != null)
                            {
                                System.Reflection.PropertyInfo propInfo = value.GetType().GetProperty(property);
                                if (propInfo != null)
                                {
                                    value = propInfo.GetValue(value, null);
                                }
                            }
                        }

                        // StringBuilder.Append(object) writes the value's ToString, and nothing
                        // for null.
                        result.Append(value);
                    }
                    current = null;
                }
                else if (c == '@' && current == null)
                {
                    current = new StringBuilder();
                }
                else
                {
                    current.Append(c);
                }
            }

            return result.ToString();
        }

        #endregion

        #region Private methods

        private static string parseKey(string name)
        {
            string result = name;
            // The key ends at the first '[' if there is one, otherwise at the first '.', so
            // "a.b[0]" gives the key "a.b".
            int start = name.IndexOf('[');
            if (start != -1)
            {
                result = name.Substring(0, start);
            }
            else if ((start = name.IndexOf('.')) != -1)
            {
                result = name.Substring(0, start);
            }
            return result;
        }

        private static int? parseIndex(string name)
        {
            int? result = null;
            int start = name.IndexOf('[');
            if (start != -1)
            {
                start++;
                int end = name.IndexOf(']');
                int index;
                // Needs a ']' after a non-empty span: "x[]" gives end == start and so no index,
                // while "x[-2]" parses to -2.
                if (end != -1 && end > start && Int32.TryParse(name.Substring(start, end-start), out index))
                {
                    result = index;
                }
            }
            return result;
        }

        private static string parseProperty(string name)
        {
            string result = null;
            int index = name.IndexOf('.');
            if (index != -1)
            {
                // Everything after the first '.' is the property name, so "a.b.c" asks for a
                // property literally named "b.c", which GetProperty does not find.
                result = name.Substring(index + 1);
            }
            return result;
        }

        #endregion
    }
}
