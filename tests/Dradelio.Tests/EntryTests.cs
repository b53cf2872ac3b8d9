using System.IO;
using FinanzApp;
using Xunit;

namespace Dradelio.Tests
{
    public class EntryTests : TempFolderTest
    {
        [Fact]
        public void Saved_entries_load_back_and_a_new_month_loads_empty()
        {
            Vars.month_edit_list.Add(new month_edit_list_content { Date = "02.03.2023", Number = 2, Text = "Tilgung", Category = "Finanzierungen", MoneyIn = 0, MoneyOut = 99.5f, linkedwith = "Auto" });
            Vars.month_edit_list.Add(new month_edit_list_content { Date = "01.03.2023", Number = 1, Text = "Lohn", Category = "Lohn & Gehalt", MoneyIn = 2500.25f, MoneyOut = 0, linkedwith = "---" });
            DataHandler.save_edit_list("März 2023.entry");
            Vars.month_edit_list.Clear();

            DataHandler.load_create_edit_list("März 2023.entry");

            Assert.Collection(Vars.month_edit_list,
                e => Assert.Equal(("02.03.2023", 2, "Tilgung", "Finanzierungen", 0f, 99.5f, "Auto"), (e.Date, e.Number, e.Text, e.Category, e.MoneyIn, e.MoneyOut, e.linkedwith)),
                e => Assert.Equal(("01.03.2023", 1, "Lohn", "Lohn & Gehalt", 2500.25f, 0f, "---"), (e.Date, e.Number, e.Text, e.Category, e.MoneyIn, e.MoneyOut, e.linkedwith)));

            DataHandler.load_create_edit_list("April 2023.entry");
            Assert.Empty(Vars.month_edit_list);
        }

        [Fact]
        public void Repair_turns_old_six_line_entries_into_the_current_form()
        {
            // the old form has no line for linkedwith
            string file = @"CalvoRioApp\Appdata\Entries\" + "Mai 2022.entry";
            File.WriteAllLines(file, new[] {
                "03.05.2022", "2", "Miete", "Haushalt", 0f.ToString(), 700.5f.ToString(),
                "01.05.2022", "1", "Gehalt", "Lohn & Gehalt", 1800f.ToString(), 0f.ToString() });

            DataHandler.Repair_load(file);
            DataHandler.Repair_save(file);
            DataHandler.load_create_edit_list("Mai 2022.entry");

            Assert.Collection(Vars.month_edit_list,
                e => Assert.Equal(("03.05.2022", 2, "Miete", "Haushalt", 0f, 700.5f, "---"), (e.Date, e.Number, e.Text, e.Category, e.MoneyIn, e.MoneyOut, e.linkedwith)),
                e => Assert.Equal(("01.05.2022", 1, "Gehalt", "Lohn & Gehalt", 1800f, 0f, "---"), (e.Date, e.Number, e.Text, e.Category, e.MoneyIn, e.MoneyOut, e.linkedwith)));
        }
    }
}
