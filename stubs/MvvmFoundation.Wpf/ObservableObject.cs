// Stand-in for MvvmFoundation.Wpf's ObservableObject (the package is not served here):
// the base of the view models, raising PropertyChanged by property name.
using System.ComponentModel;

namespace MvvmFoundation.Wpf
{
    public abstract class ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
