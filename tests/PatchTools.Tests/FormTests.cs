/*
 * Opens the rollback window in this process after making the temp install folder's Backup
 * Assemblies folder the current directory, as if the program were started there. Open writes an
 * installed A.dll with the text "current" and creates the requested backup folders. Find, Grid and
 * Select then reach controls by name. Install clicks the button while a timer reads the text of
 * the message box that appears and closes it. Dispose closes the form and restores the working
 * folder before the base class deletes the install folder.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Syncfusion.ManagePatches;
using Xunit;

namespace PatchTools.Tests
{
    /// <summary>
    /// Opens the rollback window as Main does, from a temp install folder's Backup Assemblies
    /// folder, under the X display that .ci/run starts.
    /// </summary>
    public class FormTests : InstallFolder
    {
        /// <summary>
        /// Captured when the test object is built, before Open changes the current directory, so
        /// Dispose can put the process back before the folder it points into is deleted.
        /// </summary>
        readonly string savedFolder = Directory.GetCurrentDirectory();
        formVelbeDexes form;

        public override void Dispose()
        {
            // form stays null when a test fails before Open, so there is no window to close.
            if (form != null)
                form.Close();
            Directory.SetCurrentDirectory(savedFolder);
            base.Dispose();
        }

        string Installed(string file)
        {
            // Returns null rather than throwing when the file is missing, so an assertion can show
            // that nothing was copied.
            string path = In("precompiledassemblies", "13.1", "4.0", file);
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }

        void Open(params string[] backups)
        {
            // The "current" text lets tests see whether a rollback overwrote the installed file.
            Write("current", "precompiledassemblies", "13.1", "4.0", "A.dll");
            foreach (string backup in backups)
                Directory.CreateDirectory(In("Backup Assemblies", backup));
            // Created even when no backups are requested, because SetCurrentDirectory needs the
            // folder to exist.
            Directory.CreateDirectory(In("Backup Assemblies"));
            Directory.SetCurrentDirectory(In("Backup Assemblies"));
            form = new formVelbeDexes();
            form.Show();
            // Handles pending window messages so the form has shown and laid out its controls
            // before any assertion reads them.
            Application.DoEvents();
        }

        T Find<T>(string name) where T : Control
        {
            // Single throws when no control or more than one control has the name, so a renamed
            // control fails the test instead of being skipped.
            return (T)form.Controls.Find(name, true).Single();
        }

        DataTable Grid(string name)
        {
            // The grids are bound to a DataTable; reading it gives rows by column name regardless
            // of how the view is sorted.
            return (DataTable)Find<DataGridView>(name).DataSource;
        }

        void Select(string grid, string value)
        {
            DataGridView view = Find<DataGridView>(grid);
            // Clears first so only the row whose first cell equals value is selected; if no row
            // matches, nothing is selected.
            view.ClearSelection();
            foreach (DataGridViewRow row in view.Rows)
                if ((string)row.Cells[0].Value == value)
                    row.Selected = true;
        }

        /// <summary>
        /// Clicks Install and returns the text of the message box it shows, closing that box.
        /// </summary>
        string Install()
        {
            // said stays null if no message box appears before the click returns.
            string said = null;
            // PerformClick does not return while a modal message box is open, but the box's own
            // message loop still raises this timer's Tick every 50 ms.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // Any open form other than the test's window is taken to be the message box.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
                if (box == null)
                    return;
                timer.Stop();
                // Mono's message box keeps its text in this field.
                said = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
                box.Close();
            };
            timer.Start();
            Find<Button>("btnInstall").PerformClick();
            // Stopped even when no box appeared, so the timer cannot close a box shown by a later
            // click.
            timer.Stop();
            return said;
        }

        /// <summary>
        /// Must match the window's text exactly, wording included.
        /// </summary>
        const string RolledBack = "The assemblies have been rolled backed successfully.";

        [Fact]
        public void OpeningShowsTheVersionAndEnablesOnlyExistingBackups()
        {
            Open("Patch", "Release");
            Assert.Equal("VelbeDex/Biweekly Builds 13.1", form.Text);
            Assert.StartsWith("The VelbeDex/Biweekly Builds", Find<Label>("labelmeg").Text);
            Assert.True(Find<RadioButton>("rbtnPatch").Enabled);
            // No Biweekly folder was created, so that choice is disabled while the two existing
            // backups stay enabled.
            Assert.False(Find<RadioButton>("rbtnBiweekly").Enabled);
            Assert.True(Find<RadioButton>("rbtnPrecompiled").Enabled);
            Assert.True(Find<Button>("btnInstall").Enabled);
        }

        /// <summary>
        /// With all three backups, Patch is chosen; without Patch, Biweekly; with only Release, the
        /// release choice.
        /// </summary>
        [Theory]
        [InlineData("rbtnPatch", "Patch", "Biweekly", "Release")]
        [InlineData("rbtnBiweekly", "Biweekly", "Release")]
        [InlineData("rbtnPrecompiled", "Release")]
        public void PatchIsPreferredThenBiweeklyThenRelease(string selected, params string[] backups)
        {
            Open(backups);
            Assert.True(Find<RadioButton>(selected).Checked);
        }

        [Fact]
        public void WithoutBackupsInstallAndAssemblyManagerAreDisabled()
        {
            Open();
            // With no backup folders at all, both Install and the tool checkbox are disabled.
            Assert.False(Find<Button>("btnInstall").Enabled);
            Assert.False(Find<CheckBox>("cboxAssemblyManager").Enabled);
        }

        [Fact]
        public void PatchGridListsIdsDatesAndFrameworks()
        {
            // Only P1 has a Patch.xml, so only P1 gets a date; P2's date cell is DBNull.
            Write("<Patch><PatchDate>03/07/2015</PatchDate></Patch>", "Backup Assemblies", "Patch", "P1", "Patch.xml");
            Directory.CreateDirectory(In("Backup Assemblies", "Patch", "P1", "4.0"));
            Directory.CreateDirectory(In("Backup Assemblies", "Patch", "P1", "3.5"));
            Directory.CreateDirectory(In("Backup Assemblies", "Patch", "P2", "4.5"));
            Open();
            DataRow p1 = Grid("datagridviewPatch").Select("[Patch ID] = 'P1'").Single();
            DataRow p2 = Grid("datagridviewPatch").Select("[Patch ID] = 'P2'").Single();
            Assert.Equal("03/07/2015", p1["Patch Date"]);
            // Frameworks are joined with ", " in whatever order the folders are listed, so the
            // test sorts them before comparing.
            Assert.Equal(new[] { "3.5", "4.0" }, ((string)p1[".NET Framework"]).Split(new[] { ", " }, StringSplitOptions.None).OrderBy(f => f));
            Assert.Equal(DBNull.Value, p2["Patch Date"]);
            Assert.Equal("4.5", p2[".NET Framework"]);
        }

        [Fact]
        public void BiweeklyGridReadsTheDateFromTheName()
        {
            // The name is Biweekly, then yyyyMMdd, then six more digits; 20150307 is shown as
            // March 07 2015.
            Directory.CreateDirectory(In("Backup Assemblies", "Biweekly", "Biweekly20150307123456"));
            Open();
            DataRow row = Grid("dataGridViewBiweekly").Rows.Cast<DataRow>().Single();
            Assert.Equal("Biweekly20150307123456", row["Biweekly Name"]);
            Assert.Equal("March 07 2015", row["Biweekly Date"]);
        }

        [Fact]
        public void InstallRollsBackTheSelectedPatchWithoutItsXml()
        {
            Write("<Patch><PatchDate>03/07/2015</PatchDate></Patch>", "Backup Assemblies", "Patch", "P1", "Patch.xml");
            Write("P1", "Backup Assemblies", "Patch", "P1", "4.0", "A.dll");
            Write("P2", "Backup Assemblies", "Patch", "P2", "4.0", "A.dll");
            Open();
            Select("datagridviewPatch", "P1");
            Assert.Equal(RolledBack, Install());
            Assert.Equal("P1", Installed("A.dll"));
            // The patch's Patch.xml is not copied into the installed version folder along with its
            // assemblies.
            Assert.False(File.Exists(In("precompiledassemblies", "13.1", "Patch.xml")));
        }

        [Theory]
        [InlineData("datagridviewPatch", "Patch", "P1", "P2")]
        [InlineData("dataGridViewBiweekly", "Biweekly", "Biweekly20150307123456", "Biweekly20150321123456")]
        public void InstallRollsBackTheSelectedRowOfASortedGrid(string grid, string backup, string first, string second)
        {
            Write(first, "Backup Assemblies", backup, first, "4.0", "A.dll");
            Write(second, "Backup Assemblies", backup, second, "4.0", "A.dll");
            Open();
            // One of the two orders differs from the order in which the folders were listed.
            DataGridView view = Find<DataGridView>(grid);
            // The check passes only if the copied folder follows the selected row's value,
            // whatever position that row has on screen.
            view.Sort(view.Columns[0], ListSortDirection.Ascending);
            Select(grid, first);
            Assert.Equal(RolledBack, Install());
            Assert.Equal(first, Installed("A.dll"));
            view.Sort(view.Columns[0], ListSortDirection.Descending);
            Select(grid, second);
            Assert.Equal(RolledBack, Install());
            Assert.Equal(second, Installed("A.dll"));
        }

        [Theory]
        [InlineData("Patch", "datagridviewPatch", "P1")]
        [InlineData("Biweekly", "dataGridViewBiweekly", "Biweekly20150307123456")]
        [InlineData("Release", null, "")]
        public void FailedRollbackIsReported(string backup, string grid, string row)
        {
            // For Release the row is "", which Path.Combine skips, giving Backup
            // Assemblies/Release/4.0/A.dll.
            Write(backup, "Backup Assemblies", backup, row, "4.0", "A.dll");
            Open();
            if (grid != null)
                Select(grid, row);
            // There is no Utilities/Assembly Manager folder, so the tool cannot be started.
            Find<CheckBox>("cboxAssemblyManager").Checked = true;
            // A non-null text shows that a message box was shown; the next check shows it was not
            // the success message.
            string said = Install();
            Assert.NotNull(said);
            Assert.NotEqual(RolledBack, said);
        }

        [Fact]
        public void InstallWithNoRowSelectedCopiesNothing()
        {
            Write("P1", "Backup Assemblies", "Patch", "P1", "4.0", "A.dll");
            Open();
            Find<DataGridView>("datagridviewPatch").ClearSelection();
            // With no row selected the window asks for a selection, and the installed file keeps
            // its "current" text.
            Assert.Equal("Select one of the row that you require to be rolled back", Install());
            Assert.Equal("current", Installed("A.dll"));
        }

        [Fact]
        public void InstallRollsBackTheSelectedBiweeklyBuild()
        {
            Write("biweekly", "Backup Assemblies", "Biweekly", "Biweekly20150307123456", "4.0", "A.dll");
            Open();
            Select("dataGridViewBiweekly", "Biweekly20150307123456");
            Assert.Equal(RolledBack, Install());
            Assert.Equal("biweekly", Installed("A.dll"));
        }

        [Fact]
        public void InstallRollsBackTheRelease()
        {
            Write("release", "Backup Assemblies", "Release", "4.0", "A.dll");
            Open();
            Assert.Equal(RolledBack, Install());
            Assert.Equal("release", Installed("A.dll"));
        }

        [Fact]
        public void AssemblyManagerRemovesThenInstallsTheVersion()
        {
            Write("release", "Backup Assemblies", "Release", "4.0", "A.dll");
            Directory.CreateDirectory(In("Utilities", "Assembly Manager"));
            // The test build's console tool is copied to where the window looks for it, beside the
            // install folder's Utilities folder.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AssemblyManagerConsole.exe"), In("Utilities", "Assembly Manager", "AssemblyManagerConsole.exe"));
            // Mono starts a program only when it may be executed.
            System.Diagnostics.Process.Start("chmod", "+x \"" + In("Utilities", "Assembly Manager", "AssemblyManagerConsole.exe") + "\"").WaitForExit();
            Open();
            Find<CheckBox>("cboxAssemblyManager").Checked = true;
            Assert.Equal(RolledBack, Install());
            string[] log = File.ReadAllLines(In("Utilities", "Assembly Manager", "AssemblyManagerConsole.log"));
            // Only the first three words of each log line are compared (action, "version",
            // version), so the frameworks list may vary; remove must come before install.
            Assert.Equal(new[] { "remove version 13.1", "install version 13.1" }, log.Select(l => string.Join(" ", l.Split(' ').Take(3))));
            // A later rollback still finds the backups from the working folder.
            Find<CheckBox>("cboxAssemblyManager").Checked = false;
            Assert.Equal(RolledBack, Install());
        }
    }
}
