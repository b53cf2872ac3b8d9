/*
 * Confirmation window whose apply button empties both month lists, zeroes the start balance,
 * resets the setup date, flags the setup window to open, and then deletes and saves the stored
 * data through DataHandler; cancel only closes it.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace FinanzApp
{
    /// <summary>
    /// Interaktionslogik für applydelete.xaml
    /// </summary>
    public partial class applydelete : Window
    {
        public applydelete()
        {
            InitializeComponent();
        }

        private void apply_Click(object sender, RoutedEventArgs e)
        {
            Vars.month_list.Clear();
            Vars.month_edit_list.Clear();
            Vars.acc_balance_start = 0;
            Vars.setup_date = new DateTime(2022, 1, 1);
            Vars.setup_win_open = true;
            DataHandler.delete_all();
            DataHandler.save();
            Close();
        }

        private void cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
