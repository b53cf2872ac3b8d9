/*
 * Shows a modal message with the given caption and text; the OK button only closes the window and
 * returns no result.
 */
using System.Windows;

namespace FinanzApp
{
    /// <summary>
    /// Interaktionslogik für MessageBox_Win.xaml
    /// </summary>
    public partial class MessageBox_Win : Window
    {
        public MessageBox_Win(string text, string title)
        {
            InitializeComponent();
            this.Title = title;
            TB_text.Text = text;
        }

        private void ok_btn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
