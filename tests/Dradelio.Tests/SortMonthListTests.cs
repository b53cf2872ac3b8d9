/*
 * Checks SortMonthList.SortMonthAndYear on headers of the form "month year". The result is ordered
 * by year and then by German calendar month, and a month name it does not know ranks as January.
 */
using System.Collections.Generic;
using System.Linq;
using FinanzApp;
using Xunit;

namespace Dradelio.Tests
{
    public class SortMonthListTests
    {
        private static List<string> Sort(params string[] headers)
        {
            List<ColumnChart_Content> list = headers.Select(h => new ColumnChart_Content { Header = h, Value = 0 }).ToList();
            return new SortMonthList().SortMonthAndYear(list).Select(m => m.MonthYear).ToList();
        }

        [Fact]
        public void Months_sort_by_year_then_calendar_month()
        {
            // The input is out of order in both year and month.
            Assert.Equal(new[] { "Dezember 2022", "Januar 2023", "März 2023" }, Sort("März 2023", "Dezember 2022", "Januar 2023"));
        }

        [Fact]
        public void Unknown_month_name_sorts_as_january()
        {
            Assert.Equal(new[] { "Jan 2023", "Februar 2023" }, Sort("Februar 2023", "Jan 2023"));
        }
    }
}
