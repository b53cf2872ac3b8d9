/*
 * Builds MigraDoc documents with DataHandler.CreateDocument and reads the table text back to check
 * the month and year exports. SaveMonth registers a month in Vars.month_list and saves its entry
 * file for CreateDocument to read. TableRows flattens the single table into cell strings.
 */
using System.Collections.Generic;
using System.Linq;
using FinanzApp;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using Xunit;

namespace Dradelio.Tests
{
    public class PdfExportTests : TempFolderTest
    {
        private static void SaveMonth(string month, params (string text, float m_in, float m_out)[] entries)
        {
            Vars.month_list.Add(new month_list_content { month = month, result = "0€" });
            // Clearing first keeps the entries of an earlier SaveMonth call out of this month's
            // file.
            Vars.month_edit_list.Clear();
            foreach (var entry in entries)
            {
                Vars.month_edit_list.Add(new month_edit_list_content { Date = "01.01.2000", Text = entry.text, Category = "Sonstiges", MoneyIn = entry.m_in, MoneyOut = entry.m_out, linkedwith = "---" });
            }
            DataHandler.save_edit_list(month + ".entry");
        }

        // the text of each cell, row by row, without the heading row
        private static List<string[]> TableRows(Document document)
        {
            // Single() fails the test if the first section holds no table or more than one.
            Table table = document.Sections[0].Elements.OfType<Table>().Single();
            return table.Rows.Cast<Row>().Skip(1).Select(row => row.Cells.Cast<Cell>().Select(cell =>
                string.Concat(cell.Elements.OfType<Paragraph>().SelectMany(p => p.Elements.OfType<Text>()).Select(t => t.Content))).ToArray()).ToList();
        }

        [Fact]
        public void Month_export_has_a_row_per_entry_and_the_sums()
        {
            SaveMonth("März 2023", ("Lohn", 2000.5f, 0), ("Miete", 0, 700.25f), ("Essen", 0, 50.1f));

            List<string[]> rows = TableRows(new DataHandler().CreateDocument(false, "März 2023"));

            Assert.Equal(4, rows.Count);
            Assert.Equal(new[] { "01.01.2000", "Miete", 0f + "€", 700.25f + "€" }, rows[1]);
            // Four rows are the three entries plus the sum row: 2000.5 in, and 0 + 700.25 + 50.1 =
            // 750.35 out, with an empty text cell.
            Assert.Equal(new[] { "Gesamt", "", 2000.5 + "€", 750.35f + "€" }, rows[3]);
        }

        [Fact]
        public void Year_export_holds_only_that_years_months_each_under_its_heading()
        {
            SaveMonth("Januar 2023", ("Lohn", 100, 0));
            SaveMonth("Dezember 2022", ("Alt", 0, 5));
            SaveMonth("Februar 2023", ("Rad", 0, 30), ("Bahn", 0, 20));

            List<string[]> rows = TableRows(new DataHandler().CreateDocument(true, "2023"));

            // Rows with the fixed date are entries and are named by their text; the others are
            // month headings or sums. February comes before January, and December 2022 is left
            // out.
            Assert.Equal(new[] { "Februar 2023", "Rad", "Bahn", "Gesamt", "Januar 2023", "Lohn", "Gesamt" },
                rows.Select(row => row[0] == "01.01.2000" ? row[1] : row[0]));
            Assert.Equal(50 + "€", rows[3][3]);
            Assert.Equal(100 + "€", rows[6][2]);
        }
    }
}
