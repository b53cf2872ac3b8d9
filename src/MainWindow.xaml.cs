using PdfSharp.Fonts;
using System;
using System.Windows;
using System.Windows.Media;

namespace FinanzApp
{
    /// <summary>
    /// Interaktionslogik für MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();

            //Ordner und Dateien anlegen, dann Variablen und Listen laden
            DataHandler.create();
            DataHandler.load_vars();
            DataHandler.load();

            //Beim ersten Start nach dem Kontostand fragen
            if (Vars.setup_win_open == true)
            {
                setup_win Dialog = new setup_win();
                Dialog.ShowDialog();
            }

            //Neuigkeiten einmal nach dem Update zeigen
            if (Vars.ud_one_one == false)
            {
                cl_win changelog = new cl_win();
                changelog.ShowDialog();
                Vars.ud_one_one = true;
                DataHandler.save();
            }

            //Automatisches BackUp nach der Häufigkeit aus den Einstellungen
            DataHandler.AutoBackUp();

            //Schriften für den PDF Export
            GlobalFontSettings.FontResolver = new PDFFontResolver();

            //Farben wie in den Einstellungen (CHB_dm_Click) setzen
            if (Vars.darkmode == true)
            {
                Vars.fgc = Brushes.White;
                Vars.bgc = new SolidColorBrush(Color.FromRgb(34, 34, 34));
                Vars.bgc_el = new SolidColorBrush(Color.FromRgb(48, 48, 48));
            }
            else
            {
                Vars.fgc = Brushes.Black;
                Vars.bgc = Brushes.White;
                Vars.bgc_el = new SolidColorBrush(Color.FromRgb(245, 245, 245));
            }
            checkMode();

            main_frame.Navigate(new Uri("month_list.xaml", UriKind.Relative));
        }

        public void checkMode() // takes the colors of the current mode
        {
            Background = Vars.bgc;
            SP_nav.Background = Vars.bgc_el;
            month_btn.Foreground = Vars.fgc;
            stats_btn.Foreground = Vars.fgc;
            credits_btn.Foreground = Vars.fgc;
            settings_btn.Foreground = Vars.fgc;
        }

        public static void close() // ends the app, e.g. after import
        {
            Application.Current.Shutdown();
        }

        private void month_btn_Click(object sender, RoutedEventArgs e)
        {
            main_frame.Navigate(new Uri("month_list.xaml", UriKind.Relative));
        }

        private void stats_btn_Click(object sender, RoutedEventArgs e)
        {
            main_frame.Navigate(new Uri("stats.xaml", UriKind.Relative));
        }

        private void credits_btn_Click(object sender, RoutedEventArgs e)
        {
            main_frame.Navigate(new Uri("credits.xaml", UriKind.Relative));
        }

        private void settings_btn_Click(object sender, RoutedEventArgs e)
        {
            main_frame.Navigate(new Uri("settings.xaml", UriKind.Relative));
        }
    }
}
