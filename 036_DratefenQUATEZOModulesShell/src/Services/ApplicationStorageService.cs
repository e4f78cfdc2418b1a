/*
 * Keeps window placement and toolbar settings per name in one XML file whose root is
 * "applicationProperties". Reading loads the file and maps the first "properties" element with a
 * matching name onto a new ApplicationProperties. Saving loads the file, removes the elements with
 * that name, appends a fresh one and writes the whole file back. Each Execute logs any exception
 * and then completes its request, with null or false on failure. _fileLock is held from load to
 * write in a save; Load takes the same lock again, which Monitor allows on the same thread.
 */
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Xml.Linq;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Tellevex.Kali.Common.Abstractions;

namespace Dratefen.QUATEZO.Modules.Shell.Services
{
    /// <summary>
    /// Keeps the application properties in ApplicationProperties.xml in the shell's storage folder,
    /// one "properties" element per name. The window's placement belongs to the Windows user, not to
    /// the signed-in user, so it is read before anyone signs in.
    /// </summary>
    [Export(typeof(IApplicationStorageService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ApplicationStorageService : IApplicationStorageService
    {
        /// <summary>
        /// The path uses StorageFolder itself, not the per-database subfolder LayoutStorage adds,
        /// so the file can be read before anyone signs in.
        /// </summary>
        private static readonly string FilePath = Path.Combine(LayoutStorage.StorageFolder, "ApplicationProperties.xml");

        private readonly ILogger _logger;
        private readonly object _fileLock = new object();

        [ImportingConstructor]
        public ApplicationStorageService(ILogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Completes with the properties stored under the name, or with null when there are none or
        /// the file cannot be read.
        /// </summary>
        public void Execute(Request<string, ApplicationProperties> request)
        {
            ApplicationProperties properties = null;
            try
            {
                // A "properties" element without a name attribute casts to null, so it would match
                // a request for a null name.
                XElement element = Load().Elements("properties").FirstOrDefault(e => (string)e.Attribute("name") == request.RequestParams);
                if (element != null)
                {
                    properties = new ApplicationProperties();
                    properties.Name = request.RequestParams;
                    // The explicit XAttribute casts throw when an attribute is missing or not a
                    // number, and that lands in the catch below.
                    properties.Left = (double)element.Attribute("left");
                    properties.Top = (double)element.Attribute("top");
                    properties.Width = (double)element.Attribute("width");
                    properties.Height = (double)element.Attribute("height");
                    // Save writes the enum through ToString, e.g. "Maximized", which is the form
                    // Enum.Parse reads back here.
                    properties.WindowState = (WindowState)Enum.Parse(typeof(WindowState), (string)element.Attribute("windowState"));
                    properties.HasFocus = (bool)element.Attribute("hasFocus");
                    properties.QAT = (string)element.Attribute("qat");
                }
            }
            catch (Exception ex)
            {
                _logger.Error(MethodBase.GetCurrentMethod(), ex);
                // Discards an object already partly filled when a later attribute failed, so
                // callers get either all values or null.
                properties = null;
            }
            request.InvokeComplete(properties);
        }

        /// <summary>
        /// Stores the properties under their Name, replacing those stored before.
        /// </summary>
        public void Execute(Request<ApplicationProperties, bool> request)
        {
            bool result = false;
            try
            {
                ApplicationProperties properties = request.RequestParams;
                lock (_fileLock)
                {
                    XElement root = Load();
                    // Every element with this name is removed before one is added, so duplicates
                    // left in the file collapse to a single entry.
                    root.Elements("properties").Where(e => (string)e.Attribute("name") == properties.Name).Remove();
                    root.Add(new XElement("properties",
                        new XAttribute("name", properties.Name ?? string.Empty),
                        new XAttribute("left", properties.Left),
                        new XAttribute("top", properties.Top),
                        new XAttribute("width", properties.Width),
                        new XAttribute("height", properties.Height),
                        new XAttribute("windowState", properties.WindowState),
                        new XAttribute("hasFocus", properties.HasFocus),
                        new XAttribute("qat", properties.QAT ?? string.Empty)));
                    // Creates the folder on the first save, since XElement.Save cannot create it.
                    Directory.CreateDirectory(LayoutStorage.StorageFolder);
                    root.Save(FilePath);
                }
                result = true;
            }
            catch (Exception ex)
            {
                _logger.Error(MethodBase.GetCurrentMethod(), ex);
            }
            request.InvokeComplete(result);
        }

        private XElement Load()
        {
            lock (_fileLock)
            {
                // A missing file yields an empty root, so the first save creates the file; a
                // malformed file throws, making reads return null and saves return false without
                // overwriting it.
                return File.Exists(FilePath) ? XElement.Load(FilePath) : new XElement("applicationProperties");
            }
        }
    }
}
