/*
 * Lets the user either create a credit from a description and an end date, or pick one of the open
 * credits, and passes the choice to static methods of add_edit_list_win before closing. The flag
 * given to the constructor decides which panel is shown and which branch of apply_btn_Click runs.
 * Missing input keeps the window open and shows a message instead.
 */
using System.Windows;

namespace FinanzApp
{
    /// <summary>
    /// Interaktionslogik für debts_entry_config_win.xaml
    /// </summary>
    public partial class debts_entry_config_win : Window
    {
        bool isnewdebt;

        public debts_entry_config_win(bool newdebt) // true: create credit, false: link with credit
        {
            InitializeComponent();
            isnewdebt = newdebt;
            if (isnewdebt == true)
            {
                this.Title = "Kredit anlegen";
                SP_link.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.Title = "Mit Kredit verknüpfen";
                SP_new.Visibility = Visibility.Collapsed;
                LV_debts.ItemsSource = Vars.current_debts_list;
            }
        }

        private void apply_btn_Click(object sender, RoutedEventArgs e)
        {
            if (isnewdebt == true && TB_description.Text != "" && DP_to_date.SelectedDate != null)
            {
                add_edit_list_win.new_debts(DP_to_date.SelectedDate.Value, TB_description.Text);
                Close();
            }
            else if (isnewdebt == false && LV_debts.SelectedIndex >= 0)
            {
                // The selected row index also indexes Vars.current_debts_list, because that list
                // is the ListView's ItemsSource.
                add_edit_list_win.debts(Vars.current_debts_list[LV_debts.SelectedIndex].description, LV_debts.SelectedIndex);
                Close();
            }
            else
            {
                MessageBox_Win m = new MessageBox_Win("Bitte alle Pflichtfelder ausfüllen!", "Aktion konnte nicht ausgeführt werden");
                m.ShowDialog();
            }
        }
    }
}
