/*
 * Drives the settings page: three tab buttons choose which of three panels in the same grid row is
 * visible, and each control's handler writes its value into the static Vars fields and then calls
 * DataHandler.save, so every change is saved right away. The constructor first copies Vars into
 * the controls. WPF raises Checked and TextChanged when values are set in code, so the matching
 * handlers already run during construction and save again. Dark mode recolors the page control by
 * control and then calls checkMode on the main window. Setup, deletion and PDF export open modal
 * windows, while import and backup go through DataHandler.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Path = System.IO.Path;

namespace FinanzApp
{
    /// <summary>
    /// Interaktionslogik für settings.xaml
    /// </summary>
    public partial class settings : Page
    {
        public settings()
        {
            // InitializeComponent must run before any named control is touched, because it creates
            // those controls and attaches the XAML event handlers.
            InitializeComponent();

            //Inizialisiert die Checkboxen auf dem Stand der Variablen
            if (Vars.darkmode) { CHB_dm.IsChecked = true; } else { CHB_dm.IsChecked = false;}
            // The PDF box is the inverse of openPDFPath, as CHB_pdf_op_Click stores it.
            if (Vars.openPDFPath) { CHB_pdf_op.IsChecked = false; } else { CHB_pdf_op.IsChecked = true;}
            // Setting IsChecked from code does not raise Click, so none of the Click handlers run
            // here: nothing is saved and no dark-mode recoloring happens, and the check boxes only
            // mirror Vars.
            if (Vars.beta_features_activated) { CHB_ef_beta.IsChecked = true; } else { CHB_ef_beta.IsChecked = false; }
            // The view check box is the inverse of isGridView, so a grid view leaves it unchecked;
            // CHB_cv_Click keeps the same inversion.
            if (Vars.isGridView) { CHB_cv.IsChecked = false;} else { CHB_cv.IsChecked = true; }


            //Inizialisiert die Pfade auf dem Stand der Variablen
            TB_bupath.Text = Vars.backup_path;
            // Assigning Text raises TextChanged whenever the value differs from the empty box, so
            // TB_bupath_TextChanged and TB_pdfPath_TextChanged write the same paths back to Vars
            // and save while the page is being built.
            TB_pdfPath.Text = Vars.pdf_path;

            //Inizialisiert die Häufigkeit der Backups auf den Stand der Variablen
            switch (Vars.bu_frequency)
            {
                // Setting a radio button's IsChecked raises its Checked handler, which writes
                // bu_frequency and bu_time again and saves.
                case -1: RB_never.IsChecked = true; break;
                case 1: RB_bu_always.IsChecked = true; break;
                case 5: RB_bu_five.IsChecked = true; break;
                case 10: RB_bu_ten.IsChecked = true; break;
                // Any other stored frequency, for example 7, lands here; RB_never_Checked then
                // runs and replaces it with -1.
                default: RB_never.IsChecked = true; break;
            }

            //Setzt die Sichtbarkeit der Stackpanels auf den Standard & Background der Buttons auf den Standard
            SP_Custom.Visibility = Visibility.Visible;
            // All three panels sit on top of each other in grid row 2, so exactly one of them may
            // be visible at a time.
            SP_Data.Visibility = Visibility.Hidden;
            SP_exp_features.Visibility = Visibility.Hidden;
            // DeepSkyBlue marks the active tab, and each of the three tab handlers below sets the
            // same pairing of visible panel and highlighted button.
            customi_btn.Background = Brushes.DeepSkyBlue;
            data_btn.Background = Brushes.Transparent;
            ef_btn.Background = Brushes.Transparent;

        }
        private void delete_all_btn_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog blocks until the applydelete window closes, and its result is not used
            // here.
            applydelete Dialog = new applydelete();
            Dialog.ShowDialog();
        }

        /// <summary>
        /// This handler is bound to ih_btn in the XAML and navigates the hosting frame to
        /// info_help.xaml.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            //Möglichkeit eine Hilfeseite erstellen hier also auf die Hilfeseite weiterleiten
            NavigationService.Navigate(new Uri("info_help.xaml", UriKind.RelativeOrAbsolute));
        }

        /// <summary>
        /// Every handler changes Vars first and calls this afterwards, so each save already
        /// includes the change that triggered it.
        /// </summary>
        private void save()
        {
            //Variablen aktualisieren dann nur noch speichern
            DataHandler.save();
        }

        private void CHB_dm_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked has already been toggled when Click fires, so true means the user has just
            // turned dark mode on.
            if (CHB_dm.IsChecked == true)
            {
                //Setzt die Darkmode Variable auf true
                Vars.darkmode = true;

                //Setzt die gelobalen Schriftfarben auf weiß
                Vars.fgc = Brushes.White;

                //Setzt die globalen Hintergrundfarben auf  dunkle Farben
                Vars.bgc = new SolidColorBrush(Color.FromRgb(34, 34, 34));
                // Element backgrounds get a slightly lighter grey (48,48,48) than the page
                // background (34,34,34).
                Vars.bgc_el= new SolidColorBrush(Color.FromRgb(48, 48, 48));
                save();

                //Gewährleistet das er sofort trotzdem Async auslesen kann
                Background = new SolidColorBrush(Color.FromRgb(34, 34, 34));


                // The controls are recolored one by one. A control added to the XAML must be added
                // here and in the light-mode branch, or it keeps the other mode's color.
                LBL_HL.Foreground = Brushes.White;
                LBL_Ds.Foreground = Brushes.White;
                CHB_dm.Foreground = Brushes.White;
                LBL_D.Foreground = Brushes.White;
                CHB_cv.Foreground = Brushes.White;
                CHB_ef_beta.Foreground = Brushes.White;


                customi_btn.Foreground = Brushes.White;
                data_btn.Foreground = Brushes.White;
                ef_btn.Foreground = Brushes.White;
                LBL_ef.Foreground = Brushes.White;
                ih_btn.Foreground = Brushes.White;

                LBL_bu.Foreground = Brushes.White;
                LBL_bu_often.Foreground = Brushes.White;
                LBL_bu_path.Foreground = Brushes.White;

                RB_bu_always.Foreground = Brushes.White;
                RB_bu_five.Foreground = Brushes.White;
                RB_bu_ten.Foreground = Brushes.White;
                RB_never.Foreground = Brushes.White;

                LBL_pdf.Foreground = Brushes.White;
            }
            else
            {
                //Setzt die Darkmode Variable auf false
                Vars.darkmode = false;

                //Setzt die gelobalen Schriftfarben auf schwarz
                Vars.fgc = Brushes.Black;

                //Setzt die globalen Hintergrundfarben auf helle Farben
                Vars.bgc = Brushes.White;
                // Light mode uses pure white for backgrounds and a very light grey (245,245,245)
                // for elements.
                Vars.bgc_el = new SolidColorBrush(Color.FromRgb(245,245,245));
                save();

                //Gewährleistet das er sofort trotzdem Async auslesen kann
                Background = Brushes.White;


                // This list mirrors the dark-mode list above, and both must name the same
                // controls.
                LBL_HL.Foreground = Brushes.Black;
                LBL_Ds.Foreground = Brushes.Black;
                CHB_dm.Foreground = Brushes.Black;
                LBL_D.Foreground = Brushes.Black;
                CHB_cv.Foreground = Brushes.Black;
                CHB_ef_beta.Foreground = Brushes.Black;

                customi_btn.Foreground = Brushes.Black;
                data_btn.Foreground = Brushes.Black;
                ef_btn.Foreground = Brushes.Black;
                LBL_ef.Foreground = Brushes.Black;
                ih_btn.Foreground = Brushes.Black;

                LBL_bu.Foreground = Brushes.Black;
                LBL_bu_often.Foreground = Brushes.Black;
                LBL_bu_path.Foreground = Brushes.Black;

                RB_bu_always.Foreground = Brushes.Black;
                RB_bu_five.Foreground = Brushes.Black;
                RB_bu_ten.Foreground = Brushes.Black;
                RB_never.Foreground = Brushes.Black;

                LBL_pdf.Foreground = Brushes.Black;

            }
            //Schaut nach ob bereits aktuelle Farbe vorhanden und wenn nicht aktualisiert die
            var mw = (MainWindow)Application.Current.MainWindow;
            // Application.Current.MainWindow must be a MainWindow or the cast throws. checkMode is
            // called after either branch has updated Vars, so it reads the new mode.
            mw.checkMode();
            
        }

        private void setup_btn_Click(object sender, RoutedEventArgs e)
        {
            // setup_win writes the starting balance and the setup date into Vars and saves only
            // when it is closed with a number that parses.
            setup_win Dialog = new setup_win();
            Dialog.ShowDialog();
        }

        private void CHB_cv_Click(object sender, RoutedEventArgs e)
        {
            //Aktualisiert die jeweils andere Variable und speichert sie wenn das Häkchen gesetzt ist
            if (CHB_cv.IsChecked == true)
            {
                // A checked box stores false, keeping the inversion the constructor uses.
                Vars.isGridView = false;
            }
            else
            {
                Vars.isGridView = true;
            }
            save();
        }

        private void CHB_ef_beta_Click(object sender, RoutedEventArgs e)
        {
            //Aktualisiert die jeweils andere Variable und speichert sie wenn das Häkchen gesetzt ist
            if (CHB_ef_beta.IsChecked == true)
            {
                // Unlike the view and PDF boxes, this check box maps directly onto its variable.
                Vars.beta_features_activated = true;
            }
            else
            {
                Vars.beta_features_activated = false;
            }
            save();
        }

        private void import_btn_Click(object sender, RoutedEventArgs e)
        {
            //Logik in den Importbutton zu integrieren in dem man zuerst einen Ordner auswählen muss
            System.Windows.Forms.FolderBrowserDialog Dialog1 = new System.Windows.Forms.FolderBrowserDialog();
            // The folder dialog is created first but shown only after the notice window below is
            // closed. Cancelling the dialog imports nothing.
            Dialog1.Description = "Choose Import Folder";


            MessageBox_Win messageBox_Win = new MessageBox_Win("Please make sure that you select an AppData folder, otherwise it will not work!\n" +
                "Please note that you can NOT import old app data here, because this will damage the app data!", "Note on importing");
            messageBox_Win.ShowDialog();
            if (Dialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Passes false as the second argument of Import. import_old_btn_Click runs the
                // same flow with true.
                DataHandler.Import(Dialog1.SelectedPath, false);
            }
        }

        private void ef_btn_Click(object sender, RoutedEventArgs e)
        {
            //Macht erst die richtigen Stackpanels unsichtbar und dann den Exp. Features sichtbar
            SP_Custom.Visibility = Visibility.Hidden;
            SP_Data.Visibility= Visibility.Hidden;
            // Only the experimental-features panel stays visible, because all three panels share
            // grid row 2.
            SP_exp_features.Visibility = Visibility.Visible;


            //Setzt den Background auf transparent wenn nicht gedrückt und den ausgewählten auf deepskyblue
            customi_btn.Background = Brushes.Transparent;
            data_btn.Background = Brushes.Transparent;
            ef_btn.Background = Brushes.DeepSkyBlue;
        }

        private void data_btn_Click(object sender, RoutedEventArgs e)
        {
            //Macht erst die richtigen Stackpanels unsichtbar und dann den Daten sichtbar
            SP_Custom.Visibility = Visibility.Hidden;
            SP_Data.Visibility = Visibility.Visible;
            SP_exp_features.Visibility = Visibility.Hidden;


            //Setzt den Background auf transparent wenn nicht gedrückt und den ausgewählten auf deepskyblue
            customi_btn.Background = Brushes.Transparent;
            // The highlight follows the visible panel, so the Data tab is marked here.
            data_btn.Background = Brushes.DeepSkyBlue;
            ef_btn.Background = Brushes.Transparent;
        }

        private void customi_btn_Click(object sender, RoutedEventArgs e)
        {
            //Macht erst die richtigen Stackpanels unsichtbar und dann den Anpassungen sichtbar
            SP_Custom.Visibility = Visibility.Visible;
            SP_Data.Visibility = Visibility.Hidden;
            SP_exp_features.Visibility = Visibility.Hidden;


            //Setzt den Background auf transparent wenn nicht gedrückt und den ausgewählten auf deepskyblue
            customi_btn.Background = Brushes.DeepSkyBlue;
            data_btn.Background = Brushes.Transparent;
            ef_btn.Background = Brushes.Transparent;

        }

        private void create_bu_btn_Click(object sender, RoutedEventArgs e)
        {
            //Lässt das Backup erstellen
            DataHandler.CreateBackUp();

            //Zeitsparendes MessageBox Win
            MessageBox_Win w = new MessageBox_Win("Ihr BackUp wird erstellt und unter folgendem Pfad gespeichert: " + Vars.backup_path, "BackUp wird erstellt");
            // The message appears only after CreateBackUp returns, and it quotes Vars.backup_path
            // as it stands at that moment.
            w.ShowDialog();
        }

        private void search_path_btn_Click(object sender, RoutedEventArgs e)
        {
            //Erzeugt ein neues Fenster zum Ordner auswählen
            System.Windows.Forms.FolderBrowserDialog Dialog = new System.Windows.Forms.FolderBrowserDialog();
            // Choosing a folder only sets TB_bupath.Text. Its TextChanged handler then stores the
            // path in Vars and saves, so no save is needed here. Cancelling leaves the path
            // unchanged.
            Dialog.Description = "Choose BackUp Folder";

            //Wenn wir das Ok erhalten, wird der Dateipfad ins Textfeld übernommen
            if (Dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                //User denkt sich Wunschpfad aus
                TB_bupath.Text = Dialog.SelectedPath;

            }
        }

        /// <summary>
        /// Checked fires only when a button becomes checked, so each choice writes once, and
        /// unchecking the previous button runs no handler.
        /// </summary>
        private void RB_bu_always_Checked(object sender, RoutedEventArgs e)
        {
            //Setzt die Variablen des BackUp Intervalls auf den Werte für immer
            Vars.bu_frequency = 1;
            // Both fields always get the same value. The constructor's switch maps bu_frequency
            // back to these four buttons, so a new interval also needs a case there.
            Vars.bu_time = 1;
            save();
        }

        private void RB_bu_five_Checked(object sender, RoutedEventArgs e)
        {
            //Setzt die Variablen des BackUp Intervalls auf den Werte für fünf Tage
            Vars.bu_frequency = 5;
            Vars.bu_time = 5;
            save();
        }

        private void RB_bu_ten_Checked(object sender, RoutedEventArgs e)
        {
            //Setzt die Variablen des BackUp Intervalls auf den Werte für zehn Tage
            Vars.bu_frequency = 10;
            Vars.bu_time = 10;
            save();
        }

        private void RB_never_Checked(object sender, RoutedEventArgs e)
        {
            //Setzt die Variablen des BackUp Intervalls auf den Werte niemals
            Vars.bu_frequency = -1;
            // -1 is the value the constructor maps to RB_never, and unknown frequencies end up
            // here through its default case.
            Vars.bu_time = -1;
            save();
        }

        private void TB_bupath_TextChanged(object sender, TextChangedEventArgs e)
        {
            //Aktualisiert Variable und speichert sie wenn der Nutzer den Pfad ändert
            Vars.backup_path = TB_bupath.Text;
            // TextChanged fires on every keystroke, so typing C:\B by hand saves four times and
            // stores each partial path in between.
            save();
        }

        /// <summary>
        /// Explorer gets Vars.backup_path rather than the text box. The two match because every
        /// edit to TB_bupath is copied into Vars.
        /// </summary>
        private void open_path_btn_Click(object sender, RoutedEventArgs e)
        {
            //Öffnet das Windows-Explorer Fenster am Pfad des Backups
            Process.Start("explorer.exe", Vars.backup_path);
            
        }
        private void pdf_export_btn_Click(object sender, RoutedEventArgs e)
        {
            //Öffnet das Fenster für den PDF Export, wenn der Nutzer den PDF Button drückt
            export_win Dialog = new export_win();
            // export_win is modal, so the settings page stays blocked until the export window
            // closes.
            Dialog.ShowDialog();
        }

        private void search_pdf_path_btn_Click(object sender, RoutedEventArgs e)
        {
            //Erzeugt ein neues Fenster zum Ordner auswählen
            System.Windows.Forms.FolderBrowserDialog Dialog = new System.Windows.Forms.FolderBrowserDialog();
            // As with the backup folder, the chosen path is saved by the text box's TextChanged
            // handler.
            Dialog.Description = "Choose Folder for PDFs";

            //Wenn wir das Ok erhalten, wird der Dateipfad ins Textfeld übernommen
            if (Dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                //User denkt sich Wunschpfad aus
                TB_pdfPath.Text = Dialog.SelectedPath;

            }
        }

        /// <summary>
        /// Opens Explorer at Vars.pdf_path, which TB_pdfPath_TextChanged keeps equal to the text
        /// box.
        /// </summary>
        private void pdf_path_btn_Click(object sender, RoutedEventArgs e)
        {
            //Öffnet das Windows-Explorer Fenster am Pfad der PDFs
            Process.Start("explorer.exe", Vars.pdf_path);
        }

        private void TB_pdfPath_TextChanged(object sender, TextChangedEventArgs e)
        {
            //Aktualisiert Variable und speichert sie wenn der Nutzer den Pfad ändert
            Vars.pdf_path = TB_pdfPath.Text;
            // Like the backup path, this saves once for every keystroke.
            save();
        }

        private void import_old_btn_Click(object sender, RoutedEventArgs e)
        {
            //Logik in den Importbutton zu integrieren in dem man zuerst einen Ordner auswählen muss
            System.Windows.Forms.FolderBrowserDialog Dialog1 = new System.Windows.Forms.FolderBrowserDialog();
            Dialog1.Description = "Choose Import Folder";


            MessageBox_Win messageBox_Win = new MessageBox_Win("Please make sure that you select an AppData folder, otherwise it will not work!\n" +
                "Please note that you can no longer open the app data of an older version, which is now to be imported, with an older version of the app," +
                " as this will damage the app data! ", "Note on importing");
            messageBox_Win.ShowDialog();
            if (Dialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The flow is the same as import_btn_Click; only the notice text and the true
                // passed to Import differ.
                DataHandler.Import(Dialog1.SelectedPath, true);
            }
        }

        private void CHB_pdf_op_Click(object sender, RoutedEventArgs e)
        {
            //Aktualisiert die jeweils andere Variable und speichert sie wenn das Häkchen gesetzt ist
            if (CHB_pdf_op.IsChecked == true)
            {
                Vars.openPDFPath = false;
            }
            else
            {
                Vars.openPDFPath = true;
            }
            save();
        }
    }
}
