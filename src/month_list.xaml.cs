/*
 * Lists all months from Vars.month_list as cards or as rows, chosen by Vars.isGridView, and opens
 * the add/edit month dialog, the export window or a month's entry page. Every refresh through
 * Source_Update rebinds the list and calls DataHandler.save, so each add, edit and delete is
 * persisted right after it. Double-clicking hands the chosen month to month_edit_list through
 * Vars.getMonth and Vars.currentindex.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;

namespace FinanzApp
{
    public partial class Month_List : Page
    {
        public Month_List() // constructor method
        {
            InitializeComponent();
            Check_Elements();
            if (Vars.isGridView == true)
            {
                LB_month.ItemTemplate = (DataTemplate)this.Resources["card_view"];
                LB_month.Style = (Style)FindResource("LB_horizontal");
            }
            else
            {
                LB_month.ItemTemplate = (DataTemplate)this.Resources["list_view"];
                LB_month.Style = (Style)FindResource("LB_vertical");
            }
            Source_Update();
        }
        private void add_btn_Click(object sender, RoutedEventArgs e) // button that opens window for add a month to list
        {
            month_add_win mw1 = new month_add_win("Monat hinzufügen");
            mw1.Closed += maw_close;
            mw1.ShowDialog();
        }
        /// <summary>
        /// Null first forces the ListBox to rebuild from the same list instance, and the month list
        /// is saved on each refresh.
        /// </summary>
        private void Source_Update() // method for refreshing the list
        {
            this.LB_month.ItemsSource = null;
            this.LB_month.ItemsSource = Vars.month_list;
            DataHandler.save();
        }
        /// <summary>
        /// Shows the "no entries" text only when the list is empty.
        /// </summary>
        private void Check_Elements() // method to check if elements exists on list
        {
            if (Vars.month_list.Count >= 1)
                this.TBK_no.Visibility = Visibility.Collapsed;
            else
                this.TBK_no.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Deletes the month's entry file before removing the list item, because the file name
        /// comes from the item's month text. An item must be selected.
        /// </summary>
        private void delete_mi_Click(object sender, RoutedEventArgs e) // button that deletes selected entry from the list
        {
            DataHandler.delete_month(Vars.month_list[LB_month.SelectedIndex].month + ".entry");
            Vars.month_list.Remove(Vars.month_list[LB_month.SelectedIndex]);
            Source_Update();
            Check_Elements();
        }
        /// <summary>
        /// Runs on every dialog close, whether or not anything changed.
        /// </summary>
        private void maw_close(object sender, EventArgs e) // method for refreshing list if child window closes
        {
            Check_Elements();
            Source_Update();
        }
        private void LB_month_MouseDoubleClick(object sender, MouseButtonEventArgs e) // method that opens edit window from selected entry
        {
            if (this.LB_month.SelectedIndex >= 0)
            {
                // Sets the shared state that month_edit_list's constructor reads: the month name,
                // an emptied entry list to load into, and the index used for result updates.
                Vars.getMonth = Vars.month_list[LB_month.SelectedIndex].month;
                Vars.month_edit_list.Clear();
                Vars.currentindex = this.LB_month.SelectedIndex;
                NavigationService s1 = NavigationService.GetNavigationService(this);
                s1.Navigate(new Uri("month_edit_list.xaml", UriKind.RelativeOrAbsolute));
            }
        }
        /// <summary>
        /// Opens the dialog in edit mode for the selected position, so a selection is expected.
        /// </summary>
        private void edit_mi_Click(object sender, RoutedEventArgs e) // method that opens edit window from selected entry
        {
            month_add_win mw1 = new month_add_win("Monat bearbeiten", this.LB_month.SelectedIndex, true);
            mw1.Closed += maw_close;
            mw1.ShowDialog();
        }
        private void export_btn_Click(object sender, RoutedEventArgs e)
        {
            export_win el1 = new export_win();
            el1.ShowDialog();
        }
        /// <summary>
        /// Exports only the selected month, while the button variant passes no month.
        /// </summary>
        private void export_mi_Click(object sender, RoutedEventArgs e)
        {
            export_win el1 = new export_win(Vars.month_list[this.LB_month.SelectedIndex].month);
            el1.ShowDialog();
        }
    }
}
