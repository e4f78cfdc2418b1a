/*
 * Round-trips layouts through LayoutStorage in a fresh temporary folder. Loading a file that
 * doesn't exist yet succeeds with an empty list. A save followed by a load gives back the layouts
 * in order, with their flags, type, extended properties, context entries and symbols. A truncated
 * file makes the load fail, and the folder is removed afterwards whether or not the assertions
 * pass.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Dratefen.QUATEZO.Modules.Commons.BusinessObjects;
using Dratefen.QUATEZO.Modules.Shell.Services;
using Session.Services;
using Tellevex.Kali.Common.Service;
using Xunit;

namespace QUATEZO.Tests
{
    public class ShellTests
    {
        private const string MDILayoutType = "Dratefen.QUATEZO.Modules.Shell.Services.MDILayout";

        [Fact]
        public void LayoutsAreWrittenToTheirFileAndReadBack()
        {
            // A random name keeps runs apart; the folder isn't created here, so the first save has
            // to create it.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string file = Path.Combine(folder, "Layouts.xml");
            var storage = new LayoutStorage(new SessionService());
            var trading = new LayoutProperties { Name = "Trading", Type = MDILayoutType, IsDefault = true, ExtendedProperties = "tiled" };
            trading.Context["LayoutSeed"] = "ACCT_NUM=X1&REQUEST_TYPE=WL";
            trading.Context.Symbols = new ObservableCollection<Symbol> { new Symbol { Ticker = "IBM" } };
            var options = new LayoutProperties { Name = "Options", Type = MDILayoutType, IsDeletable = true };
            try
            {
                List<LayoutProperties> loaded;
                Assert.True(storage.LoadLayouts(file, out loaded));
                Assert.Empty(loaded);

                Assert.True(storage.SaveLayouts(file, new List<LayoutProperties> { trading, options }));
                Assert.True(storage.LoadLayouts(file, out loaded));
                Assert.Equal(new[] { "Trading", "Options" }, loaded.Select(l => l.Name));
                Assert.Equal(new[] { true, false }, loaded.Select(l => l.IsDefault));
                Assert.Equal(new[] { false, true }, loaded.Select(l => l.IsDeletable));
                Assert.All(loaded, l => Assert.Equal(MDILayoutType, l.Type));
                Assert.Equal("tiled", loaded[0].ExtendedProperties);
                Assert.Equal("ACCT_NUM=X1&REQUEST_TYPE=WL", loaded[0].Context["LayoutSeed"]);
                Assert.Equal("IBM", loaded[0].Context.Symbols[0].Ticker);
                // A layout saved without context entries loads with an empty Context.
                Assert.Empty(loaded[1].Context);

                // Truncated XML makes LoadLayouts return false rather than throw.
                File.WriteAllText(file, "<layouts><layout");
                Assert.False(storage.LoadLayouts(file, out loaded));
            }
            finally
            {
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }
    }
}
