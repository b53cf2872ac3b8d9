/*
 * Page listing open debts from Vars.current_debts_list. Each time the page is constructed, debts
 * with nothing left to pay are copied into Vars.finished_debts and removed from the open list
 * before it is bound to LV_Debts. The list view's four columns are resized to fixed shares of its
 * width, a button navigates to finished_debts.xaml, and a menu item removes the selected debt.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Navigation;

namespace FinanzApp
{
    /// <summary>
    /// Interaktionslogik für credits.xaml
    /// </summary>
    public partial class credits : Page
    {
        public credits()
        {
            InitializeComponent();
            // A debt counts as finished when to_pay is zero or below, so overpaid debts move too.
            for(int i = 0; i< Vars.current_debts_list.Count; i++)
            {
                if(Vars.current_debts_list[i].to_pay <= 0)
                {
                    Vars.finished_debts.Add(
                        new debts_list_content() {
                            date =      Vars.current_debts_list[i].date,
                            to_date =   Vars.current_debts_list[i].to_date,
                            free_days = Vars.current_debts_list[i].free_days,
                            description =   Vars.current_debts_list[i].description,
                            to_pay =    Vars.current_debts_list[i].to_pay,
                            payed =     Vars.current_debts_list[i].payed,
                            total =     Vars.current_debts_list[i].total
                        });
                    Vars.current_debts_list.RemoveAt(i);
                    // Stepping i back keeps the item that shifted into slot i from being skipped:
                    // with finished debts at 0 and 1, removing 0 moves the other one to 0, which
                    // is checked next.
                    i--;
                }
            }
            for (int i = 0; i < Vars.finished_debts.Count; i++)
            {
                // Writes each finished debt's to_pay to the console; the page does not use the
                // output.
                Console.WriteLine(Vars.finished_debts[i].to_pay);
            }
            LV_Debts.ItemsSource = Vars.current_debts_list;
        }

        private void LV_Debts_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ListView listView = sender as ListView;
            GridView gridView = listView.View as GridView;

            // The vertical scroll bar width is subtracted so the columns fit beside it.
            var workingWidth = listView.ActualWidth - SystemParameters.VerticalScrollBarWidth;

            // The shares add up to 1.0: a 620-wide view with a 17-wide scroll bar leaves 603,
            // split into about 115, 235, 127 and 127.
            var col1 = 0.19;
            var col2 = 0.39;
            var col3 = 0.21;
            var col4 = 0.21;

            gridView.Columns[0].Width = workingWidth * col1;
            gridView.Columns[1].Width = workingWidth * col2;
            gridView.Columns[2].Width = workingWidth * col3;
            gridView.Columns[3].Width = workingWidth * col4;
        }

        private void to_older_btn_Click(object sender, RoutedEventArgs e)
        {
            this.NavigationService.Navigate(new Uri("finished_debts.xaml", UriKind.RelativeOrAbsolute));
        }

        private void delete_mi_Click(object sender, RoutedEventArgs e)
        {
            // With no selection the index is -1, so nothing is removed.
            if (LV_Debts.SelectedIndex < 0)
            {
                return;
            }
            Vars.current_debts_list.RemoveAt(LV_Debts.SelectedIndex);
            // Clearing ItemsSource before reassigning it makes the view rebuild its rows from the
            // changed list.
            LV_Debts.ItemsSource = null;
            LV_Debts.ItemsSource = Vars.current_debts_list;
        }
    }
}
