/*
 * Gives each test its own empty temporary working folder and checks DataHandler's start-up steps
 * there: saving and reading back all settings, months and credits, the backup countdown, and
 * reading settings that break off at an unreadable line. Tests run one after another because they
 * change the process-wide current directory and the static lists in Vars.
 */
using System;
using System.IO;
using FinanzApp;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Dradelio.Tests
{
    /// <summary>
    /// Jeder Test arbeitet in einem eigenen leeren Arbeitsordner, da DataHandler relative Pfade nutzt.
    /// </summary>
    public abstract class TempFolderTest : IDisposable
    {
        /// <summary>
        /// Dispose returns to this folder before it deletes the temporary one.
        /// </summary>
        private readonly string old_dir = Directory.GetCurrentDirectory();
        /// <summary>
        /// A new GUID for each test instance gives every test a folder of its own.
        /// </summary>
        private readonly string temp_dir = Path.Combine(Path.GetTempPath(), "dradelio_" + Guid.NewGuid().ToString("N"));

        protected TempFolderTest()
        {
            Directory.CreateDirectory(temp_dir);
            Directory.SetCurrentDirectory(temp_dir);
            // Only four of the lists are reset; the scalar settings in Vars keep whatever an
            // earlier test set, so tests that rely on them set them first.
            Vars.month_list.Clear();
            Vars.month_edit_list.Clear();
            Vars.current_debts_list.Clear();
            Vars.finished_debts.Clear();
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(old_dir);
            Directory.Delete(temp_dir, true);
        }
    }

    public class StartTests : TempFolderTest
    {
        [Fact]
        public void Save_then_load_brings_back_vars_months_and_credits()
        {
            DataHandler.create();
            Vars.darkmode = true;
            Vars.acc_balance_start = 1234.5;
            Vars.setup_win_open = false;
            Vars.setup_date = new DateTime(2023, 3, 15);
            Vars.isGridView = true;
            Vars.pos_y = 42;
            Vars.ud_one_one = true;
            Vars.beta_features_activated = true;
            Vars.bu_frequency = 5;
            Vars.backup_path = "bu_folder";
            Vars.bu_time = 3;
            Vars.pdf_path = "pdf_folder";
            Vars.openPDFPath = true;
            Vars.month_list.Add(new month_list_content { img_path = "Images/Bild_März.jpg", month = "März 2023", result = "12,5€" });
            Vars.current_debts_list.Add(new debts_list_content { date = new DateTime(2023, 3, 1), to_date = new DateTime(2023, 6, 1), free_days = 92, description = "Auto", to_pay = 300.5f, payed = 200, total = 500.5f });
            Vars.finished_debts.Add(new debts_list_content { date = new DateTime(2022, 1, 2), to_date = new DateTime(2022, 2, 2), free_days = 31, description = "Rad", to_pay = 0, payed = 80, total = 80 });
            DataHandler.save();

            // Every value is reset to something other than what was saved, so each assertion below
            // can only pass if loading restored it.
            Vars.darkmode = false;
            Vars.acc_balance_start = 0;
            Vars.setup_win_open = true;
            Vars.setup_date = new DateTime(2022, 1, 1);
            Vars.isGridView = false;
            Vars.pos_y = 0;
            Vars.ud_one_one = false;
            Vars.beta_features_activated = false;
            Vars.bu_frequency = -1;
            Vars.backup_path = "";
            Vars.bu_time = -1;
            Vars.pdf_path = "";
            Vars.openPDFPath = false;
            Vars.month_list.Clear();
            Vars.current_debts_list.Clear();
            Vars.finished_debts.Clear();
            // Called in the same order as in MainWindow's constructor.
            DataHandler.load_vars();
            DataHandler.load();

            Assert.True(Vars.darkmode);
            Assert.Equal(1234.5, Vars.acc_balance_start);
            Assert.False(Vars.setup_win_open);
            Assert.Equal(new DateTime(2023, 3, 15), Vars.setup_date);
            Assert.True(Vars.isGridView);
            Assert.Equal(42, Vars.pos_y);
            Assert.True(Vars.ud_one_one);
            Assert.True(Vars.beta_features_activated);
            Assert.Equal(5, Vars.bu_frequency);
            Assert.Equal("bu_folder", Vars.backup_path);
            Assert.Equal(3, Vars.bu_time);
            Assert.Equal("pdf_folder", Vars.pdf_path);
            Assert.True(Vars.openPDFPath);
            month_list_content month = Assert.Single(Vars.month_list);
            Assert.Equal(("Images/Bild_März.jpg", "März 2023", "12,5€"), (month.img_path, month.month, month.result));
            debts_list_content debt = Assert.Single(Vars.current_debts_list);
            Assert.Equal((new DateTime(2023, 3, 1), new DateTime(2023, 6, 1), 92, "Auto", 300.5f, 200f, 500.5f),
                (debt.date, debt.to_date, debt.free_days, debt.description, debt.to_pay, debt.payed, debt.total));
            debts_list_content finished = Assert.Single(Vars.finished_debts);
            Assert.Equal(("Rad", 0f, 80f, 80f, 31), (finished.description, finished.to_pay, finished.payed, finished.total, finished.free_days));
        }

        [Fact]
        public void AutoBackUp_counts_starts_down_and_backs_up_at_zero()
        {
            Vars.backup_path = "bu_folder";
            // With a frequency of -1 no backup runs and bu_time stays unchanged.
            Vars.bu_frequency = -1;
            Vars.bu_time = -1;
            DataHandler.AutoBackUp();
            Assert.Equal(-1, Vars.bu_time);
            Assert.False(Directory.Exists("bu_folder"));

            Vars.bu_frequency = 5;
            Vars.bu_time = 2;
            DataHandler.AutoBackUp();
            Assert.Equal(1, Vars.bu_time);
            Assert.False(Directory.Exists("bu_folder"));

            // This call reaches zero: it makes one backup that holds an Appdata folder and resets
            // bu_time to the frequency, 5.
            DataHandler.AutoBackUp();
            Assert.Equal(5, Vars.bu_time);
            Assert.Single(Directory.GetDirectories("bu_folder", "Appdata", SearchOption.AllDirectories));
            // Setting 0 and reloading shows that the reset value 5 was also saved to disk, not
            // only held in Vars.
            Vars.bu_time = 0;
            DataHandler.load_vars();
            Assert.Equal(5, Vars.bu_time);
        }

        [Fact]
        public void Load_vars_keeps_what_it_read_before_a_bad_line()
        {
            Vars.darkmode = false;
            Vars.acc_balance_start = 0;
            Vars.setup_win_open = true;
            Vars.bu_frequency = -1;
            // The first two lines are valid (darkmode True, acc_balance_start 99.5), and the third
            // is no bool, so reading stops there.
            File.WriteAllLines(@"CalvoRioApp\AppData\AppData.lss", new[] { "True", 99.5.ToString(), "kein bool", "False" });

            DataHandler.load_vars();

            Assert.True(Vars.darkmode);
            Assert.Equal(99.5, Vars.acc_balance_start);
            // setup_win_open and every later value keep their earlier values, even though the
            // fourth line holds a valid False.
            Assert.True(Vars.setup_win_open);
            Assert.Equal(-1, Vars.bu_frequency);
        }
    }
}
