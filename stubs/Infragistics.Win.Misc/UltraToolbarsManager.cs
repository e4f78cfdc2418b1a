// Stand-in for the Infragistics WinForms toolbars manager (not served here): it holds tools by key
// and raises ToolClick; a PopupMenuTool shows its tools as a ContextMenuStrip.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

    public class UltraToolbarsManager
    {
        public UltraToolbarsManager()
        {
            Tools = new RootToolsCollection(this);
        }

        /// <summary>A free key naming this manager's settings.</summary>
        public string SettingsKey { get; set; }

        /// <summary>Every tool of this manager, by key; menus list tools from here.</summary>
        public RootToolsCollection Tools { get; private set; }

        /// <summary>Raised when an enabled tool is clicked in one of this manager's menus.</summary>
        public event ToolClickEventHandler ToolClick;

        internal void OnToolClick(ToolBase tool)
        {
            ToolClickEventHandler handler = ToolClick;
            if (handler != null)
                handler(this, new ToolClickEventArgs(tool));
        }
    }

    public class ToolClickEventArgs : EventArgs
    {
        internal ToolClickEventArgs(ToolBase tool)
        {
            Tool = tool;
        }

        public ToolBase Tool { get; private set; }
    }

    /// <summary>The tools of a manager, each key once.</summary>
    public class RootToolsCollection
    {
        private readonly UltraToolbarsManager manager;
        private readonly Dictionary<string, ToolBase> tools = new Dictionary<string, ToolBase>();

        internal RootToolsCollection(UltraToolbarsManager manager)
        {
            this.manager = manager;
        }

        /// <summary>Throws ArgumentException when the key is already held.</summary>
        public void Add(ToolBase tool)
        {
            tools.Add(tool.Key, tool);
            tool.Manager = manager;
        }

        public void AddRange(ToolBase[] tools)
        {
            foreach (ToolBase tool in tools)
            {
                Add(tool);
            }
        }

        internal ToolBase Find(string key)
        {
            ToolBase tool;
            tools.TryGetValue(key, out tool);
            return tool;
        }
    }

    /// <summary>The tools a menu lists, in order: references to tools of the menu's manager.</summary>
    public class ToolsCollection
    {
        private readonly PopupMenuTool menu;
        private readonly List<ToolBase> tools = new List<ToolBase>();

        internal ToolsCollection(PopupMenuTool menu)
        {
            this.menu = menu;
        }

        /// <summary>
        /// Lists the manager's tools of these keys. The menu must already be in a manager that holds
        /// every key.
        /// </summary>
        public void AddToolRange(string[] keys)
        {
            if (menu.Manager == null)
                throw new InvalidOperationException("The menu '" + menu.Key + "' belongs to no UltraToolbarsManager.");
            foreach (string key in keys)
            {
                ToolBase tool = menu.Manager.Tools.Find(key);
                if (tool == null)
                    throw new ArgumentException("The UltraToolbarsManager holds no tool '" + key + "'.", "keys");
                tools.Add(tool);
            }
        }

        internal IEnumerable<ToolBase> Items
        {
            get { return tools; }
        }
    }

    public abstract class ToolBase
    {
        protected ToolBase(string key)
        {
            Key = key;
            SharedProps = new SharedProps();
        }

        public string Key { get; private set; }

        /// <summary>The caption and enabled state the tool shows wherever it is listed.</summary>
        public SharedProps SharedProps { get; private set; }

        internal UltraToolbarsManager Manager { get; set; }
    }

    public class SharedProps
    {
        public SharedProps()
        {
            Enabled = true;
        }

        /// <summary>The text shown; an ampersand marks the access key.</summary>
        public string Caption { get; set; }

        public bool Enabled { get; set; }
    }

    public class ButtonTool : ToolBase
    {
        public ButtonTool(string key)
            : base(key)
        {
        }
    }

    public class PopupMenuTool : ToolBase
    {
        public PopupMenuTool(string key)
            : base(key)
        {
            Tools = new ToolsCollection(this);
        }

        public ToolsCollection Tools { get; private set; }

        /// <summary>
        /// Shows the listed tools as a context menu at location (screen coordinates), over owner when
        /// given. It opens below and to the right (dropDownPosition's one value), which keeps it off
        /// exclusionRect when location is that rectangle's bottom-right corner. Clicking an enabled
        /// tool raises the manager's ToolClick.
        /// </summary>
        public void ShowPopup(Point location, Rectangle exclusionRect, DropDownPosition dropDownPosition, Control owner)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (ToolBase tool in Tools.Items)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(tool.SharedProps.Caption ?? tool.Key);
                item.Enabled = tool.SharedProps.Enabled;
                item.Tag = tool;
                menu.Items.Add(item);
            }
            menu.ItemClicked += (sender, e) =>
            {
                if (Manager != null)
                    Manager.OnToolClick((ToolBase)e.ClickedItem.Tag);
            };
            menu.Closed += (sender, e) => menu.BeginInvoke(new MethodInvoker(menu.Dispose));

            if (owner != null && !owner.IsDisposed)
                menu.Show(owner, owner.PointToClient(location), ToolStripDropDownDirection.BelowRight);
            else
                menu.Show(location, ToolStripDropDownDirection.BelowRight);
        }
    }
}
