/*
 * Maps the JSON version record for the main and develop lines, and fills the changelog window with
 * fixed text.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Net.Http;
using System.Windows.Forms;
using System.Windows;

namespace FinanzApp
{
    class VersionInfo
    {
        /// <summary>
        /// A missing key leaves the property null.
        /// </summary>
        [JsonPropertyName("main")]
        public string Main { get; set; }

        [JsonPropertyName("develop")]
        public string Develop { get; set; }
    }

    /// <summary>
    /// Interaktionslogik für cl_win.xaml
    /// </summary>
    public partial class cl_win : Window
    {
        public cl_win()
        {
            InitializeComponent();
            // Runs after InitializeComponent, which creates TB_cl from the XAML.
            TB_cl.Text = "Neuigkeiten:\n" +
                         "- ...\n" +
                         "\n" +
                         "\n" +
                         "Fixes & Änderungen:\n" +
                         "- updated links";
        }
    }
}
