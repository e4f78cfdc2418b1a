using System.ComponentModel;
using System.Windows.Media;
using Tellevex.Kali.Common.Abstractions;

namespace Dratefen.QUATEZO.Modules.Commons.Abstractions
{
    /// <summary>
    /// A view model of a tool the shell hosts: its titles, icon, and whether it may close.
    /// </summary>
    public interface IToolWindow : IActivate, INotifyPropertyChanged
    {
        string FullTitle { get; set; }
        string ShortTitle { get; set; }
        ImageSource Icon { get; }
        bool CanCloseTool();
    }
}
