using System.Windows;
using MvvmFoundation.Wpf;

namespace Dratefen.QUATEZO.Modules.Commons.Abstractions
{
    /// <summary>
    /// The main window's placement kept between sessions: its size, place and state, whether it had
    /// the focus, and the quick access toolbar's tools ("Quotes,StocksOptions[,ISBELOWRIBBON]").
    /// Each change is raised, so the window bound to it follows.
    /// </summary>
    public class ApplicationProperties : ObservableObject
    {
        private string _name;
        private double _width;
        private double _height;
        private double _left;
        private double _top;
        private WindowState _windowState;
        private bool _hasFocus;
        private string _qat;

        /// <summary>
        /// The name the properties are stored under.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        public double Width
        {
            get { return _width; }
            set
            {
                _width = value;
                RaisePropertyChanged("Width");
            }
        }

        public double Height
        {
            get { return _height; }
            set
            {
                _height = value;
                RaisePropertyChanged("Height");
            }
        }

        public double Left
        {
            get { return _left; }
            set
            {
                _left = value;
                RaisePropertyChanged("Left");
            }
        }

        public double Top
        {
            get { return _top; }
            set
            {
                _top = value;
                RaisePropertyChanged("Top");
            }
        }

        public WindowState WindowState
        {
            get { return _windowState; }
            set
            {
                _windowState = value;
                RaisePropertyChanged("WindowState");
            }
        }

        public bool HasFocus
        {
            get { return _hasFocus; }
            set
            {
                _hasFocus = value;
                RaisePropertyChanged("HasFocus");
            }
        }

        public string QAT
        {
            get { return _qat; }
            set
            {
                _qat = value;
                RaisePropertyChanged("QAT");
            }
        }
    }
}
