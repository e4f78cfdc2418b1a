// Stand-in for the Infragistics WPF ribbon (not served here): maps the ribbon's XAML namespace onto
// the stand-in's types.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://infragistics.com/Ribbon", "Infragistics.Windows.Ribbon")]
