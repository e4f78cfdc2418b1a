using System.Windows.Controls;

namespace Dratefen.QUATEZO.Modules.Commons.Abstractions
{
    /// <summary>
    /// The main window: its header, footer and the panel the layouts are placed in.
    /// </summary>
    public interface IShell
    {
        Panel Footer { get; }
        Panel Header { get; }
        Panel LayoutPanel { get; }
        void DisplayShell();
    }
}
