/*
 * Merges the Login assembly's LoginResourceDictionary.xaml into the application's resources as a
 * startup step, so its keys resolve from any later window. The relative pack URI names the Login
 * assembly as the component that holds the file.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;

using Tellevex.Kali.Common.Sequence;
using Tellevex.Kali.Common.Util;

using Dratefen.QUATEZO.Modules.Commons.Abstractions;

using Dratefen.QUATEZO.Modules.Login.BusinessObjects;
using Dratefen.QUATEZO.Modules.Login.Services;
using Dratefen.QUATEZO.Modules.Login.Views;

namespace Dratefen.QUATEZO.Modules.Login.Sequence
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IStartupSequenceItem))]
    [ExportMetadata("Order", 501)]
    public class ResourceDictionarySequenceItem : IStartupSequenceItem
    {
        public bool Invoke()
        {
            bool result = false;
            ResourceDictionary resDictionary = new ResourceDictionary();
            if (resDictionary != null)
            {
                resDictionary.Source = new Uri("/Login;component/Resources/LoginResourceDictionary.xaml", UriKind.RelativeOrAbsolute);
                // When keys collide, a dictionary added later to MergedDictionaries takes
                // precedence over earlier ones.
                Application.Current.Resources.MergedDictionaries.Add(resDictionary);
                result = true;
            }
            return result;
        }
    }
}
