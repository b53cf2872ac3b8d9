/*
 * Shows and edits the entries of one month, held in the shared Vars.month_edit_list and stored
 * under the month text plus ".entry". The title text TBl_T carries that month name and is the key
 * for every load and save, so each navigation saves under the old name before changing it. After
 * entries change, CalcWin writes the net result into Vars.month_list[Vars.currentindex] and
 * CalcGes fills the income and expense labels. The left and right buttons step through
 * Vars.month_list with wrap-around, and the combo box filters the view by category.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Navigation;

namespace FinanzApp
{
    public partial class month_edit_list : Page
    {
        /// <summary>
        /// Expects Vars.getMonth and Vars.currentindex to have been set by the month list before
        /// navigating here.
        /// </summary>
        public month_edit_list() // constructor method for edit window
        {
            InitializeComponent();
            this.TBl_T.Text = Vars.getMonth; // month chosen on Month_List
            if (Vars.darkmode == true)
            {
                this.sort_cb.Background = new SolidColorBrush(Color.FromRgb(49, 49, 49));
            }
            else
            {
                this.sort_cb.Background = new SolidColorBrush(Color.FromRgb(246, 246, 246));
            }
            // Loaded before the totals and the binding so both see this month's entries.
            DataHandler.load_create_edit_list(this.TBl_T.Text + ".entry");
            CalcGes();
            ListSource_Update();
        }
        /// <summary>
        /// Net result is the sum of MoneyIn minus MoneyOut: entries with 100 in and 30 out give
        /// "70€", and an empty list gives "0€". It writes to Vars.currentindex, so that index must
        /// match the month in TBl_T.
        /// </summary>
        private void CalcWin() // calculator for the result of month wich is drawn on month list
        {
            float result = 0;
            for (int i = 0; i < Vars.month_edit_list.Count; i++)
            {
                result = result + Vars.month_edit_list[i].MoneyIn;
                result = result - Vars.month_edit_list[i].MoneyOut;
            }
            Vars.month_list[Vars.currentindex].result = result.ToString() + "€";
        }
        /// <summary>
        /// Sums income and expense separately: 100 in and 30 out show "100€" and "30€".
        /// </summary>
        private void CalcGes() // calculator for overall results
        {
            float sum_in = 0;
            float sum_out = 0;
            for (int i = 0; i < Vars.month_edit_list.Count; i++)
            {
                sum_in = sum_in + Vars.month_edit_list[i].MoneyIn;
                sum_out = sum_out + Vars.month_edit_list[i].MoneyOut;
            }
            this.LBL_ges_in.Content = sum_in.ToString() + "€";
            this.LBL_ges_out.Content = sum_out.ToString() + "€";
        }
        /// <summary>
        /// Saves and books the result before leaving, since Month_List builds its view from
        /// Vars.month_list.
        /// </summary>
        private void back_btn_Click(object sender, RoutedEventArgs e)
        {
            DataHandler.save_edit_list(this.TBl_T.Text + ".entry");
            CalcWin();
            NavigationService s1 = NavigationService.GetNavigationService(this);
            s1.Navigate(new Uri("Month_List.xaml", System.UriKind.RelativeOrAbsolute));
        }
        private void add_btn_Click(object sender, RoutedEventArgs e)
        {
            add_edit_list_win al1 = new add_edit_list_win("Zur Liste hinzufügen");
            al1.Closed += ael_win_close;
            al1.ShowDialog();
        }
        /// <summary>
        /// Clearing first matters, because assigning the same list instance again is no property
        /// change and the ListView would keep its old items.
        /// </summary>
        private void ListSource_Update()
        {
            LV_edit.ItemsSource = null;
            LV_edit.ItemsSource = Vars.month_edit_list;
        }
        /// <summary>
        /// Runs on every close of the add/edit dialog, saved or not, then persists the list and
        /// refreshes result, totals and view in that order.
        /// </summary>
        private void ael_win_close(object sender, EventArgs e)
        {
            DataHandler.save_edit_list(this.TBl_T.Text + ".entry");
            CalcWin();
            CalcGes();
            ListSource_Update();
        }
        private void delete_mi_Click(object sender, RoutedEventArgs e)
        {
            // IndexOf also finds the item in the filtered view because the sort list holds the
            // same object references. An item must be selected.
            int index = Vars.month_edit_list.IndexOf((month_edit_list_content)this.LV_edit.SelectedItem); // the entry, also when a category is chosen
            if (Vars.month_edit_list[index].Category == "Förderungen" || Vars.month_edit_list[index].Category == "weitere Einnahmen")
            {
                Console.WriteLine("trifft zu!");
            }
            else if (Vars.month_edit_list[index].Category == "Finanzierungen")
            {
                // Takes back a financing payment: every debt whose description equals linkedwith
                // gets MoneyOut subtracted from payed and added to to_pay, e.g. 50 out turns payed
                // 200 / to_pay 300 into 150 / 350.
                for (int j = 0; j < Vars.current_debts_list.Count; j++)
                {
                    if (Vars.month_edit_list[index].linkedwith == Vars.current_debts_list[j].description)
                    {
                        Vars.current_debts_list[j].payed -= Vars.month_edit_list[index].MoneyOut;
                        Vars.current_debts_list[j].to_pay += Vars.month_edit_list[index].MoneyOut;
                    }
                }
            }
            Vars.month_edit_list.Remove(Vars.month_edit_list[index]);
            CalcWin();
            CalcGes();
            // Renumbers in descending order, so the first item gets the count and the last gets 1:
            // three remaining entries become 3, 2, 1.
            int number = Vars.month_edit_list.Count;
            for (int i = 0; i < Vars.month_edit_list.Count; i++)
            {
                Vars.month_edit_list[i].Number = number;
                number--;
            }
            // Binds the full list, not the filtered one.
            ListSource_Update();
        }
        private void edit_mi_Click(object sender, RoutedEventArgs e)
        {
            // Passes the entry's fields plus its index so the dialog can write back to the same
            // position.
            int index = Vars.month_edit_list.IndexOf((month_edit_list_content)this.LV_edit.SelectedItem); // the entry, also when a category is chosen
            add_edit_list_win al1 = new add_edit_list_win(true, index, "Element bearbeiten", Vars.month_edit_list[index].Date,
                Vars.month_edit_list[index].Number, Vars.month_edit_list[index].Text, Vars.month_edit_list[index].Category,
                Vars.month_edit_list[index].MoneyIn, Vars.month_edit_list[index].MoneyOut, Vars.month_edit_list[index].linkedwith);
            al1.Closed += ael_win_close;
            al1.ShowDialog();
        }
        /// <summary>
        /// Saves and books the result of the current month first, while TBl_T and currentindex
        /// still name it.
        /// </summary>
        private void navleft_btn_Click(object sender, RoutedEventArgs e)
        {
            DataHandler.save_edit_list(this.TBl_T.Text + ".entry");
            CalcWin();
            // Resetting the filter brings back the full view; the shared list is emptied so only
            // the next month's entries are loaded into it.
            this.sort_cb.SelectedIndex = 0;
            Vars.month_edit_list.Clear();
            // Wraps from the first entry to the last: with 5 months, index 0 goes to 4.
            if (Vars.currentindex == 0)
            {
                Vars.currentindex = Vars.month_list.Count - 1;
            }
            else
            {
                Vars.currentindex--;
            }
            this.TBl_T.Text = Vars.month_list[Vars.currentindex].month;
            DataHandler.load_create_edit_list(this.TBl_T.Text + ".entry");
            CalcGes();
            ListSource_Update();
        }
        private void navright_btn_Click(object sender, RoutedEventArgs e)
        {
            DataHandler.save_edit_list(this.TBl_T.Text + ".entry");
            CalcWin();
            this.sort_cb.SelectedIndex = 0;
            Vars.month_edit_list.Clear();
            // Wraps from the last entry back to index 0.
            if (Vars.currentindex == Vars.month_list.Count - 1)
            {
                Vars.currentindex = 0;
            }
            else
            {
                Vars.currentindex++;
            }
            this.TBl_T.Text = Vars.month_list[Vars.currentindex].month;
            DataHandler.load_create_edit_list(this.TBl_T.Text + ".entry");
            CalcGes();
            ListSource_Update();
        }

        /// <summary>
        /// Combo index 1 to 10 picks a category, and matching entries are copied by reference into
        /// Vars.month_edit_sort_list and bound. Index 0 binds the full list instead.
        /// </summary>
        private void sort_cb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Vars.month_edit_sort_list.Clear();
            string category = "";
            switch (this.sort_cb.SelectedIndex)
            {
                case 1:
                    category = "Hobby & Freizeit";
                    break;
                case 2:
                    category = "Haushalt";
                    break;
                case 3:
                    category = "Versicherungen";
                    break;
                case 4:
                    category = "Verkehrsmittel";
                    break;
                case 5:
                    category = "Arbeit & Büro";
                    break;
                case 6:
                    category = "Finanzierungen";
                    break;
                case 7:
                    category = "Sonstiges";
                    break;
                case 8:
                    category = "Lohn & Gehalt";
                    break;
                case 9:
                    category = "Förderungen";
                    break;
                case 10:
                    category = "weitere Einnahmen";
                    break;
                default:
                    break;
            }
            for (int i = 0; i < Vars.month_edit_list.Count; i++)
            {
                if (Vars.month_edit_list[i].Category == category)
                {
                    Vars.month_edit_sort_list.Add(Vars.month_edit_list[i]);
                }
            }
            if (this.sort_cb.SelectedIndex == 0)
            {
                ListSource_Update();
            }
            else if (this.sort_cb.SelectedIndex != 0)
            {
                LV_edit.ItemsSource = null;
                LV_edit.ItemsSource = Vars.month_edit_sort_list;
            }
        }
        /// <summary>
        /// Splits the ListView width among seven columns by fixed fractions that add up to 0.991,
        /// so a small margin stays free.
        /// </summary>
        private void LV_edit_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // implementierung für GridView Spalten, diese teilen sich anteilig die fenster breite

            // Get the ListView and the GridView
            var listView = sender as ListView;
            var gView = listView.View as GridView;

            // Subtract the scrollbar width, so no horizontal scrollbar appears
            var workingWidth = listView.ActualWidth - System.Windows.SystemParameters.VerticalScrollBarWidth;
            Console.WriteLine(listView.ActualWidth);
            Console.WriteLine(System.Windows.SystemParameters.VerticalScrollBarWidth);
            Console.WriteLine(workingWidth);
            // Set all of the columns' width to fit on the page
            // This is done in pixels
            double col1 = 0.131;
            double col2 = 0.060;
            double col3 = 0.24;
            double col4 = 0.18;
            double col5 = 0.13;
            double col6 = 0.13;
            double col7 = 0.12;

            // If the view has fewer than seven columns or is no GridView, the exception is logged,
            // and columns set before the failure keep their new widths.
            try
            {
                gView.Columns[0].Width = workingWidth * col1;
                gView.Columns[1].Width = workingWidth * col2;
                gView.Columns[2].Width = workingWidth * col3;
                gView.Columns[3].Width = workingWidth * col4;
                gView.Columns[4].Width = workingWidth * col5;
                gView.Columns[5].Width = workingWidth * col6;
                gView.Columns[6].Width = workingWidth * col7;
            }
            catch (Exception f)
            {
                Console.WriteLine(f.Message);
            }
        }
    }
}
