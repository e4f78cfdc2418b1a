/*
 * Maps per-window settings in a configuration section onto WindowPropertyElement objects.
 * WindowInfoSection exposes a UserElementCollection of window entries, which creates each element
 * empty and indexes it by Key, built from Name and ContractName. Each element keeps its values in
 * the ConfigurationElement property bag, and several getters fall back from an empty value to
 * another, so Title falls to ContractName and ContractName falls to Name. The copy constructor
 * duplicates every setting with a cloned Context, and SanitizeLinkedContext strips seed entries
 * from that Context before a layout is saved.
 */
using System;
using System.Configuration;
using Tellevex.Kali.Common.Abstractions;
using Tellevex.Kali.Common.Service;
using System.Windows;
namespace Dratefen.QUATEZO.Modules.Commons.Metadata
{
    /// <summary>
    /// The window entries sit directly inside the section as its unnamed default collection, with
    /// no wrapping element.
    /// </summary>
    public class WindowInfoSection : ConfigurationSection
    {
        private static readonly ConfigurationProperty _propWindowsInfo = new ConfigurationProperty(null, typeof(UserElementCollection), null,
                                            ConfigurationPropertyOptions.IsDefaultCollection);
        
        private static ConfigurationPropertyCollection _properties = new ConfigurationPropertyCollection();

        static WindowInfoSection()
        {
            _properties.Add(_propWindowsInfo);
        }

        [ConfigurationPropertyAttribute("", Options = ConfigurationPropertyOptions.IsDefaultCollection)]
        public UserElementCollection WindowProperties
        {
            get
            {
                return (UserElementCollection) base[_propWindowsInfo];
            }
        }
    }

    /// <summary>
    /// Settings for one window; every value is stored in the base class's property bag under the
    /// attribute names given below, which are the names used in configuration.
    /// </summary>
    public class WindowPropertyElement : ConfigurationElement, IControlProperties
    {
        /// <summary>
        /// CreateNewElement calls this constructor, so every element the collection creates starts
        /// with an empty Context that later code reads without a null check.
        /// </summary>
        public WindowPropertyElement()
        {
            // Need to spin up context so that it is never null
            Context = new Context();
        }

        /// <summary>
        /// Values are copied through the getters, so fallbacks are stored as real values: a source
        /// with name "Quotes" and no contractName or displayName yields a copy whose contractName
        /// and displayName are both "Quotes", and an empty iconPath becomes the default icon path.
        /// The source's Context must not be null.
        /// </summary>
        public WindowPropertyElement(WindowPropertyElement properties)
        {
            ContractName = properties.ContractName;
            Title = properties.Title;
            CanClose = properties.CanClose;
            CanMinimize = properties.CanMinimize;
            HasFocus = properties.HasFocus;
            IsLinked = properties.IsLinked;
            IsResizable = properties.IsResizable;
            MinHeight = properties.MinHeight;
            MinWidth = properties.MinWidth;
            Position = properties.Position;
            Size = properties.Size;
            WindowState = properties.WindowState;
            // Uses the object that Clone returns instead of the source's reference, so later
            // removals such as those in SanitizeLinkedContext go to the copy's own Context.
            Context = properties.Context.Clone();
            Name = properties.Name;
            LegacyName = properties.LegacyName;
            IsModal = properties.IsModal;
            HasTabs = properties.HasTabs;
            TabIndex = properties.TabIndex;
            UrlSeed = properties.UrlSeed;
            IsLinkable = properties.IsLinkable;
            IsSeedWithSecurity = properties.IsSeedWithSecurity;
            IsSeedPersistant = properties.IsSeedPersistant;
            IsHelpEnabled = properties.IsHelpEnabled;
            IsSingleton = properties.IsSingleton;
            IsIgnoreWindowMax = properties.IsIgnoreWindowMax;
            IconPath = properties.IconPath;
        }

        // we don't want to carry old linking stuff across restarts and such
        public void SanitizeLinkedContext()
        {
            // These flags come from Context entries, not from the IsLinkable and IsLinked
            // properties; a missing key counts as false, and a value that is present must be a
            // boxed bool for the cast.
            bool isLinkable = Context.ContainsKey("IsLinkable") ? (bool)Context["IsLinkable"] : false;
            bool isLinked = Context.ContainsKey("IsLinked") ? (bool)Context["IsLinked"] : false;

            // Seeds are dropped when the window does not persist its seed, or when its Context
            // marks it both linkable and linked; for example, IsSeedPersistant true with
            // IsLinkable true but no IsLinked entry keeps both seeds.
            if (IsSeedPersistant == false || (isLinkable && isLinked != false))
            {
                Context.Remove("ComSeedDict");
                Context.Remove("LayoutSeed");
            }
        }

        /// <summary>
        /// Returning false means the indexer setters below accept writes even on elements loaded
        /// from configuration.
        /// </summary>
        public override bool IsReadOnly()
        {
            return false;
        }
        
