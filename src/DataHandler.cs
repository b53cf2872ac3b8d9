/*
 * Stores the app's settings, month list, debt lists and per-month entry files as plain text with
 * one value per line, and exports entries to PDF with MigraDoc. The static methods read into and
 * write from the shared lists and fields on Vars. Each reader must take the same number of lines
 * per record as its writer: 13 settings lines, 3 per month, 7 per debt and 7 per entry. Backups
 * and imports go through CopyDirectory, which merges list files by joining their text. The PDF
 * export builds a Document in instance fields through DefineStyles, CreatePage and FillContent, in
 * that order. Most failures are caught and only written to the console.
 */
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Shapes;
using MigraDoc.DocumentObjectModel.Tables;
using MigraDoc.Rendering;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace FinanzApp
{
    /// <summary>
    /// Mostly static file helpers around the shared Vars state. The PDF methods are instance
    /// methods, because they share the document and table fields across several steps.
    /// </summary>
    internal class DataHandler
    {

        /// <summary>
        /// Relative root folder, so every path here resolves against the process's current working
        /// directory.
        /// </summary>
        private const string path = "CalvoRioApp";
        /// <summary>
        /// Scratch list used only by Repair_load and Repair_save, which must run as a pair on the
        /// same file.
        /// </summary>
        private static List<month_edit_list_content> repair_list = new List<month_edit_list_content>();

        /// <summary>
        /// Reads a six-line-per-record entry file, the layout without the linkedwith line, into
        /// repair_list. A parse failure in any record empties the list, so the following
        /// Repair_save leaves the file untouched.
        /// </summary>
        public static void Repair_load(string file)
        {
            // Clears entries from any earlier repair, so records from two files never mix.
            repair_list.Clear();
            try
            {
                using StreamReader sr = new StreamReader(file);
                // Takes six lines per loop pass. A trailing partial record makes ReadLine return
                // null, the parse throws, and the catch empties the list.
                while(sr.EndOfStream == false) {
                    repair_list.Add(new month_edit_list_content
                    {
                        Date = sr.ReadLine(),
                        Number = int.Parse(sr.ReadLine()),
                        Text = sr.ReadLine(),
                        Category = sr.ReadLine(),
                        MoneyIn = float.Parse(sr.ReadLine()),
                        MoneyOut = float.Parse(sr.ReadLine()),
                    });
                }
                sr.Close();
            }
            catch (Exception ex)
            {
                repair_list.Clear(); // a file that does not load is left as it is
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Rewrites the file from repair_list, emitting seven lines per record. The seventh line is
        /// "---", which fills the linkedwith slot that load_create_edit_list reads as a record's
        /// last line.
        /// </summary>
        public static void Repair_save(string file) {
            // An empty list means Repair_load failed or found nothing. Returning here stops an
            // empty list from overwriting the file.
            if (repair_list.Count == 0) return;
            try
            {
                // StreamWriter with a bare path replaces the file's content instead of appending.
                StreamWriter sw = new StreamWriter(file);
                for(int i = 0; i < repair_list.Count; i++)
                {
                    sw.WriteLine(repair_list[i].Date);
                    sw.WriteLine(repair_list[i].Number);
                    sw.WriteLine(repair_list[i].Text);
                    sw.WriteLine(repair_list[i].Category);
                    sw.WriteLine(repair_list[i].MoneyIn);
                    sw.WriteLine(repair_list[i].MoneyOut);
                    // This line turns the six-line record into the seven-line layout. Removing it
                    // would shift every later record by one line when the file is read.
                    sw.WriteLine("---");
                }
                sw.Close();
                // Cleared after a successful write, so the next Repair_save without a fresh
                // Repair_load does nothing.
                repair_list.Clear();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Builds the folder tree and four empty data files if they are missing, and can be run
        /// repeatedly. Existing folders and files are only reported, never touched. One exception
        /// ends the remaining steps.
        /// </summary>
        public static void create()
        {
            try
            {
                // The AppData folder has to exist first, because Entries and Debts and the files
                // below are created inside it.
                string path_appdata = System.IO.Path.Combine(DataHandler.path, "AppData");
                if (!Directory.Exists(path_appdata))
                {
                    System.IO.Directory.CreateDirectory(path_appdata);
                    Console.WriteLine("Ordner " + path_appdata + " erstellt");
                }
                else
                {
                    Console.WriteLine("Ordner " + path_appdata + " existiert bereits");
                }

                // CreateDirectory creates missing parent folders as well, so this works even when
                // the earlier step was skipped.
                string path_entries = System.IO.Path.Combine(@"CalvoRioApp\AppData", "Entries");
                if (!Directory.Exists(path_entries))
                {
                    System.IO.Directory.CreateDirectory(path_entries);
                    Console.WriteLine("Ordner (Entries) erstellt");
                }
                else
                {
                    Console.WriteLine("Ordner (Entries) existiert bereits");
                }

                string path_debts = System.IO.Path.Combine(@"CalvoRioApp\AppData", "Debts");
                if (!Directory.Exists(path_debts))
                {
                    System.IO.Directory.CreateDirectory(path_debts);
                    Console.WriteLine("Ordner (Debts) erstellt");
                }
                else
                {
                    Console.WriteLine("Ordner (Debts) existiert bereits");
                }

                string path_backup = System.IO.Path.Combine(DataHandler.path, "BackUps");
                if (!Directory.Exists(path_backup))
                {
                    System.IO.Directory.CreateDirectory(path_backup);
                    Console.WriteLine("Ordner (BackUps) erstellt");
                }
                else
                {
                    Console.WriteLine("Ordner (BackUps) existiert bereits");
                }

                string path_export = System.IO.Path.Combine(DataHandler.path, "Exports");
                if (!Directory.Exists(path_export))
                {
                    System.IO.Directory.CreateDirectory(path_export);
                    Console.WriteLine("Ordner (Exports) erstellt");
                }
                else
                {
                    Console.WriteLine("Ordner (Exports) existiert bereits");
                }

                string path_cache = System.IO.Path.Combine(DataHandler.path, "Cache");
                if (!Directory.Exists(path_cache))
                {
                    System.IO.Directory.CreateDirectory(path_cache);
                    Console.WriteLine("Ordner (Cache) erstellt");
                }
                else
                {
                    Console.WriteLine("Ordner (Cache) existiert bereits");
                }

                string file = "months.lss";
                string path_file = System.IO.Path.Combine(@"CalvoRioApp\AppData", file);
                if (!File.Exists(path_file))
                {
                    // File.Create returns an open stream. Closing it at once releases the handle,
                    // so later readers and writers can open the file.
                    File.Create(path_file).Close();
                    Console.WriteLine("months.lss erstellt");
                }
                else
                {
                    Console.WriteLine("months.lss existiert bereits");
                }

                string file1 = "AppData.lss";
                string path_file1 = System.IO.Path.Combine(@"CalvoRioApp\AppData", file1);
                if (!File.Exists(path_file1))
                {
                    File.Create(path_file1).Close();
                    Console.WriteLine("AppData.lss erstellt");
                }
                else
                {
                    Console.WriteLine("AppData.lss existiert bereits");
                }

                // The Debts folder is created above. Without it, File.Create here would throw and
                // the catch would skip the last file too.
                string file2 = "debts.lss";
                string path_file2 = System.IO.Path.Combine(@"CalvoRioApp\AppData\Debts", file2);
                if (!File.Exists(path_file2))
                {
                    File.Create(path_file2).Close();
                    Console.WriteLine("debts.lss erstellt");
                }
                else
                {
                    Console.WriteLine("debts.lss existiert bereits");
                }

                string file3 = "payed_debts.lss";
                string path_file3 = System.IO.Path.Combine(@"CalvoRioApp\AppData\Debts", file3);
                if (!File.Exists(path_file3))
                {
                    File.Create(path_file3).Close();
                    Console.WriteLine("payed_debts.lss erstellt");
                }
                else
                {
                    Console.WriteLine("payed_debts.lss existiert bereits");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Fehler: " + ex.Message);
            }
        }


        /// <summary>
        /// Writes all persistent state into four files, each overwritten in full. Each file has its
        /// own try block, so one failing write does not stop the others.
        /// </summary>
        public static void save()
        {
            try
            {
                // Thirteen lines in a fixed order. load_vars reads them back by position, so
                // adding, removing or reordering a line here must be matched there.
                StreamWriter sw = new StreamWriter(@"CalvoRioApp\AppData\AppData.lss");
                // Values are written with ToString in the current culture. The Parse calls in
                // load_vars also use the current culture, so the two agree on the same machine.
                sw.WriteLine(Vars.darkmode);
                Console.WriteLine("Vars.darkmode gespeichert");
                sw.WriteLine(Vars.acc_balance_start);
                Console.WriteLine("Vars.acc_balance_start gespeichert");
                sw.WriteLine(Vars.setup_win_open);
                Console.WriteLine("Vars.setup_win_open gespeichert");
                sw.WriteLine(Vars.setup_date);
                Console.WriteLine("Vars.setup_date gespeichert");
                sw.WriteLine(Vars.isGridView);
                Console.WriteLine("Vars.isGridView gespeichert");
                sw.WriteLine(Vars.pos_y);
                Console.WriteLine("pos_y gespeichert");
                sw.WriteLine(Vars.ud_one_one);
                Console.WriteLine("ud_one_one gespeichert");
                sw.WriteLine(Vars.beta_features_activated);
                Console.WriteLine("beta feature gespeichert");
                sw.WriteLine(Vars.bu_frequency);
                Console.WriteLine("bu_frequency gespeichert");
                sw.WriteLine(Vars.backup_path);
                Console.WriteLine("backup path gespeichert");
                sw.WriteLine(Vars.bu_time);
                Console.WriteLine("bu_time gespeichert");
                sw.WriteLine(Vars.pdf_path);
                Console.WriteLine("pdf_path gespeichert");
                sw.WriteLine(Vars.openPDFPath);
                Console.WriteLine("Vars gespeichert");
                sw.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Fehler beim speichern der Vars");
                Console.WriteLine(ex.Message);
            }

            try
            {

                // Three lines per month: image path, month name, result. The same order is used by
                // load.
                StreamWriter sw = new StreamWriter(@"CalvoRioApp\AppData\months.lss");
                for (int i = 0; i < Vars.month_list.Count; i++)
                {
                    sw.WriteLine(Vars.month_list[i].img_path);
                    sw.WriteLine(Vars.month_list[i].month);
                    sw.WriteLine(Vars.month_list[i].result);
                }
                sw.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            try
            {

                // Seven lines per debt. The same layout is used for finished debts below, and both
                // files are read back by load in this order.
                StreamWriter sw = new StreamWriter(@"CalvoRioApp\AppData\Debts\debts.lss");
                for(int i = 0;i < Vars.current_debts_list.Count; i++)
                {
                    sw.WriteLine(Vars.current_debts_list[i].payed);
                    sw.WriteLine(Vars.current_debts_list[i].to_pay);
                    sw.WriteLine(Vars.current_debts_list[i].total);
                    sw.WriteLine(Vars.current_debts_list[i].description);
                    sw.WriteLine(Vars.current_debts_list[i].date);
                    sw.WriteLine(Vars.current_debts_list[i].to_date);
                    sw.WriteLine(Vars.current_debts_list[i].free_days);
                }
                sw.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            try
            {

                StreamWriter sw = new StreamWriter(@"CalvoRioApp\AppData\Debts\payed_debts.lss");
                for (int i = 0; i < Vars.finished_debts.Count; i++)
                {
                    sw.WriteLine(Vars.finished_debts[i].payed);
                    sw.WriteLine(Vars.finished_debts[i].to_pay);
                    sw.WriteLine(Vars.finished_debts[i].total);
                    sw.WriteLine(Vars.finished_debts[i].description);
                    sw.WriteLine(Vars.finished_debts[i].date);
                    sw.WriteLine(Vars.finished_debts[i].to_date);
                    sw.WriteLine(Vars.finished_debts[i].free_days);
                }
                sw.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Restores the Vars settings from the thirteen lines written by save. On a freshly created
        /// empty file the first ReadLine returns null, bool.Parse throws, and every setting keeps
        /// its earlier value. A failure partway leaves the settings before it loaded and the ones
        /// after it unchanged.
        /// </summary>
        public static void load_vars() {

            try
            {
                using StreamReader sr = new StreamReader(@"CalvoRioApp\AppData\AppData.lss");
                Vars.darkmode = bool.Parse(sr.ReadLine());
                Console.WriteLine("Vars.darkmode geladen");
                Vars.acc_balance_start = double.Parse(sr.ReadLine());
                Console.WriteLine("Vars.acc_balance_start geladen");
                Vars.setup_win_open = bool.Parse(sr.ReadLine());
                Console.WriteLine("Vars.setup_win_open geladen");
                Vars.setup_date = DateTime.Parse(sr.ReadLine());
                Console.WriteLine("Vars.setup_date geladen");
                Vars.isGridView = bool.Parse(sr.ReadLine());
                Console.WriteLine("Vars.isGridView geladen");
                Vars.pos_y = double.Parse(sr.ReadLine());
                Console.WriteLine("pos_y geladen");
                Vars.ud_one_one = bool.Parse(sr.ReadLine());
                Console.WriteLine("ud_one_one geladen");
                Vars.beta_features_activated = bool.Parse(sr.ReadLine());
                Console.WriteLine("beta feature geladen");
                Vars.bu_frequency = int.Parse(sr.ReadLine());
                Console.WriteLine("bu_frequency geladen");
                Vars.backup_path = sr.ReadLine();
                Console.WriteLine("backup path geladen");
                Vars.bu_time = int.Parse(sr.ReadLine());
                Console.WriteLine("bu_time geladen");
                Vars.pdf_path = sr.ReadLine();
                Console.WriteLine("pdf_path geladen");
                Vars.openPDFPath = bool.Parse(sr.ReadLine());
                Console.WriteLine("Vars geladen");
            }
            catch (Exception ex)
            {
                Console.WriteLine("Fehler: " + ex.Message);
            }
        }

        /// <summary>
        /// Appends the records from the month, debt and finished-debt files to the Vars lists. The
        /// lists are not cleared first, so they should be empty before the call, or each record
        /// will appear twice.
        /// </summary>
        public static void load()
        {
            try
            {
                using StreamReader sr = new StreamReader(@"CalvoRioApp\AppData\months.lss");
                // A parse failure ends the loop through the catch. Records added before the bad
                // one stay in the list.
                while (sr.EndOfStream == false){
                    Vars.month_list.Add(new month_list_content
                    {
                        img_path = sr.ReadLine(),
                        month = sr.ReadLine(),
                        result = sr.ReadLine(),
                    });
                }
                sr.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            try
            {
                using StreamReader sr = new StreamReader(@"CalvoRioApp\AppData\Debts\debts.lss");
                // Reads seven lines per debt, matching save. An empty file skips the loop and adds
                // nothing.
                while (sr.EndOfStream == false)
                {
                    Vars.current_debts_list.Add(new debts_list_content
                    {
                        payed = float.Parse(sr.ReadLine()),
                        to_pay = float.Parse(sr.ReadLine()),
                        total = float.Parse(sr.ReadLine()),
                        description = sr.ReadLine(),
                        date = DateTime.Parse(sr.ReadLine()),
                        to_date = DateTime.Parse(sr.ReadLine()),
                        free_days = int.Parse(sr.ReadLine())
                    });
                }
                sr.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            try
            {
                using StreamReader sr = new StreamReader(@"CalvoRioApp\AppData\Debts\payed_debts.lss");
                while (sr.EndOfStream == false)
                {
                    Vars.finished_debts.Add(new debts_list_content
                    {
                        payed = float.Parse(sr.ReadLine()),
                        to_pay = float.Parse(sr.ReadLine()),
                        total = float.Parse(sr.ReadLine()),
                        description = sr.ReadLine(),
                        date = DateTime.Parse(sr.ReadLine()),
                        to_date = DateTime.Parse(sr.ReadLine()),
                        free_days = int.Parse(sr.ReadLine())
                    });
                }
                sr.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Makes sure the given entry file exists, then replaces Vars.month_edit_list with its
        /// seven-line records. FillContent depends on this replacement, so after an export the
        /// shared list holds the last month that was loaded.
        /// </summary>
        public static void load_create_edit_list(string file){
            string path_file = System.IO.Path.Combine(@"CalvoRioApp\AppData\Entries", file);
            try
            {
                // Creating the missing file means a new month reads as an empty list instead of
                // throwing in the reader below.
                if (!File.Exists(path_file))
                {
                    File.Create(path_file).Close();
                    Console.WriteLine(file + " erstellt");
                }
                else
                {
                    Console.WriteLine(file + " existiert bereits");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Fehler: " + ex.Message);
            }

            try
            {
                // Cleared before opening the reader, so even a failed read leaves no entries from
                // the previous month.
                Vars.month_edit_list.Clear();
                using StreamReader sr = new StreamReader(@"CalvoRioApp\Appdata\Entries\" + file);
                while (sr.EndOfStream == false)
                {
                    Vars.month_edit_list.Add(new month_edit_list_content
                    {
                        Date = sr.ReadLine(),
                        Number = int.Parse(sr.ReadLine()),
                        Text = sr.ReadLine(),
                        Category = sr.ReadLine(),
                        MoneyIn = float.Parse(sr.ReadLine()),
                        MoneyOut = float.Parse(sr.ReadLine()),
                        linkedwith = sr.ReadLine()
                    });
                }
                sr.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + "!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
            }
        }

        /// <summary>
        /// Overwrites the named entry file with Vars.month_edit_list in the seven-line layout that
        /// load_create_edit_list reads.
        /// </summary>
        public static void save_edit_list(string file)
        {
            try
            {
                StreamWriter sw = new StreamWriter(@"CalvoRioApp\Appdata\Entries\" + file);
                for(int i = 0;i < Vars.month_edit_list.Count;i++)
                {
                    sw.WriteLine(Vars.month_edit_list[i].Date);
                    sw.WriteLine(Vars.month_edit_list[i].Number);
                    sw.WriteLine(Vars.month_edit_list[i].Text);
                    sw.WriteLine(Vars.month_edit_list[i].Category);
                    sw.WriteLine(Vars.month_edit_list[i].MoneyIn);
                    sw.WriteLine(Vars.month_edit_list[i].MoneyOut);
                    sw.WriteLine(Vars.month_edit_list[i].linkedwith);
                }
                sw.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + "!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
            }
        }

        /// <summary>
        /// Deletes one entry file if it exists. A missing file is only reported, so calling this
        /// twice does not fail.
        /// </summary>
        public static void delete_month(string file)
        {
            string path_file = System.IO.Path.Combine(@"CalvoRioApp\AppData\Entries", file);
            try
            {
                if (File.Exists(path_file))
                {
                    File.Delete(path_file);
                    Console.WriteLine(file + " gelöscht");
                }
                else
                {
                    Console.WriteLine(file + " existiert bereits nicht mehr");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Fehler: " + ex.Message);
            }
        }

        /// <summary>
        /// Both names get the ".entry" suffix added here, so callers pass bare month names. If a
        /// file with the new name already exists, File.Move throws and the error is only logged.
        /// </summary>
        public static void Rename_Month(string old, string newn) {
            try {
                if (File.Exists("CalvoRioApp/AppData/Entries/" + old + ".entry")) {
                    File.Move("CalvoRioApp/AppData/Entries/" + old + ".entry", "CalvoRioApp/AppData/Entries/" + newn + ".entry");
                }
            } catch (Exception ex) {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Deletes the whole AppData folder and everything under it. Unlike the other methods, it
        /// has no try block, so IO errors reach the caller.
        /// </summary>
        public static void delete_all()
        {
            string path_appdata = System.IO.Path.Combine(DataHandler.path, "AppData");
            if (Directory.Exists(path_appdata))
            {
                Directory.Delete(path_appdata, true);
                Console.WriteLine("Ordner " + path_appdata + " gelöscht");
            }
        }
        /// <summary>
        /// Copies the AppData tree into a new timestamped folder under Vars.backup_path. A failure,
        /// such as an empty or invalid backup_path, is only logged.
        /// </summary>
        public static void CreateBackUp()
        {
            try
            {
                // Hour, minute and second are not zero-padded. For example, at 9:05:07 the suffix
                // is "_9_5_7". Two backups within the same second map to the same folder.
                string date = DateTime.Now.ToString("dd.MM.yyyy") + "_" + DateTime.Now.Hour.ToString() + "_" + DateTime.Now.Minute.ToString() + "_" + DateTime.Now.Second.ToString();

                string path_backup = Vars.backup_path;

                path_backup = System.IO.Path.Combine(path_backup, date);

                path_backup = System.IO.Path.Combine(path_backup, "Appdata");


                if (!Directory.Exists(path_backup))
                {
                    System.IO.Directory.CreateDirectory(path_backup);
                    Console.WriteLine("Ordner " + path_backup + " erstellt");
                }
                else
                {
                    Console.WriteLine("Ordner " + path_backup + " existiert bereits");
                }

                // The destination is new and empty, so the list-file merges inside CopyDirectory
                // fail on the missing destination files and are logged, while the plain copy loop
                // copies each file.
                CopyDirectory(@"CalvoRioApp\Appdata", path_backup, true);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public static void AutoBackUp() // at each start: counts down bu_time and creates a backup when it reaches 0
        {
            // A bu_frequency of -1 disables automatic backups and also skips the save. For
            // example, with bu_frequency 3 and bu_time 1, the counter drops to 0, a backup is
            // made, and bu_time resets to 3.
            if (Vars.bu_frequency != -1)
            {
                Vars.bu_time--;
                if (Vars.bu_time == 0)
                {
                    CreateBackUp();
                    Vars.bu_time = Vars.bu_frequency;
                }
                // Saves every start that counts down, so the lowered counter persists across
                // restarts.
                save();
            }
        }

        /// <summary>
        /// Merges an exported AppData folder into the local one. With old set, it first converts
        /// the source's six-line entry files in place. It then restarts the process.
        /// </summary>
        public static void Import(string importPath, bool old)
        {
            // The presence of this settings file in the chosen folder is the only check that the
            // right folder was picked.
            if (File.Exists(System.IO.Path.Combine(importPath, "Appdata.lss")))
            {
                if (File.Exists("CalvoRioApp/AppData/AppData.lss"))
                {
                    // Removes the local settings file so the plain copy in CopyDirectory can place
                    // the imported one. File.CopyTo without overwrite throws on an existing
                    // target.
                    File.Delete("CalvoRioApp/AppData/AppData.lss");
                }
                try
                {
                    // Rewrites the files in the import source itself, not copies. A file that
                    // fails to parse is left as it is.
                    if (old)
                    {
                        foreach (string file in Directory.GetFiles(importPath + "\\Entries", "*.entry", SearchOption.TopDirectoryOnly))
                        {
                            Repair_load(file);
                            Repair_save(file);
                            Console.WriteLine(file);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                CopyDirectory(importPath, "CalvoRioApp/AppData", true);

                MessageBox_Win messageBox_Win = new MessageBox_Win("Import was executed successfully.", "No Error during execution");
                messageBox_Win.ShowDialog();

                // Starts a new process from the current executable's path, then calls
                // MainWindow.close.
                Process.Start(Process.GetCurrentProcess().MainModule.FileName);
                MainWindow.close();
            }
            else
            {
                MessageBox_Win messageBox_Win = new MessageBox_Win("Import could not be performed. You have selected the wrong folder!", "Error during execution");
                messageBox_Win.ShowDialog();
            }
        }

        /// <summary>
        /// Recursively copies sourceDir into destinationDir, with merge rules for the app's list
        /// files. The three list files at this level are rebuilt as source text followed by
        /// existing destination text. Any missing file makes its merge throw, which is only logged.
        /// </summary>
        public static void CopyDirectory(string sourceDir, string destinationDir, bool recursive)
        {
            // Get information about the source directory
            var dir = new DirectoryInfo(sourceDir);

            // Check if the source directory exists
            if (!dir.Exists)
                throw new DirectoryNotFoundException($"Source directory not found: {dir.FullName}");

            // Cache directories before we start copying
            DirectoryInfo[] dirs = dir.GetDirectories();

            // Create the destination directory
            Directory.CreateDirectory(destinationDir);

            try
            {
                // For example, a source months.lss with month A and a destination with month B
                // gives A's three lines followed by B's. This works because each record is a fixed
                // run of lines.
                File.WriteAllText(destinationDir + "\\months.lss", File.ReadAllText(sourceDir + "\\months.lss") + File.ReadAllText(destinationDir + "\\months.lss"));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            try
            {
                File.WriteAllText(destinationDir + @"\Debts\debts.lss", File.ReadAllText(sourceDir + @"\Debts\debts.lss") + File.ReadAllText(destinationDir + @"\Debts\debts.lss"));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            try
            {
                File.WriteAllText(destinationDir + @"\Debts\payed_debts.lss", File.ReadAllText(sourceDir + @"\Debts\payed_debts.lss") + File.ReadAllText(destinationDir + @"\Debts\payed_debts.lss"));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            // List files merged above already exist at the target, so their CopyTo throws and is
            // logged, which keeps the merged text. Existing non-entry files at the target are kept
            // the same way.
            foreach (FileInfo file in dir.GetFiles())
            {
                string targetFilePath = System.IO.Path.Combine(destinationDir, file.Name);
                try
                {
                    // An .entry file that exists on both sides is merged with the source entries
                    // first. Otherwise it is copied, and the copy throws if the target exists.
                    if (file.Extension == ".entry" && File.Exists(targetFilePath))
                        File.WriteAllText(targetFilePath, File.ReadAllText(file.FullName) + File.ReadAllText(targetFilePath));
                    else
                        file.CopyTo(targetFilePath);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }

            // If recursive and copying subdirectories, recursively call this method
            if (recursive)
            {
                // Subdirectory calls try the same three list-file merges relative to that
                // subfolder.
                foreach (DirectoryInfo subDir in dirs)
                {
                    string newDestinationDir = System.IO.Path.Combine(destinationDir, subDir.Name);
                    CopyDirectory(subDir.FullName, newDestinationDir, true);
                }
            }
        }

        /// <summary>
        /// Static entry point. A fresh instance gives each export its own document and table
        /// fields.
        /// </summary>
        public static void GeneratePDF(bool yearexport, string year_month)
        {
            DataHandler basics = new DataHandler();
            basics.PDFBasics(yearexport, year_month);
        }

        /// <summary>
        /// Builds the document, renders it, and saves it to Vars.pdf_path. The time part has no
        /// separators or padding; for example, 9:05:07 gives "957". An IO error in Save is not
        /// caught here.
        /// </summary>
        void PDFBasics(bool yearexport, string year_month)
        {
            string path = System.IO.Path.Combine(Vars.pdf_path, "Export_" + year_month + "_" + DateTime.Now.ToString("dd.MM.yyyy") + "_" + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + ".pdf");
            PdfDocumentRenderer pdfDocumentRenderer = new PdfDocumentRenderer();
            Document document = CreateDocument(yearexport, year_month);
            pdfDocumentRenderer.Document = document;
            pdfDocumentRenderer.DocumentRenderer = pdfDocumentRenderer.DocumentRenderer;
            pdfDocumentRenderer.RenderDocument(); 
            pdfDocumentRenderer.PdfDocument.Save(path);

            MessageBox_Win messageBox_Win = new MessageBox_Win("Export was executed successfully.", "No Error during execution");
            messageBox_Win.ShowDialog();


            if (Vars.openPDFPath == true)
            {
                // Opens Explorer on the folder that holds the new PDF, not on the file itself.
                Process.Start("explorer.exe", System.IO.Path.GetDirectoryName(path));
            }
        }

        /// <summary>
        /// The three calls must run in this order. DefineStyles needs the document assigned here,
        /// and FillContent adds rows to the table that CreatePage creates.
        /// </summary>
        public Document CreateDocument(bool yearexport, string year_month)
        {
            document = new Document();
            document.Info.Title = "Export " + year_month + " | BELTAZO-Finance";
            document.Info.Subject = "Generated with MigraDoc";
            document.Info.Author = "BELTAZO-Finance";
            DefineStyles();
            CreatePage(year_month);
            FillContent(yearexport, year_month);
            return document;
        }

        /// <summary>
        /// Set by CreatePage and filled by FillContent. It is null until CreatePage runs.
        /// </summary>
        MigraDoc.DocumentObjectModel.Tables.Table table;
        /// <summary>
        /// Created in CreateDocument. DefineStyles and CreatePage both read it.
        /// </summary>
        Document document;
        TextFrame addressFrame;

        /// <summary>
        /// The "Table" style added here is assigned to the table in CreatePage, so this method must
        /// run before it.
        /// </summary>
        void DefineStyles()
        {
            document.Styles["Normal"].Font.Name = "Arial";
            // 16cm matches the total of the four table columns, 2.5 + 8.5 + 2.5 + 2.5.
            document.Styles["Header"].ParagraphFormat.AddTabStop("16cm", TabAlignment.Right);
            document.Styles["Footer"].ParagraphFormat.AddTabStop("8cm", TabAlignment.Center);

            MigraDoc.DocumentObjectModel.Style style = this.document.Styles.AddStyle("Table", "Normal");
            style.Font.Name = "Calibri";
            style.Font.Size = 9;

            MigraDoc.DocumentObjectModel.Style style2 = this.document.Styles.AddStyle("Reference", "Normal");
            style2.ParagraphFormat.SpaceBefore = "5mm";
            style2.ParagraphFormat.SpaceAfter = "5mm";
            style2.ParagraphFormat.TabStops.AddTabStop("16cm", TabAlignment.Right);
        }
        /// <summary>
        /// Adds the single section with header, footer, title, and the table with its four columns
        /// and heading row. FillContent then appends data rows to that same table.
        /// </summary>
        void CreatePage(string year_month) {
            
            Section section = this.document.AddSection();

            Paragraph paragraph = section.Headers.Primary.AddParagraph();
            paragraph.AddText("BELTAZO-Finance - " + DateTime.Now.ToShortDateString());
            paragraph.Format.Font.Size = 10;
            paragraph.Format.Font.Bold = true;
            paragraph.Format.Alignment = ParagraphAlignment.Right;

            Paragraph paragraph2 = section.Footers.Primary.AddParagraph();
            paragraph2.AddHyperlink("https://gallavo.example/products/contoa", HyperlinkType.Url).AddFormattedText("BELTAZO-Finance - PrileZo");
            paragraph2.Format.Font.Size = 9;
            paragraph2.Format.Alignment = ParagraphAlignment.Center;

            //Title
            Paragraph paragraph3 = section.AddParagraph("Export " + year_month);
            paragraph3.Format.Font.Size = 28;
            paragraph3.Format.Alignment = ParagraphAlignment.Center;
            paragraph3.Format.Font.Bold = true;
            paragraph3.Format.SpaceAfter = "2.5mm";

            //Tabelle für day edit erstellen
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = MigraDoc.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;

            
            table.Borders.Left.Width = 0.5;
            table.Borders.Right.Width = 0.5;
            table.Rows.LeftIndent = 0;
            

            

            Column column = table.AddColumn("2.5cm");
            column.Format.Alignment = ParagraphAlignment.Center;

            Column column1 = table.AddColumn("8.5cm");
            column1.Format.Alignment = ParagraphAlignment.Right;

            Column column2 = table.AddColumn("2.5cm");
            column2.Format.Alignment = ParagraphAlignment.Right;

            Column column3 = table.AddColumn("2.5cm");
            column3.Format.Alignment = ParagraphAlignment.Right;
            //Ende

            //Columns an Tabelle anfügen
            MigraDoc.DocumentObjectModel.Tables.Row row = table.AddRow();
            // HeadingFormat makes MigraDoc repeat this row at the top of every page the table
            // spans.
            row.HeadingFormat = true;
            row.Format.Alignment = ParagraphAlignment.Center;
            row.Format.Font.Bold = true;
            row.HeightRule = RowHeightRule.Exactly;
            row.Height = 20;
            row.Shading.Color = MigraDoc.DocumentObjectModel.Colors.Gray;



            // Cell indexes 0 to 3 match the columns Date, Description, In and Out, which
            // FillContent fills in that order.
            row.Cells[0].AddParagraph("Date" + "\n" );
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            row.Cells[0].MergeDown = 0;
            row.Cells[0].MergeRight = 0;

            row.Cells[1].AddParagraph("Description" + "\n");
            row.Cells[1].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[1].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            row.Cells[1].MergeDown = 0;
            row.Cells[1].MergeRight = 0;

            row.Cells[2].AddParagraph("In" + "\n");
            row.Cells[2].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[2].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            row.Cells[2].MergeDown = 0;
            row.Cells[2].MergeRight = 0;

            row.Cells[3].AddParagraph("Out" + "\n");
            row.Cells[3].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[3].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            row.Cells[3].MergeDown = 0;
            row.Cells[3].MergeRight = 0;

            Console.WriteLine(row.Cells[0].MergeRight);
            Console.WriteLine(row.Cells[1].MergeRight);
            Console.WriteLine(row.Cells[2].MergeRight);
            Console.WriteLine(row.Cells[3].MergeRight);

            Console.WriteLine(row.Cells[0].MergeDown);
            Console.WriteLine(row.Cells[1].MergeDown);
            Console.WriteLine(row.Cells[2].MergeDown);
            Console.WriteLine(row.Cells[3].MergeDown);
            //Ende

            //Dicken Rahmen einstellen
            table.SetEdge(0, 0, 4, 1, MigraDoc.DocumentObjectModel.Tables.Edge.Box, MigraDoc.DocumentObjectModel.BorderStyle.Single, 0.75, MigraDoc.DocumentObjectModel.Color.Empty);
            //Ende
        }

        /// <summary>
        /// Appends entry rows to the table. Both branches load entries through
        /// load_create_edit_list, which replaces the shared Vars.month_edit_list. Totals are float
        /// sums of MoneyIn and MoneyOut, formatted with the current culture. For example, 10.5 and
        /// 2 give "12.5€" where the decimal separator is a point.
        /// </summary>
        void FillContent(bool yearexport, string year_month)
        {
            

            if(yearexport == true)
            {
                // Walks month_list from the last element to the first, so months appear in the
                // reverse of their stored order.
                for (int i = Vars.month_list.Count - 1; i > -1; i--)
                {
                    // A plain substring match. Any month whose name contains year_month anywhere
                    // is included.
                    if(Vars.month_list[i].month.Contains(year_month))
                    {
                        load_create_edit_list(Vars.month_list[i].month + ".entry");
                        float moneyin = 0;
                        float moneyout = 0;
                        // A month with no entries adds no rows at all, not even its heading or
                        // total.
                        for (int j = 0; j < Vars.month_edit_list.Count; j++)
                        {
                            moneyin = moneyin + Vars.month_edit_list[j].MoneyIn;
                            moneyout = moneyout + Vars.month_edit_list[j].MoneyOut;
                            // The first entry triggers a dark-gray heading row with the month
                            // name, spread across all four columns.
                            if (j == 0 && Vars.month_edit_list.Count > 0)
                            {
                                MigraDoc.DocumentObjectModel.Tables.Row row = table.AddRow();
                                row.HeightRule = RowHeightRule.Exactly;
                                row.Height = 20;
                                row.Cells[0].AddParagraph(Vars.month_list[i].month);
                                row.Cells[0].Format.Font.Bold = true;
                                row.Cells[0].Shading.Color = MigraDoc.DocumentObjectModel.Colors.DarkGray;
                                row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                                row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
                                // MergeRight 3 joins cell 0 with the three cells to its right,
                                // spanning the full table width.
                                row.Cells[0].MergeRight = 3;
                                row.Cells[0].MergeDown = 0;
                            }

                            MigraDoc.DocumentObjectModel.Tables.Row row1 = table.AddRow();
                            row1.HeightRule = RowHeightRule.Exactly;
                            row1.Height = 20;
                            row1.TopPadding = 1.5;
                            row1.Cells[0].Shading.Color = MigraDoc.DocumentObjectModel.Colors.LightGray;
                            row1.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                            row1.Cells[0].MergeDown = 0;


                            row1.Cells[1].Format.Alignment = ParagraphAlignment.Left;
                            row1.Cells[1].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                            row1.Cells[1].MergeDown = 0;


                            row1.Cells[2].Shading.Color = MigraDoc.DocumentObjectModel.Colors.LightGray;
                            row1.Cells[2].MergeDown = 0;

                            row1.Cells[3].Shading.Color = MigraDoc.DocumentObjectModel.Colors.LightGray;
                            row1.Cells[3].MergeDown = 0;



                            row1.Cells[0].AddParagraph(Vars.month_edit_list[j].Date);
                            row1.Cells[1].AddParagraph().AddText(Vars.month_edit_list[j].Text);
                            row1.Cells[2].AddParagraph(Vars.month_edit_list[j].MoneyIn.ToString() + "€");
                            row1.Cells[2].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                            row1.Cells[3].AddParagraph(Vars.month_edit_list[j].MoneyOut.ToString() + "€");
                            row1.Cells[3].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

                            // After the last entry, a total row adds the running sums. "Gesamt"
                            // spans Date and Description, and the sums sit under In and Out.
                            if (j == Vars.month_edit_list.Count - 1 && Vars.month_edit_list.Count > 0)
                            {
                                MigraDoc.DocumentObjectModel.Tables.Row row = table.AddRow();
                                row.HeightRule = RowHeightRule.Exactly;
                                row.Height = 20;
                                row.Cells[0].AddParagraph("Gesamt");
                                row.Cells[0].Format.Font.Bold = true;
                                row.Cells[0].Shading.Color = MigraDoc.DocumentObjectModel.Colors.LightGray;
                                row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                                row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
                                // MergeRight 1 spans the first two columns, so cells 2 and 3 stay
                                // free for the totals.
                                row.Cells[0].MergeRight = 1;
                                row.Cells[0].MergeDown = 0;

                                row.Cells[2].AddParagraph(moneyin.ToString() + "€");
                                row.Cells[2].Format.Font.Bold = true;
                                row.Cells[2].Shading.Color = MigraDoc.DocumentObjectModel.Colors.LightGray;
                                row.Cells[2].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                                row.Cells[2].Format.Alignment = ParagraphAlignment.Right;
                                row.Cells[2].MergeRight = 0;
                                row.Cells[2].MergeDown = 0;

                                row.Cells[3].AddParagraph(moneyout.ToString() + "€");
                                row.Cells[3].Format.Font.Bold = true;
                                row.Cells[3].Shading.Color = MigraDoc.DocumentObjectModel.Colors.LightGray;
                                row.Cells[3].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                                row.Cells[3].Format.Alignment = ParagraphAlignment.Right;
                                row.Cells[3].MergeRight = 0;
                                row.Cells[3].MergeDown = 0;

                            }

                            // Boxes the row second from the end after this pass's additions. For a
                            // month's first entry, with no total row yet, that is the month
                            // heading row.
                            table.SetEdge(0, table.Rows.Count - 2, 4, 1, MigraDoc.DocumentObjectModel.Tables.Edge.Box, MigraDoc.DocumentObjectModel.BorderStyle.Single, 0.75);
                        }
                    }
                }
            }
            else
            {
                // A single-month export reads only year_month plus ".entry". There is no month
                // heading row, and an empty file adds nothing below the column headings.
                load_create_edit_list(year_month + ".entry");
                float moneyin = 0;
                float moneyout = 0;
                for (int i = 0; i < Vars.month_edit_list.Count; i++)
                {
                    moneyin = moneyin + Vars.month_edit_list[i].MoneyIn;
                    moneyout = moneyout + Vars.month_edit_list[i].MoneyOut;
                    MigraDoc.DocumentObjectModel.Tables.Row row = table.AddRow();
                    row.HeightRule = RowHeightRule.Exactly;
                    row.Height = 20;
                    row.TopPadding = 1.5;
                    row.Cells[0].Shading.Color = MigraDoc.DocumentObjectModel.Colors.LightGray;
                    row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                    row.Cells[0].MergeDown = 0;


                    row.Cells[1].Format.Alignment = ParagraphAlignment.Left;
                    row.Cells[1].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                    row.Cells[1].MergeDown = 0;


                    row.Cells[2].Shading.Color = MigraDoc.DocumentObjectModel.Colors.LightGray;
                    row.Cells[2].MergeDown = 0;

                    row.Cells[3].Shading.Color = MigraDoc.DocumentObjectModel.Colors.LightGray;
                    row.Cells[3].MergeDown = 0;



                    row.Cells[0].AddParagraph(Vars.month_edit_list[i].Date);
                    row.Cells[1].AddParagraph().AddText(Vars.month_edit_list[i].Text);
                    row.Cells[2].AddParagraph(Vars.month_edit_list[i].MoneyIn.ToString() + "€");
                    row.Cells[2].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                    row.Cells[3].AddParagraph(Vars.month_edit_list[i].MoneyOut.ToString() + "€");
                    row.Cells[3].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

                    // The total row follows the final entry. Because the loop runs only when
                    // entries exist, an empty month gets no total row.
                    if(i == Vars.month_edit_list.Count - 1 && Vars.month_edit_list.Count > 0)
                    {
                        MigraDoc.DocumentObjectModel.Tables.Row row1 = table.AddRow();
                        row1.HeightRule = RowHeightRule.Exactly;
                        row1.Height = 20;
                        row1.Cells[0].AddParagraph("Gesamt");
                        row1.Cells[0].Format.Font.Bold = true;
                        row1.Cells[0].Shading.Color = MigraDoc.DocumentObjectModel.Colors.LightGray;
                        row1.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                        row1.Cells[0].Format.Alignment = ParagraphAlignment.Left;
                        row1.Cells[0].MergeRight = 1;
                        row1.Cells[0].MergeDown = 0;

                        row1.Cells[2].AddParagraph(moneyin.ToString() + "€");
                        row1.Cells[2].Format.Font.Bold = true;
                        row1.Cells[2].Shading.Color = MigraDoc.DocumentObjectModel.Colors.LightGray;
                        row1.Cells[2].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                        row1.Cells[2].Format.Alignment = ParagraphAlignment.Right;
                        row1.Cells[2].MergeRight = 0;
                        row1.Cells[2].MergeDown = 0;

                        row1.Cells[3].AddParagraph(moneyout.ToString() + "€");
                        row1.Cells[3].Format.Font.Bold = true;
                        row1.Cells[3].Shading.Color = MigraDoc.DocumentObjectModel.Colors.LightGray;
                        row1.Cells[3].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                        row1.Cells[3].Format.Alignment = ParagraphAlignment.Right;
                        row1.Cells[3].MergeRight = 0;
                        row1.Cells[3].MergeDown = 0;
                    }

                    // Same edge rule as in the year branch. After the last entry, the row two from
                    // the end is that entry's row, because the total row was just added after it.
                    table.SetEdge(0, table.Rows.Count - 2, 4, 1, MigraDoc.DocumentObjectModel.Tables.Edge.Box, MigraDoc.DocumentObjectModel.BorderStyle.Single, 0.75);
                }
            }
        }

    }
}
