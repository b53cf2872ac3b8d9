using System;
using System.Collections.Generic;
using System.Windows.Media;

// Module contains all global variables of the app
namespace FinanzApp
{
    internal class Vars
    {
        public static List<month_list_content> month_list = new List<month_list_content>(); // list of all months
        public static List<month_edit_list_content> month_edit_list = new List<month_edit_list_content>(); // entries of the opened month
        public static List<month_edit_list_content> month_edit_sort_list = new List<month_edit_list_content>(); // entries of one category
        public static List<debts_list_content> current_debts_list = new List<debts_list_content>(); // open credits
        public static List<debts_list_content> finished_debts = new List<debts_list_content>(); // payed credits

        public static bool darkmode = false;
        public static bool setup_win_open = true; // first start asks for the account balance
        public static bool isGridView = false;
        public static bool ud_one_one = false; // changelog shown
        public static bool beta_features_activated = false;
        public static bool openPDFPath = false;

        public static double acc_balance_start = 0;
        public static double acc_balance = 0;
        public static double pos_y = 0;
        public static DateTime setup_date = new DateTime(2022, 1, 1);

        public static int bu_frequency = -1; // -1 = never
        public static int bu_time = -1;
        public static int currentindex = 0; // index of the opened month

        public static string backup_path = System.IO.Path.Combine("CalvoRioApp", "BackUps");
        public static string pdf_path = System.IO.Path.Combine("CalvoRioApp", "Exports");
        public static string getMonth = ""; // month that is opened in month_edit_list

        // colors of the current mode, set at start
        public static Brush fgc;
        public static Brush bgc;
        public static Brush bgc_el;
    }
}
