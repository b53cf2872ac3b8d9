/*
 * Provides the dialog that adds a month to Vars.month_list or edits one, where each entry's month
 * text is a month name, a space and a four-digit year. The add constructor preselects the month
 * after the entry at index 0 together with its year. The edit constructor loads the chosen entry
 * into the month combo box, the year box and the image box. On save the built text is checked
 * against every existing entry for duplicates; new months are inserted at index 0, and edited ones
 * are renamed through DataHandler before the entry is overwritten. Callers refresh through the
 * Closed event, which fires on every close whether or not anything was saved.
 */
using System;
using System.Windows;
using System.Windows.Forms;
// Module contains add/edit month window
namespace FinanzApp
{
    public partial class month_add_win : Window
    {
        /// <summary>
        /// Position in Vars.month_list of the entry being edited; only the edit constructor sets
        /// it.
        /// </summary>
        private int index;
        /// <summary>
        /// Stays false for the add constructor and chooses the add or edit branch in
        /// save_btn_Click.
        /// </summary>
        private bool isedit;
        /// <summary>
        /// Reads the month name and year of the entry at index 0, where new months are inserted,
        /// and preselects the following month. In the edit constructor combo index n stands for
        /// month n, with 0 as the no-month choice.
        /// </summary>
        public month_add_win(string title) // constructor for add month
        {
            InitializeComponent();
            this.Title = title;
            string month_name;
            int year_number = DateTime.Now.Year;
            try
            {
                // Cuts the trailing space and four year digits: for "März" plus a space and four
                // digits (9 characters), Remove(4, 5) leaves "März". An empty list or a text under
                // five characters throws and lands in the catch.
                month_name = Vars.month_list[0].month.Remove(Vars.month_list[0].month.Length - 5, 5);
            }
            catch (Exception)
            {
                // A value no case matches, so the switch below falls through to its default.
                month_name = "ka";
            }
            // Each case selects the index one above the month's own, e.g. "Mai" (5) selects 6, and
            // "Dezember" wraps to 1 while the year is raised further down. The default selects the
            // placeholder 0 and the current year.
            switch (month_name) // compares to month strings to select last month
            {
                // month: Januar
                case "Januar":
                    this.CB_M.SelectedIndex = 2;
                    break;
                // month: Februar
                case "Februar":
                    this.CB_M.SelectedIndex = 3;
                    break;
                // month: März
                case "März":
                    this.CB_M.SelectedIndex = 4;
                    break;
                // month: April
                case "April":
                    this.CB_M.SelectedIndex = 5;
                    break;
                // month: Mai
                case "Mai":
                    this.CB_M.SelectedIndex = 6;
                    break;
                // month: Juni
                case "Juni":
                    this.CB_M.SelectedIndex = 7;
                    break;
                // month: Juli
                case "Juli":
                    this.CB_M.SelectedIndex = 8;
                    break;
                // month: August
                case "August":
                    this.CB_M.SelectedIndex = 9;
                    break;
                // month: September
                case "September":
                    this.CB_M.SelectedIndex = 10;
                    break;
                // month: Oktober
                case "Oktober":
                    this.CB_M.SelectedIndex = 11;
                    break;
                // month: November
                case "November":
                    this.CB_M.SelectedIndex = 12;
                    break;
                // month: Dezember
                case "Dezember":
                    this.CB_M.SelectedIndex = 1;
                    break;
                default:
                    this.CB_M.SelectedIndex = 0;
                    this.TB_Year.Text = DateTime.Now.Year.ToString();
                    break;
            }
            try
            {
                // Takes the last four characters as the year; if the list is empty or they are not
                // digits, the current year set above stays.
                year_number = int.Parse(Vars.month_list[0].month.Substring(Vars.month_list[0].month.Length - 4, 4));
            }
            catch (Exception) { }
            // After December the suggested month is January, so the year goes up by one.
            if (month_name == "Dezember")
            {
                year_number++;
                this.TB_Year.Text = year_number.ToString();
            }
            else
                this.TB_Year.Text = year_number.ToString();
        }
        /// <summary>
        /// Loads the entry at index into the form, and allowedit true routes saving to the edit
        /// branch. Index must be valid for Vars.month_list, because the image path is read outside
        /// the try.
        /// </summary>
        public month_add_win(string title, int index, bool allowedit) // constructor for edit month
        {
            InitializeComponent();
            this.Title = title;
            this.index = index;
            this.isedit = allowedit;
            string month_name;
            string year = "";
            try
            {
                // Same split as in the add constructor; on failure the year stays empty and the
                // default case selects 0.
                month_name = Vars.month_list[index].month.Remove(Vars.month_list[index].month.Length - 5, 5);
                year = Vars.month_list[index].month.Substring(Vars.month_list[index].month.Length - 4, 4);
            }
            catch (Exception)
            {
                month_name = "ka";
            }
            this.TB_img.Text = Vars.month_list[index].img_path;
            this.TB_Year.Text = year;
            // Here index n equals month n, so the entry's own month is shown.
            switch (month_name) // compares to month strings to select month of the entry
            {
                // month: Januar
                case "Januar":
                    this.CB_M.SelectedIndex = 1;
                    break;
                // month: Februar
                case "Februar":
                    this.CB_M.SelectedIndex = 2;
                    break;
                // month: März
                case "März":
                    this.CB_M.SelectedIndex = 3;
                    break;
                // month: April
                case "April":
                    this.CB_M.SelectedIndex = 4;
                    break;
                // month: Mai
                case "Mai":
                    this.CB_M.SelectedIndex = 5;
                    break;
                // month: Juni
                case "Juni":
                    this.CB_M.SelectedIndex = 6;
                    break;
                // month: Juli
                case "Juli":
                    this.CB_M.SelectedIndex = 7;
                    break;
                // month: August
                case "August":
                    this.CB_M.SelectedIndex = 8;
                    break;
                // month: September
                case "September":
                    this.CB_M.SelectedIndex = 9;
                    break;
                // month: Oktober
                case "Oktober":
                    this.CB_M.SelectedIndex = 10;
                    break;
                // month: November
                case "November":
                    this.CB_M.SelectedIndex = 11;
                    break;
                // month: Dezember
                case "Dezember":
                    this.CB_M.SelectedIndex = 12;
                    break;
                default:
                    this.CB_M.SelectedIndex = 0;
                    break;
            }
        }
        /// <summary>
        /// Builds the key month name + " " + year from the form and scans every entry for an exact
        /// match before branching on add or edit.
        /// </summary>
        private void save_btn_Click(object sender, RoutedEventArgs e) // button that saves all the shit to list
        {
            bool exists = false;
            for (int i = 0; i < Vars.month_list.Count; i++)
            {
                if (Vars.month_list[i].month == this.CB_M.Text + " " + this.TB_Year.Text)
                {
                    exists = true;
                    break;
                }
            }
            if (this.isedit == false) // wenn neues element hinzugefügt wird
            {
                if (exists == false)
                {
                    // Index 0 is the placeholder, so a real month is required; the year is only
                    // checked for being non-empty, not parsed.
                    if ((this.CB_M.SelectedIndex >= 1 && this.TB_Year.Text != ""))
                    {
                        // Inserting at 0 keeps the latest added month first, which the add
                        // constructor relies on. The result starts as "0€" until the month's
                        // entries are summed on the entry page.
                        Vars.month_list.Insert(0, new month_list_content { img_path = this.TB_img.Text, month = this.CB_M.Text + " " + this.TB_Year.Text, result = "0€" });
                        this.Close();
                    }
                    else
                    {
                        MessageBox_Win m1 = new MessageBox_Win("Bitte alle Pflichtfelder ausfüllen", "Aktion konnte nicht ausgeführt werden");
                        m1.ShowDialog();
                    }
                }
                else
                {
                    MessageBox_Win m1 = new MessageBox_Win("Dieser Monat existiert bereits!", "Fehler beim hinzufügen vom neuem Element");
                    m1.ShowDialog();
                }
            }
            else // wenn monat bearbeitet wird
            {
                // exists is also true when the key is the entry's own unchanged month, so the
                // error only fires when a different entry already holds the key.
                if (exists == true && Vars.month_list[this.index].month != this.CB_M.Text + " " + this.TB_Year.Text)
                {
                    MessageBox_Win m1 = new MessageBox_Win("Dieser Monat existiert bereits!", "Fehler beim bearbeiten vom Element");
                    m1.ShowDialog();
                }
                else if ((this.CB_M.SelectedIndex >= 1 && this.TB_Year.Text != ""))
                {
                    // Only a changed key calls Rename_Month, and the old name is read here before
                    // the entry is overwritten on the next lines.
                    if (Vars.month_list[this.index].month != this.CB_M.Text + " " + this.TB_Year.Text)
                    {
                        DataHandler.Rename_Month(Vars.month_list[this.index].month, this.CB_M.Text + " " + this.TB_Year.Text);
                    }
                    Vars.month_list[this.index].month = this.CB_M.Text + " " + this.TB_Year.Text;
                    Vars.month_list[this.index].img_path = this.TB_img.Text;
                    this.Close();
                }
                else
                {
                    MessageBox_Win m1 = new MessageBox_Win("Bitte alle Pflichtfelder ausfüllen", "Aktion konnte nicht ausgeführt werden");
                    m1.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Maps the combo text to a relative image path; with no month chosen the path box is
        /// emptied.
        /// </summary>
        private void default_btn_Click(object sender, RoutedEventArgs e) // set default path of the image for selected month
        {
            switch (this.CB_M.Text)
            {
                // month: Januar
                case "Januar":
                    this.TB_img.Text = "Images/Bild_Januar.jpg";
                    break;
                // month: Februar
                case "Februar":
                    this.TB_img.Text = "Images/Bild_Februar.jpg";
                    break;
                // month: März
                case "März":
                    this.TB_img.Text = "Images/Bild_März.jpg";
                    break;
                // month: April
                case "April":
                    this.TB_img.Text = "Images/Bild_April.jpg";
                    break;
                // month: Mai
                case "Mai":
                    this.TB_img.Text = "Images/Bild_Mai.jpg";
                    break;
                // month: Juni
                case "Juni":
                    this.TB_img.Text = "Images/Bild_Juni.jpg";
                    break;
                // month: Juli
                case "Juli":
                    this.TB_img.Text = "Images/Bild_Juli.jpg";
                    break;
                // month: August
                case "August":
                    this.TB_img.Text = "Images/Bild_August.jpg";
                    break;
                // month: September
                case "September":
                    this.TB_img.Text = "Images/Bild_september.jpg";
                    break;
                // month: Oktober
                case "Oktober":
                    this.TB_img.Text = "Images/Bild_Oktober.jpg";
                    break;
                // month: November
                case "November":
                    this.TB_img.Text = "Images/Bild_November.jpg";
                    break;
                // month: Dezember
                case "Dezember":
                    this.TB_img.Text = "Images/Bild_Dezember.jpg";
                    break;
                default:
                    this.TB_img.Text = "";
                    break;
            }
        }
        /// <summary>
        /// Lets the user pick one image file. The text box changes only when the dialog returns OK,
        /// so cancelling keeps the previous path.
        /// </summary>
        private void search_btn_Click(object sender, RoutedEventArgs e) // search in the filesystem
        {
            OpenFileDialog dlg = new OpenFileDialog(); // Init dlg object
            dlg.Title = "Auswahl"; // set title
            // set filter for images
            dlg.Filter = "PNG (*.png)|*.png|JPG (*.jpg)|*.jpg|JPEG (*.jpeg)|*.jpeg|WebP (*.webp)|*.webp|ICO (*.ico)|*.ico|Bitmap Image (*.bmp)|*.bmp|All files (*.*)|*.*";
            dlg.Multiselect = false;
            dlg.InitialDirectory = @"C://"; // set default path
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.TB_img.Text = dlg.FileName;
            }
        }
    }
}