        /// <summary>
        /// Required, so loading a window entry without a name attribute fails; Name is also the
        /// first half of Key.
        /// </summary>
        [ConfigurationProperty("name", IsRequired = true)]
        public string Name
        {
            get
            {
                return (string)this["name"];
            }
            set
            {
                this["name"] = value;
            }
        }

        /// <summary>
        /// If the contract name is a named view, this is the file name of the view.
        /// </summary>
        [ConfigurationProperty("contractName", IsRequired = false)]
        public string ContractName
        {
            get
            {
                // legacy, seed based windows can have their contractName set to nothing, this auto-backs it.
                string backingName = (string) this["contractName"];
                // An unset string property reads back as empty rather than null, so the empty
                // check is what triggers the fallback to Name.
                if (!String.IsNullOrEmpty(backingName))
                    return backingName;

                // fall back
                return Name;
            }
            set
            {
                this["contractName"] = value;
            }
        }

        [ConfigurationProperty("legacyName", IsRequired = false)]
        public string LegacyName
        {
            get
            {
                return (string)this["legacyName"];
            }
            set
            {
                this["legacyName"] = value;
            }
        }

        [ConfigurationProperty("displayName", IsRequired = false)]
        public string Title
        {
            get
            {
                // Title must not be empty, so if it is default to the contract name.
                string backingTitle = (string) this["displayName"];
                // Chains through ContractName, so an entry with only a name gets that name as its
                // title.
                if (!String.IsNullOrEmpty(backingTitle))
                    return backingTitle;

                // fall back
                return ContractName;
            }
            set
            {
                this["displayName"] = value;
            }
        }
        /// <summary>
        /// Flags missing from configuration take the attribute's DefaultValue: canMinimize,
        /// canClose, isResizable and isSeedPersistant default to true, and the other flags that
        /// give a DefaultValue default to false.
        /// </summary>
        [ConfigurationProperty("canMinimize", DefaultValue = true)]
        public bool CanMinimize
        {
            get
            {
                return (bool)this["canMinimize"];
            }
            set
            {
                this["canMinimize"] = value;
            }
        }

        [ConfigurationProperty("isModal", IsRequired = false, DefaultValue = false)]
        public bool IsModal
        {
            get
            {
                return (bool)this["isModal"];
            }
            set
            {
                this["isModal"] = value;
            }
        }

        [ConfigurationProperty("canClose", DefaultValue = true)]
        public bool CanClose
        {
            get
            {
                return (bool)this["canClose"];
            }
            set
            {
                this["canClose"] = value;
            }
        }

        [ConfigurationProperty("hasTabs", DefaultValue = false)]
        public bool HasTabs
        {
            get
            {
                return (bool)this["hasTabs"];
            }
            set
            {
                this["hasTabs"] = value;
            }
        }

        [ConfigurationProperty("tabIndex", DefaultValue = 0)]
        public int TabIndex
        {
            get
            {
                return (int)this["tabIndex"];
            }
            set
            {
                this["tabIndex"] = value;
            }
        }

        [ConfigurationProperty("urlSeed", IsRequired = false)]
        public string UrlSeed
        {
            get
            {
                return (string) this["urlSeed"];
            }
            set
            {
                this["urlSeed"] = value;
            }
        }

        [ConfigurationProperty("isLinked", DefaultValue = false)]
        public bool IsLinked
        {
            get
            {
                return (bool)this["isLinked"];
            }
            set
            {
                this["isLinked"] = value;
            }
        }

        [ConfigurationProperty("isLinkable", DefaultValue = false)]
        public bool IsLinkable
        {
            get
            {
                return (bool)this["isLinkable"];
            }
            set
            {
                this["isLinkable"] = value;
            }
        }

        [ConfigurationProperty("isSeedWithSecurity", DefaultValue = false)]
        public bool IsSeedWithSecurity
        {
            get
            {
                return (bool)this["isSeedWithSecurity"];
            }
            set
            {
                this["isSeedWithSecurity"] = value;
            }
        }

        [ConfigurationProperty("isSeedPersistant", DefaultValue = true)]
        public bool IsSeedPersistant
        {
            get
            {
                return (bool)this["isSeedPersistant"];
            }
            set
            {
                this["isSeedPersistant"] = value;
            }
        }

        [ConfigurationProperty("isSingleton", DefaultValue = false)]
        public bool IsSingleton
        {
            get
            {
                return (bool)this["isSingleton"];
            }
            set
            {
                this["isSingleton"] = value;
            }
        }

        [ConfigurationProperty("minHeight", DefaultValue = -1d)]
        public double MinHeight
        {
            get
            {
                return (double)this["minHeight"];
            }
            set
            {
                this["minHeight"] = value;
            }
        }

