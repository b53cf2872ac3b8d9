/*
 * Dialog for creating or editing one entry in the shared Vars.month_edit_list, optionally tied to
 * a debt in Vars.current_debts_list. An income entry in category 9 or 10 can create a new debt,
 * while an outgoing entry in category 6 can book its amount as a payment against an existing debt.
 * The chosen debt arrives through static fields set by new_debts or debts, and the Closed handlers
 * of the debt dialog copy it into instance state. apply_btn_Click validates the form, adjusts the
 * linked debt's paid and remaining amounts, and then either inserts a new entry or overwrites the
 * edited one.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace FinanzApp
{
    /// <summary>
    /// Interaktionslogik für add_edit_list_win.xaml
    /// </summary>
    public partial class add_edit_list_win : Window
    {

        /// <summary>
        /// Set only by the edit constructor; with the title-only constructor it stays false, so
        /// apply_btn_Click inserts instead of overwriting.
        /// </summary>
        bool isEdit;
        /// <summary>
        /// True when the link makes this entry create a new debt from its income amount, false when
        /// the outgoing amount is booked as a payment against an existing debt.
        /// </summary>
        bool isnewdebt = true;
        /// <summary>
        /// Set only in edit mode when a debt dialog returns a name, so apply_btn_Click calls
        /// ByEditNew for a link made during this edit instead of edit_debts for the stored one.
        /// </summary>
        bool byeditnew;
        /// <summary>
        /// Position of the edited entry in Vars.month_edit_list.
        /// </summary>
        int index;
        /// <summary>
        /// Entry number, written back unchanged on edit.
        /// </summary>
        int num;
        /// <summary>
        /// Amounts the entry had when the dialog opened; m_out is used to undo or adjust the old
        /// payment on the linked debt.
        /// </summary>
        float m_in;
        float m_out;
        /// <summary>
        /// Description of the linked debt, with "---" meaning no link.
        /// </summary>
        string linked;

        /// <summary>
        /// Static, so these are shared by every instance of this window and survive between
        /// dialogs; name is reset after a new entry is stored so the next one does not pick up the
        /// old link.
        /// </summary>
        static DateTime to_date = new DateTime();
        static string name;
        static int des_index;


        /// <summary>
        /// Opens an empty form for a new entry.
        /// </summary>
        public add_edit_list_win(string title)
        {
            InitializeComponent();
            this.Title = title;
            this.CB_Cg.Background = Vars.bgc_el;
        }

        /// <summary>
        /// Fills the form from an existing entry; whichever amount is zero decides the direction,
        /// and when both are zero the income branch wins.
        /// </summary>
        public add_edit_list_win(bool allowedit, int index, string title, string date, int num, string text, string categ, float M_in, float M_out, string linked)
        {
            InitializeComponent();
            this.CB_Cg.Background = Vars.bgc_el;
            isEdit = allowedit;
            this.index = index;
            this.Title = title;
            this.num = num;
            DP_1.Text = date;
            TB_description.Text = text;
            CB_Cg.Text = categ;
            TB_in.Text = M_in.ToString();
            TB_out.Text = M_out.ToString();
            m_in = M_in;
            m_out = M_out;
            this.linked = linked;
            // Income entry: only the cbi_8 to cbi_10 category items and the income panel are
            // shown.
            if (M_out == 0)
            {
                rb_in.IsChecked = true;
                cbi_1.Visibility = Visibility.Hidden;
                cbi_2.Visibility = Visibility.Hidden;
                cbi_3.Visibility = Visibility.Hidden;
                cbi_4.Visibility = Visibility.Hidden;
                cbi_5.Visibility = Visibility.Hidden;
                cbi_6.Visibility = Visibility.Hidden;
                cbi_7.Visibility = Visibility.Hidden;
                cbi_8.Visibility = Visibility.Visible;
                cbi_9.Visibility = Visibility.Visible;
                cbi_10.Visibility = Visibility.Visible;
                sp_in.Visibility = Visibility.Visible;
                sp_out.Visibility = Visibility.Hidden;
                // A linked income entry has already created its debt, so creating another one or
                // removing the link is disabled.
                if (linked != "---")
                {
                    SP_link.Visibility = Visibility.Visible;
                    LBL_link.Content = "Entry " + linked + " was created";
                    add_credit_btn.IsEnabled = false;
                    delete_link_btn.IsEnabled = false;
                    isnewdebt = true;
                }
            }
            else if (M_in == 0)
            {
                rb_out.IsChecked = true;
                cbi_1.Visibility = Visibility.Visible;
                cbi_2.Visibility = Visibility.Visible;
                cbi_3.Visibility = Visibility.Visible;
                cbi_4.Visibility = Visibility.Visible;
                cbi_5.Visibility = Visibility.Visible;
                cbi_6.Visibility = Visibility.Visible;
                cbi_7.Visibility = Visibility.Visible;
                cbi_8.Visibility = Visibility.Hidden;
                cbi_9.Visibility = Visibility.Hidden;
                cbi_10.Visibility = Visibility.Hidden;
                sp_in.Visibility = Visibility.Hidden;
                sp_out.Visibility = Visibility.Visible;
                // A linked outgoing entry is a payment; linking a different debt is disabled, but
                // the link can still be removed.
                if (linked != "---")
                {
                    SP_link.Visibility = Visibility.Visible;
                    LBL_link.Content = "Entry is linked with " + linked;
                    link_credit_btn.IsEnabled = false;
                    isnewdebt = false;
                }
            }
        }



        private void apply_btn_Click(object sender, RoutedEventArgs e)
        {
            // Both branches require a date, a description and a category other than index 0.
            if(isEdit == false)
            {
                if (DP_1.Text != "" && TB_description.Text != "" && CB_Cg.SelectedIndex >= 1)
                {
                    // Exactly one amount may be given: in "50" with out "" passes, in "" with out
                    // "20" passes, in "50" with out "20" is rejected, and in "" with out "" is
                    // rejected; "0" counts as not given, so in "0" with out "0" passes through the
                    // first clause.
                    if ((TB_in.Text != "" && (TB_out.Text == "" || TB_out.Text == "0")) || (TB_in.Text == "" || TB_in.Text == "0") && TB_out.Text != "")
                    {
                        // Empty amounts become "0" so float.Parse below succeeds; the change stays
                        // visible in the form if a later step fails.
                        if(TB_in.Text == "")
                        {
                            TB_in.Text = "0";
                        }
                        if(TB_out.Text == "")
                        {
                            TB_out.Text = "0";
                        }

                        // Any parse or list error lands in the catch below, which shows the
                        // message and leaves the window open.
                        try
                        {
                            // A non-empty static name means a debt dialog supplied a debt, which
                            // is booked before the entry is inserted; otherwise "---" marks the
                            // entry as unlinked.
                            if(name != null && name != "")
                            {
                                create_debts();
                            }
                            else
                            {
                                name = "---";
                            }

                            // New entries go to the top of the list; Number is the count before
                            // insertion plus one, so with 4 entries the new one gets 5.
                            Vars.month_edit_list.Insert(0,
                                new month_edit_list_content()
                                {
                                    Date = DP_1.Text,
                                    Number = Vars.month_edit_list.Count + 1,
                                    Text = TB_description.Text,
                                    Category = CB_Cg.Text,
                                    MoneyIn = float.Parse(TB_in.Text),
                                    MoneyOut = float.Parse(TB_out.Text),
                                    linkedwith = name
                                });

                            // Clears the shared link so the next dialog starts unlinked.
                            name = null;
                            this.Close();

                        }
                        catch (Exception ex)
                        {
                            MessageBox_Win message = new MessageBox_Win(ex.Message, "Aktion konnte nicht ausgeführt werden");
                            message.ShowDialog();
                        }
                    }
                    else
                    {
                        MessageBox_Win m = new MessageBox_Win("Sie dürfen nicht Einnahmen und Ausgaben in einem Element angeben!", "Aktion konnte nicht ausgeführt werden");
                        m.ShowDialog();
                    }

                }
                else
                {
                    MessageBox_Win m = new MessageBox_Win("Bitte alle Pflichtfelder ausfüllen!", "Aktion konnte nicht ausgeführt werden");
                    m.ShowDialog();
                }
            }
            else if(isEdit == true)
            {
                if (DP_1.Text != "" && TB_description.Text != "" && CB_Cg.SelectedIndex >= 1)
                {
                    if ((TB_in.Text != "" && (TB_out.Text == "" || TB_out.Text == "0")) || (TB_in.Text == "" || TB_in.Text == "0") && TB_out.Text != "")
                    {
                        if (TB_in.Text == "")
                        {
                            TB_in.Text = "0";
                        }
                        if (TB_out.Text == "")
                        {
                            TB_out.Text = "0";
                        }

                        try
                        {
                            // When the link was removed (linked is "---"), the debt whose
                            // description equals the entry's stored linkedwith gets the old
                            // payment back: to_pay 300, payed 200 and m_out 50 become 350 and 150.
                            for (int i = 0; i < Vars.current_debts_list.Count; i++)
                            {
                                if (linked == "---" && Vars.month_edit_list[index].linkedwith == Vars.current_debts_list[i].description)
                                {
                                    Vars.current_debts_list[i].to_pay += m_out;
                                    Vars.current_debts_list[i].payed -= m_out;
                                }
                            }

                            // A link kept from before the edit is adjusted to the new amounts,
                            // while a link made during this edit is booked fresh by ByEditNew.
                            if (linked!="---" && byeditnew == false)
                            {
                                edit_debts();
                            }

                            if(byeditnew == true)
                            {
                                ByEditNew();
                            }

                            // The entry is overwritten in place after the debt updates, so
                            // linkedwith takes the current link, or "---" if it was removed.
                            Vars.month_edit_list[index].Date = DP_1.Text;
                            Vars.month_edit_list[index].Number = num;
                            Vars.month_edit_list[index].Text = TB_description.Text;
                            Vars.month_edit_list[index].Category = CB_Cg.Text;
                            Vars.month_edit_list[index].MoneyIn = float.Parse(TB_in.Text);
                            Vars.month_edit_list[index].MoneyOut = float.Parse(TB_out.Text);
                            Vars.month_edit_list[index].linkedwith = linked;
                            this.Close();

                        }
                        catch (Exception ex)
                        {
                            MessageBox_Win message = new MessageBox_Win(ex.Message, "Aktion konnte nicht ausgeführt werden");
                            message.ShowDialog();
                        }
                    }
                    else
                    {
                        MessageBox_Win m = new MessageBox_Win("Sie dürfen nicht Einnahmen und Ausgaben in einem Element angeben!", "Aktion konnte nicht ausgeführt werden");
                        m.ShowDialog();
                    }

                }
                else
                {
                    MessageBox_Win m = new MessageBox_Win("Bitte alle Pflichtfelder ausfüllen!", "Aktion konnte nicht ausgeführt werden");
                    m.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Books a link chosen while editing: it either inserts a new debt from the income amount
        /// or deducts the outgoing amount from the debt whose description equals linked.
        /// </summary>
        private void ByEditNew()
        {
            if(isnewdebt == true)
            {
                // The new debt starts fully open, with payed 0 and to_pay equal to total;
                // free_days is the whole-day span from DP_1.DisplayDate to to_date.
                Vars.current_debts_list.Insert(0,
                    new debts_list_content()
                    {
                        date = DP_1.DisplayDate,
                        to_date = to_date,
                        free_days = (to_date.Subtract(DP_1.DisplayDate)).Days,
                        description = name,
                        payed = 0,
                        to_pay = float.Parse(TB_in.Text),
                        total = float.Parse(TB_in.Text)
                    });
            }
            else
            {
                for (int i = 0; i < Vars.current_debts_list.Count; i++)
                {
                    // Every debt with that description is changed, so duplicate descriptions are
                    // all charged.
                    if (linked == Vars.current_debts_list[i].description)
                    {
                        Vars.current_debts_list[i].to_pay -= float.Parse(TB_out.Text);
                        Vars.current_debts_list[i].payed += float.Parse(TB_out.Text);
                    }
                }
            }
        }

        /// <summary>
        /// Re-applies a link that existed before the edit, using the new amounts.
        /// </summary>
        private void edit_debts()
        {
            if (isnewdebt == true)
            {
                for (int i = 0; i < Vars.current_debts_list.Count; i++)
                {
                    if (linked == Vars.current_debts_list[i].description)
                    {
                        // A debt created by this income takes the new income as its total and
                        // keeps what was already paid: total 1000 with 300 paid and a new income
                        // of 1200 gives to_pay 900.
                        Vars.current_debts_list[i].total = float.Parse(TB_in.Text);
                        Vars.current_debts_list[i].to_pay = float.Parse(TB_in.Text) - Vars.current_debts_list[i].payed;
                    }
                }
            }
            else
            {
                for (int i = 0; i < Vars.current_debts_list.Count; i++)
                {
                    if (linked == Vars.current_debts_list[i].description)
                    {
                        // Only the difference from the old payment is booked: m_out 100 changed to
                        // 150 gives a delta of -50, so to_pay falls by 50 and payed rises by 50.
                        Vars.current_debts_list[i].to_pay += (m_out - float.Parse(TB_out.Text));
                        Vars.current_debts_list[i].payed -= (m_out - float.Parse(TB_out.Text));
                    }
                }
            }
        }


        /// <summary>
        /// Stores the due date and description for a debt to be created; create_debts or ByEditNew
        /// read them later.
        /// </summary>
        public static void new_debts(DateTime date, string text)
        {
            to_date = date;
            name = text;
        }

        /// <summary>
        /// Stores the description and list position of an existing debt to pay against;
        /// create_debts uses des_index for new entries, while edits look the debt up by
        /// description.
        /// </summary>
        public static void debts(string text, int index)
        {
            name = text;
            des_index = index;
        }


        /// <summary>
        /// Books the link of a new entry, either as a new debt from the income amount or as a
        /// payment against the debt at des_index, then saves through DataHandler.
        /// </summary>
        public void create_debts()
        {
            if (isnewdebt == true)
            {
                    // Same debt shape as in ByEditNew: nothing paid, with to_pay and total equal
                    // to the income.
                    Vars.current_debts_list.Insert(0,
                    new debts_list_content()
                    {
                        date = DP_1.DisplayDate,
                        to_date = to_date,
                        free_days = (to_date.Subtract(DP_1.DisplayDate)).Days,
                        description = name,
                        payed = 0,
                        to_pay = float.Parse(TB_in.Text),
                        total = float.Parse(TB_in.Text)
                    });

            }
            else
            {
              // The payment moves the amount from to_pay to payed: 500 open with a payment of 120
              // leaves 380 open and raises payed by 120.
              Vars.current_debts_list[des_index].to_pay -= float.Parse(TB_out.Text);
              Vars.current_debts_list[des_index].payed += float.Parse(TB_out.Text);
            }

            // Saves right after the debt change, before the caller inserts the entry itself.
            DataHandler.save();
        }

        /// <summary>
        /// Switches to income: only the cbi_8 to cbi_10 categories and the income panel are shown;
        /// resetting the selection to index 0 makes the user pick again, since validation needs
        /// index 1 or above.
        /// </summary>
        private void rb_in_Click(object sender, RoutedEventArgs e)
        {
            cbi_1.Visibility = Visibility.Hidden;
            cbi_2.Visibility = Visibility.Hidden;
            cbi_3.Visibility = Visibility.Hidden;
            cbi_4.Visibility = Visibility.Hidden;
            cbi_5.Visibility = Visibility.Hidden;
            cbi_6.Visibility = Visibility.Hidden;
            cbi_7.Visibility = Visibility.Hidden;
            cbi_8.Visibility = Visibility.Visible;
            cbi_9.Visibility = Visibility.Visible;
            cbi_10.Visibility = Visibility.Visible;
            sp_in.Visibility = Visibility.Visible;
            sp_out.Visibility = Visibility.Hidden;
            CB_Cg.SelectedIndex = 0;
        }

        /// <summary>
        /// Mirror of rb_in_Click for outgoing entries, showing cbi_1 to cbi_7 and the outgoing
        /// panel.
        /// </summary>
        private void rb_out_Click(object sender, RoutedEventArgs e)
        {
            cbi_1.Visibility = Visibility.Visible;
            cbi_2.Visibility = Visibility.Visible;
            cbi_3.Visibility = Visibility.Visible;
            cbi_4.Visibility = Visibility.Visible;
            cbi_5.Visibility = Visibility.Visible;
            cbi_6.Visibility = Visibility.Visible;
            cbi_7.Visibility = Visibility.Visible;
            cbi_8.Visibility = Visibility.Hidden;
            cbi_9.Visibility = Visibility.Hidden;
            cbi_10.Visibility = Visibility.Hidden;
            sp_in.Visibility = Visibility.Hidden;
            sp_out.Visibility = Visibility.Visible;
            CB_Cg.SelectedIndex = 0;
        }

        /// <summary>
        /// Decides which link button is offered and which kind of link isnewdebt means; index 0
        /// leaves the state unchanged.
        /// </summary>
        private void CB_Cg_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Categories 9 and 10 can create a new debt; name is emptied, and apply treats an
            // empty name like null, as no link.
            if (CB_Cg.SelectedIndex == 10 || CB_Cg.SelectedIndex == 9)
            {                
                add_credit_btn.Visibility = Visibility.Visible;
                link_credit_btn.Visibility = Visibility.Hidden;
                isnewdebt = true;
                name = "";

            }

            // Category 6 can pay against an existing debt.
            if (CB_Cg.SelectedIndex == 6)
            {
                add_credit_btn.Visibility = Visibility.Hidden;
                link_credit_btn.Visibility = Visibility.Visible;
                isnewdebt = false;
                name = "";

            }

            // Any other real category drops both link buttons and the pending link name.
            if (CB_Cg.SelectedIndex != 10 && CB_Cg.SelectedIndex != 9 && CB_Cg.SelectedIndex != 6 && CB_Cg.SelectedIndex != 0)
            {
                add_credit_btn.Visibility = Visibility.Hidden;
                link_credit_btn.Visibility = Visibility.Hidden;
                isnewdebt = true;
                name = null;
            }
        }

        /// <summary>
        /// Runs when the new-debt dialog closes; a non-empty static name makes that debt this
        /// entry's link.
        /// </summary>
        private void NewDebtsWin_Closed(object sender, EventArgs e)
        {
            if (name != null && name != "")
            {
                SP_link.Visibility = Visibility.Visible;
                LBL_link.Content = "Create Entry: " + name;
                linked = name;
                // In edit mode the link is new, so apply must use ByEditNew rather than
                // edit_debts.
                if (isEdit == true)
                {
                    byeditnew = true;
                }
            }
        }

        /// <summary>
        /// Same as NewDebtsWin_Closed, for the dialog opened by link_credit_btn_Click, with a
        /// different label.
        /// </summary>
        private void DebtsWin_Closed(object sender, EventArgs e)
        {
            if (name != null && name != "")
            {
                SP_link.Visibility = Visibility.Visible;
                LBL_link.Content = "linked with Entry: " + name;
                linked = name;
                if (isEdit == true)
                {
                    byeditnew = true;
                }
            }

        }

        /// <summary>
        /// For a new entry, clearing name is enough because nothing has been booked yet.
        /// </summary>
        private void delete_link_btn_Click(object sender, RoutedEventArgs e)
        {
            if (isEdit == false)
            {
                SP_link.Visibility = Visibility.Hidden;
                name = null;
            }
            else if (isEdit == true)
            {
                // In edit mode only a payment link can be removed here; a link that created a debt
                // stays.
                if(isnewdebt == false)
                {
                    SP_link.Visibility = Visibility.Hidden;
                    linked = "---"; // the credit gets the amount back when the edit is applied
                }
            }
        }

        private void add_credit_btn_Click(object sender, RoutedEventArgs e)
        {
            // The Closed handler is attached before ShowDialog so it runs when the modal dialog
            // closes.
            debts_entry_config_win wi = new debts_entry_config_win(true);
            wi.Closed += NewDebtsWin_Closed;
            wi.ShowDialog();
        }

        private void link_credit_btn_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as add_credit_btn_Click, with false passed to the dialog and
            // DebtsWin_Closed handling its result.
            debts_entry_config_win wi = new debts_entry_config_win(false);
            wi.Closed += DebtsWin_Closed;
            wi.ShowDialog();
        }
    }
}
