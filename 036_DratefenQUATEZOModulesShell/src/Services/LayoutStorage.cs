using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.BusinessObjects;
using Dratefen.QUATEZO.Modules.Commons.Extensions;
using Dratefen.QUATEZO.Modules.Commons.Metadata;
using Tellevex.Kali.Common.Abstractions;
using Tellevex.Kali.Common.Service;

namespace Dratefen.QUATEZO.Modules.Shell.Services
{
    /// <summary>
    /// Keeps the layouts in an XML file, one per user: the location LayoutStorageService passes
    /// (its setting layoutStorageName) is a file name in the user's folder under StorageFolder,
    /// the folder named after the user's database file. Each layout is a "layout" element with its
    /// context and one "window" element per view, whose attributes are the window's settings.
    /// </summary>
    [Export(typeof(ILayoutStorage))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class LayoutStorage : ILayoutStorage
    {
        /// <summary>
        /// The folder the shell keeps its files in: Dratefen Investments\AT-NG in the Windows
        /// user's application data folder.
        /// </summary>
        internal static readonly string StorageFolder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Dratefen Investments", "AT-NG");

        private readonly ISessionService _sessionService;
        private readonly object _fileLock = new object();

        [ImportingConstructor]
        public LayoutStorage(ISessionService sessionService)
        {
            _sessionService = sessionService;
        }

        #region ILayoutStorage Members

        /// <summary>
        /// A missing file gives no layouts and true; a file that cannot be read gives false.
        /// </summary>
        public bool LoadLayouts(string location, out List<LayoutProperties> layouts)
        {
            layouts = new List<LayoutProperties>();
            try
            {
                string path = GetPath(location);
                lock (_fileLock)
                {
                    if (!File.Exists(path))
                    {
                        return true;
                    }

                    foreach (XElement element in XDocument.Load(path).Root.Elements("layout"))
                    {
                        LayoutProperties layout = new LayoutProperties();
                        layout.Name = (string)element.Attribute("name");
                        layout.Type = (string)element.Attribute("type");
                        layout.IsDefault = (bool?)element.Attribute("isDefault") ?? false;
                        layout.IsDeletable = (bool?)element.Attribute("isDeletable") ?? false;
                        layout.ExtendedProperties = (string)element.Attribute("extendedProperties");
                        layout.Context.Deserialize(ReadContext(element));
                        foreach (XElement window in element.Elements("window"))
                        {
                            layout.Contents.Add(ReadWindow(window));
                        }
                        layouts.Add(layout);
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces the file with the given layouts; false when it cannot be written.
        /// </summary>
        public bool SaveLayouts(string location, List<LayoutProperties> layouts)
        {
            try
            {
                XElement root = new XElement("layouts");
                foreach (LayoutProperties layout in layouts)
                {
                    XElement element = new XElement("layout",
                        new XAttribute("name", layout.Name ?? string.Empty),
                        new XAttribute("type", layout.Type ?? string.Empty),
                        new XAttribute("isDefault", layout.IsDefault),
                        new XAttribute("isDeletable", layout.IsDeletable),
                        WriteContext(layout.Context));
                    if (layout.ExtendedProperties != null)
                    {
                        element.Add(new XAttribute("extendedProperties", layout.ExtendedProperties));
                    }
                    foreach (IControlProperties window in layout.Contents)
                    {
                        element.Add(WriteWindow(window));
                    }
                    root.Add(element);
                }

                string path = GetPath(location);
                lock (_fileLock)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    new XDocument(root).Save(path);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// A rooted location is used as it is.
        /// </summary>
        private string GetPath(string location)
        {
            string folder = StorageFolder;
            UserInformation user = _sessionService.CurrentUser;
            if (user != null && !string.IsNullOrEmpty(user.DatabaseName))
            {
                folder = Path.Combine(folder, Path.GetFileNameWithoutExtension(user.DatabaseName));
            }
            return Path.Combine(folder, location);
        }

        /// <summary>
        /// The context's serialized form (ContextExtensions) stands inside a "context" element.
        /// </summary>
        private static XElement WriteContext(Context context)
        {
            XElement element = new XElement("context");
            if (context != null)
            {
                string xml;
                context.Serialize(out xml);
                element.Add(XElement.Parse(xml));
            }
            return element;
        }

        private static string ReadContext(XElement parent)
        {
            XElement context = parent.Element("context");
            return (context != null && context.HasElements) ? context.Elements().First().ToString(SaveOptions.DisableFormatting) : null;
        }

        /// <summary>
        /// Every setting of the window that is set is written through its configuration converter
        /// (position "10,20", state "Maximized", ...); the context is written as its own element.
        /// </summary>
        private static XElement WriteWindow(IControlProperties window)
        {
            XElement element = new XElement("window", WriteContext(window.Context));
            WindowPropertyElement settings = window as WindowPropertyElement;
            if (settings != null)
            {
                foreach (PropertyInformation property in settings.ElementInformation.Properties)
                {
                    if (property.Type != typeof(Context) && property.Value != null)
                    {
                        element.Add(new XAttribute(property.Name, property.Converter.ConvertToInvariantString(property.Value)));
                    }
                }
            }
            return element;
        }

        private static IControlProperties ReadWindow(XElement element)
        {
            WindowPropertyElement window = new WindowPropertyElement();
            foreach (XAttribute attribute in element.Attributes())
            {
                PropertyInformation property = window.ElementInformation.Properties[attribute.Name.LocalName];
                if (property != null && property.Type != typeof(Context))
                {
                    property.Value = property.Converter.ConvertFromInvariantString(attribute.Value);
                }
            }
            window.Context.Deserialize(ReadContext(element));
            return window;
        }
    }
}
