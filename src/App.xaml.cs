using System.Windows;

namespace FinanzApp
{
    /// <summary>
    /// Interaktionslogik für App.xaml
    /// </summary>
    public partial class App : Application
    {
    }
}
