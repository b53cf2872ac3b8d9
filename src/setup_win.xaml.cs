/*
 * Collects the starting account balance. The window closes only once the text box holds a number
 * that double.Parse accepts, and then the balance, a cleared setup_win_open flag and today's date
 * go into Vars and are saved.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace FinanzApp
{
    /// <summary>
    /// Interaktionslogik für setup_win.xaml
    /// </summary>
    public partial class setup_win : Window
    {
        public setup_win()
        {
            InitializeComponent();
        }

        private void close_btn_Click(object sender, RoutedEventArgs e)
        {
            //Nur ins Hauptfenster schließen wenn das Textfeld gefüllt ist
            if (TB_balance.Text != "")
            {
                //Überprüft vorhandene Zeichen des Saldos
                try
                {
                    // double.Parse uses the current culture, so with a comma as decimal separator
                    // "1234,56" gives 1234.56, while "12a" or text made only of spaces throws and
                    // is caught below.
                    Vars.acc_balance_start = double.Parse(TB_balance.Text);
                    Vars.setup_win_open = false;
                    // .Date drops the time of day and keeps midnight of the current date.
                    Vars.setup_date = DateTime.Now.Date;
                    DataHandler.save();
                    // Close runs only after save succeeds, so a failed parse keeps the window
                    // open.
                    Close();
                }
                catch (Exception h)
                {
                    MessageBox_Win mbw = new MessageBox_Win("Keine Sonderzeichen! Nur Ziffern und Kommas!" + h.Message, "Aktion konnte nicht ausgeführt werden");
                    mbw.ShowDialog();
                    // The box is cleared, so the whole value must be typed again.
                    TB_balance.Text = "";
                }

                

            }
            else
            {
                //Wenns das Textfeld leer ist, dann muss er es ausfüllen
                MessageBox_Win mbw = new MessageBox_Win("Bitte geben sie ihren Kontostand vom Ende des letzten Monats ein!", "Aktion konnte nicht ausgeführt werden");
                mbw.ShowDialog();
            }
        }
    }
}