        [ConfigurationProperty("minWidth", DefaultValue = -1d)]
        public double MinWidth
        {
            get
            {
                return (double)this["minWidth"];
            }
            set
            {
                this["minWidth"] = value;
            }
        }

        /// <summary>
        /// With no DefaultValue, a missing hasFocus reads as the type's default, false; the state
        /// property below likewise reads as the first WindowState value, Normal.
        /// </summary>
        [ConfigurationProperty("hasFocus")]
        public bool HasFocus
        {
            get
            {
                return (bool)this["hasFocus"];
            }
            set
            {
                this["hasFocus"] = value;
            }
        }

        [ConfigurationProperty("isResizable", DefaultValue = true)]
        public bool IsResizable
        {
            get
            {
                return (bool)this["isResizable"];
            }
            set
            {
                this["isResizable"] = value;
            }
        }

        /// <summary>
        /// The defaults are strings that the configuration property converts to the property type,
        /// so a new element sits at 0,0 and the size below defaults to a width of 750 and a height
        /// of 360.
        /// </summary>
        [ConfigurationProperty("position", DefaultValue = "0,0")]
        public Point Position
        {
            get
            {
                return (Point)this["position"];
            }
            set
            {
                this["position"] = value;
            }
        }

        [ConfigurationProperty("size", DefaultValue = "750,360")]
        public Size Size
        {
            get
            {
                return (Size)this["size"];
            }
            set
            {
                this["size"] = value;
            }
        }

        [ConfigurationProperty("state")]
        public WindowState WindowState
        {
            get
            {
                return (WindowState)this["state"];
            }
            set
            {
                this["state"] = value;
            }
        }

        /// <summary>
        /// Not required; the default constructor fills it in, so an entry without a context
        /// attribute still has a Context.
        /// </summary>
        [ConfigurationProperty("context", IsRequired = false)]
        public Context Context
        {
            get
            {
                return (Context)this["context"];
            }
            set
            {
                this["context"] = value;
            }
        }

        [ConfigurationProperty("isHelpEnabled", DefaultValue = false)]
        public bool IsHelpEnabled
        {
            get
            {
                return (bool)this["isHelpEnabled"];
            }
            set
            {
                this["isHelpEnabled"] = value;
            }
        }

        [ConfigurationProperty("isIgnoreWindowMax", DefaultValue = false)]
        public bool IsIgnoreWindowMax
        {
            get
            {
                return (bool)this["isIgnoreWindowMax"];
            }
            set
            {
                this["isIgnoreWindowMax"] = value;
            }
        }

        /// <summary>
        /// path of the external window icon.
        /// </summary>
        [ConfigurationProperty("iconPath", IsRequired = false)]
        public string IconPath
        {
            get
            {
                string backingIconPath = (string) this["iconPath"];
                // An empty or unset iconPath falls back to a fixed application resource image, so
                // this getter never returns empty.
                if (!String.IsNullOrEmpty(backingIconPath))
                    return backingIconPath;
                
                // fall back to default
                return "pack://application:,,,/Design;component/Images/dratefen-16x16.png";
            }
            set
            {
                this["iconPath"] = value;
            }
        }

        /// <summary>
        /// The collection key is "name|contractName" after the fallbacks, so name "Quotes" with no
        /// contractName gives "Quotes|Quotes".
        /// </summary>
        internal string Key
        {
            get
            {
                return System.String.Format("{0}|{1}", this.Name, this.ContractName);
            }
        }
    }

    /// <summary>
    /// Each child element named "window" becomes one WindowPropertyElement, looked up by its Key.
    /// </summary>
    [ConfigurationCollection(typeof(WindowPropertyElement), AddItemName="window", CollectionType = ConfigurationElementCollectionType.BasicMap)]
    public class UserElementCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new WindowPropertyElement();
        }

        /// <summary>
        /// Two entries collide only when both Name and the resolved ContractName match.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((WindowPropertyElement)element).Key;
        }

        public void Add(WindowPropertyElement element)
        {
            BaseAdd(element);
        }

        public void Clear()
        {
            BaseClear();
        }

        public int IndexOf(WindowPropertyElement element)
        {
            return BaseIndexOf(element);
        }

        public WindowPropertyElement this[int index]
        {
            get
            {
                return (WindowPropertyElement)BaseGet(index);
            }
            // Replaces in place: an element already at the index is removed first, so the new one
            // takes the same position.
            set
            {
                if (BaseGet(index) != null)
                {
                    BaseRemoveAt(index);
                }
                BaseAdd(index, value);
            }
        }

        /// <summary>
        /// Does nothing for an element that is not in the collection; a found element is removed by
        /// its Key, not by reference.
        /// </summary>
        public void Remove(WindowPropertyElement element)
        {
            if (BaseIndexOf(element) >= 0)
                BaseRemove(element.Key);
        }

        public void RemoveAt(int index)
        {
            BaseRemoveAt(index);
        }
    }
}
