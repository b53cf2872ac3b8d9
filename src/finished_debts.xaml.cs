/*
 * Shows the paid-off credits by binding the list view directly to the shared Vars.finished_debts
 * list.
 */
using System.Windows.Controls;

namespace FinanzApp
{
    /// <summary>
    /// Interaktionslogik für finished_debts.xaml
    /// </summary>
    public partial class finished_debts : Page
    {
        public finished_debts()
        {
            InitializeComponent();
            LV_Debts.ItemsSource = Vars.finished_debts;
        }
    }
}
