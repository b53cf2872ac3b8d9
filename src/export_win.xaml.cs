/*
 * Offers a PDF export of one month or of a whole year. The constructor fills the month box from
 * Vars.month_list and the year box with each distinct year, and the buttons pass the choice to
 * DataHandler.GeneratePDF with true for a year and false for a month.
 */
using System.Windows;

namespace FinanzApp
{
    /// <summary>
    /// Interaktionslogik für export_win.xaml
    /// </summary>
    public partial class export_win : Window
    {
        public export_win() // constructor for export without preselection
        {
            InitializeComponent();
            for (int i = 0; i < Vars.month_list.Count; i++)
            {
                string month = Vars.month_list[i].month;
                CB_month.Items.Add(month);
                // the year is the last four characters of "Januar 2023"
                string year = month.Substring(month.Length - 4, 4);
                if (!CB_year.Items.Contains(year))
                {
                    CB_year.Items.Add(year);
                }
            }
        }
        /// <summary>
        /// The parameterless constructor runs first, so the month box is already filled when the
        /// given month is selected.
        /// </summary>
        public export_win(string month) : this() // constructor for export of the selected month
        {
            CB_month.SelectedItem = month;
        }
        private void month_btn_Click(object sender, RoutedEventArgs e)
        {
            if (CB_month.SelectedIndex >= 0)
            {
                DataHandler.GeneratePDF(false, CB_month.SelectedItem.ToString());
                Close();
            }
            else
            {
                MessageBox_Win m = new MessageBox_Win("Bitte einen Monat auswählen!", "Aktion konnte nicht ausgeführt werden");
                m.ShowDialog();
            }
        }
        private void year_btn_Click(object sender, RoutedEventArgs e)
        {
            if (CB_year.SelectedIndex >= 0)
            {
                DataHandler.GeneratePDF(true, CB_year.SelectedItem.ToString());
                Close();
            }
            else
            {
                MessageBox_Win m = new MessageBox_Win("Bitte ein Jahr auswählen!", "Aktion konnte nicht ausgeführt werden");
                m.ShowDialog();
            }
        }
    }
}
