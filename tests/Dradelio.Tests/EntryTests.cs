/*
 * Checks the month entry files through DataHandler. Saving and loading keep every field and the
 * order, and a month without a file loads as an empty list. The repair step rewrites old six-line
 * entries with a linkedwith of "---" and leaves a file it cannot read unchanged. The import copy
 * appends the imported lines to a local file of the same name. Each test runs in its own empty
 * working folder from TempFolderTest.
 */
using System.IO;
using System.Linq;
using FinanzApp;
using Xunit;

namespace Dradelio.Tests
{
    public class EntryTests : TempFolderTest
    {
        [Fact]
        public void Saved_entries_load_back_and_a_new_month_loads_empty()
        {
            // Number 2 is added before number 1, so the assertion also shows that loading keeps
            // the file order and does not sort.
            Vars.month_edit_list.Add(new month_edit_list_content { Date = "02.03.2023", Number = 2, Text = "Tilgung", Category = "Finanzierungen", MoneyIn = 0, MoneyOut = 99.5f, linkedwith = "Auto" });
            Vars.month_edit_list.Add(new month_edit_list_content { Date = "01.03.2023", Number = 1, Text = "Lohn", Category = "Lohn & Gehalt", MoneyIn = 2500.25f, MoneyOut = 0, linkedwith = "---" });
            DataHandler.save_edit_list("März 2023.entry");
            Vars.month_edit_list.Clear();

            DataHandler.load_create_edit_list("März 2023.entry");

            Assert.Collection(Vars.month_edit_list,
                e => Assert.Equal(("02.03.2023", 2, "Tilgung", "Finanzierungen", 0f, 99.5f, "Auto"), (e.Date, e.Number, e.Text, e.Category, e.MoneyIn, e.MoneyOut, e.linkedwith)),
                e => Assert.Equal(("01.03.2023", 1, "Lohn", "Lohn & Gehalt", 2500.25f, 0f, "---"), (e.Date, e.Number, e.Text, e.Category, e.MoneyIn, e.MoneyOut, e.linkedwith)));

            // No April file exists in the fresh folder, so this call must drop the March entries
            // still in the list and leave it empty.
            DataHandler.load_create_edit_list("April 2023.entry");
            Assert.Empty(Vars.month_edit_list);
        }

        [Fact]
        public void Repair_turns_old_six_line_entries_into_the_current_form()
        {
            // the old form has no line for linkedwith
            string file = @"CalvoRioApp\Appdata\Entries\" + "Mai 2022.entry";
            // Six lines per entry: date, number, text, category, money in and money out, so two
            // entries make twelve lines.
            File.WriteAllLines(file, new[] {
                "03.05.2022", "2", "Miete", "Haushalt", 0f.ToString(), 700.5f.ToString(),
                "01.05.2022", "1", "Gehalt", "Lohn & Gehalt", 1800f.ToString(), 0f.ToString() });

            // Repair_load reads the old form and Repair_save writes it back in the current form,
            // which the normal loader can then read.
            DataHandler.Repair_load(file);
            DataHandler.Repair_save(file);
            DataHandler.load_create_edit_list("Mai 2022.entry");

            Assert.Collection(Vars.month_edit_list,
                e => Assert.Equal(("03.05.2022", 2, "Miete", "Haushalt", 0f, 700.5f, "---"), (e.Date, e.Number, e.Text, e.Category, e.MoneyIn, e.MoneyOut, e.linkedwith)),
                e => Assert.Equal(("01.05.2022", 1, "Gehalt", "Lohn & Gehalt", 1800f, 0f, "---"), (e.Date, e.Number, e.Text, e.Category, e.MoneyIn, e.MoneyOut, e.linkedwith)));
        }

        [Fact]
        public void Repair_leaves_a_file_it_cannot_read_and_carries_nothing_into_the_next()
        {
            // a file already in the current form does not parse as the old form
            string current = @"CalvoRioApp\Appdata\Entries\" + "Juni 2022.entry";
            string[] current_lines = {
                "02.06.2022", "2", "Rad", "Hobby & Freizeit", 0f.ToString(), 30f.ToString(), "---",
                "01.06.2022", "1", "Gehalt", "Lohn & Gehalt", 1800f.ToString(), 0f.ToString(), "---" };
            File.WriteAllLines(current, current_lines);
            string old = @"CalvoRioApp\Appdata\Entries\" + "Juli 2022.entry";
            File.WriteAllLines(old, new[] { "01.07.2022", "1", "Miete", "Haushalt", 0f.ToString(), 700f.ToString() });

            // The unreadable file is repaired first and the old one second, so anything left over
            // from the first would show up in the second.
            DataHandler.Repair_load(current);
            DataHandler.Repair_save(current);
            DataHandler.Repair_load(old);
            DataHandler.Repair_save(old);

            Assert.Equal(current_lines, File.ReadAllLines(current));
            DataHandler.load_create_edit_list("Juli 2022.entry");
            // The July file holds exactly its one entry, with nothing from the June file mixed in.
            Assert.Equal("Miete", Assert.Single(Vars.month_edit_list).Text);
        }

        [Fact]
        public void Import_copy_joins_an_entry_file_that_both_sides_hold()
        {
            string[] imported = { "01.05.2022", "1", "Rad", "Hobby & Freizeit", 0f.ToString(), 30f.ToString(), "---" };
            string[] local = { "02.05.2022", "1", "Miete", "Haushalt", 0f.ToString(), 700f.ToString(), "---" };
            Directory.CreateDirectory(Path.Combine("import", "Entries"));
            File.WriteAllLines(Path.Combine("import", "Entries", "Mai 2022.entry"), imported);
            Directory.CreateDirectory(Path.Combine("local", "Entries"));
            File.WriteAllLines(Path.Combine("local", "Entries", "Mai 2022.entry"), local);

            // The third argument is true; when both sides hold the file, the result has the
            // imported lines first and then the local ones.
            DataHandler.CopyDirectory("import", "local", true);

            Assert.Equal(imported.Concat(local), File.ReadAllLines(Path.Combine("local", "Entries", "Mai 2022.entry")));
        }
    }
}
