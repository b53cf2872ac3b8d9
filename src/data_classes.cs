using System;
using System.Windows;
using System.Windows.Media;

// Module contains all classes who are necessary for Listviews etc.
namespace FinanzApp
{
    internal class month_list_content // Class for month list entry
    {
        public string img_path { get; set; } // img path
        public string month { get; set; } // month/year
        public string result { get; set; } // saving of result
    }
    internal class month_edit_list_content
    {
        public string Date { get; set; }
        public int Number { get; set; }
        public string Text { get; set; }
        public string Category { get; set; }
        public float MoneyIn { get; set; }
        public float MoneyOut { get; set; }
        public string linkedwith { get; set; }
    }
    internal class pie_diagram_content
    {
        public float Percentage { get; set; }
        public string Title { get; set; }
        public Brush ColorBrush { get; set; }
    }
    internal class debts_list_content // Class for credit entry
    {
        public DateTime date { get; set; } // date of the entry
        public DateTime to_date { get; set; } // due date
        public int free_days { get; set; }
        public string description { get; set; }
        public float to_pay { get; set; }
        public float payed { get; set; }
        public float total { get; set; }
    }
}
