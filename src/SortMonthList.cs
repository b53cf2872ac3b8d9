/*
 * Turns chart entries whose Header reads like "März 2023" into items that hold the month name,
 * year and value. It returns them ordered by year and then by calendar month, mapping month names
 * to numbers through the German Months table that each instance builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FinanzApp
{
    class SortMonthList
    {
        public string Month { get; set; }

        public IDictionary<string, int> Months { get; set; }

        public int Year { get; set; }

        public double Value { get; set; }
        private string _monthAndYear;

        public string MonthYear
        {
            get => Month + " " + Year;
            set => _monthAndYear = value;
        }

        public SortMonthList()
        {
            // Every instance builds this table, including each item created in SortMonthAndYear,
            // because MonthInteger is called on the item itself.
            Months = new Dictionary<string, int>();
            Months.Add("Januar", 1);
            Months.Add("Februar", 2);
            Months.Add("März", 3);
            Months.Add("April", 4);
            Months.Add("Mai", 5);
            Months.Add("Juni", 6);
            Months.Add("Juli", 7);
            Months.Add("August", 8);
            Months.Add("September", 9);
            Months.Add("Oktober", 10);
            Months.Add("November", 11);
            Months.Add("Dezember", 12);


        }

        public int MonthInteger(string month)
        {
            if (Months.ContainsKey(month))
            {
                return Months[month];
            }
            // Names not in the table count as 1 and sort with January. Because the lookup is
            // case-sensitive, this includes "Jan" and "märz".
            return 1;
        }

        //Sortieren der Liste ausgehend vom Year danch dem Months
        public List<SortMonthList> SortMonthAndYear(List<ColumnChart_Content> _monthYearList)
        {
            List<SortMonthList> SortedMonth = new List<SortMonthList>();

            // Example: "Januar 2023", "Dezember 2022" and "März 2022" come out as März 2022,
            // Dezember 2022, Januar 2023. OrderBy is stable, so entries with the same month and
            // year keep their input order.
            foreach (var month in _monthYearList)
            {
                // For "März 2023", IndexOf(' ') is 4, so Month is "März" and the last four
                // characters give Year 2023. A header without a space makes Substring throw, and a
                // non-numeric ending makes Convert.ToInt32 throw.
                var i = new SortMonthList
                {
                    Month = month.Header.Substring(0, month.Header.IndexOf(' ')),
                    Year = Convert.ToInt32(month.Header.Substring(Math.Max(0, month.Header.Length - 4))),
                    Value = month.Value
                };
                SortedMonth.Add(i);
            }
            //Sortiert nach Year, danach nach Month
            return SortedMonth.OrderBy(y => y.Year).ThenBy(m => m.MonthInteger(m.Month)).ToList();
        }
    }
}
