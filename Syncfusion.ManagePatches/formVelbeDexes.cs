/*
 * Lets the user roll back the assemblies under ../precompiledassemblies/<version> from one of
 * three backup folders relative to the working directory: Patch, Biweekly or Release. On load, the
 * version is taken from the first entry Directory.GetDirectories returns for
 * ../precompiledassemblies. Radio buttons for missing folders are disabled, and the first existing
 * source is selected and its grid filled. The grid methods store each folder's name, date and
 * framework list in parallel arrays and bind them to a DataTable; the install methods read the
 * selected row's name back to locate the source folder. That folder is copied recursively over the
 * version folder, skipping .xml files, and the Assembly Manager console can then be run to remove
 * and reinstall that version.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Diagnostics;

namespace Syncfusion.ManagePatches
{
	public class formVelbeDexes : System.Windows.Forms.Form
    {
        #region variables
        /// <summary>
        /// Version folder name set in the Load handler. Every copy destination and both Assembly
        /// Manager command lines are built from it, so it must be set before any install runs; when
        /// ../precompiledassemblies is missing it holds the literal text "null".
        /// </summary>
        string CurrentVersion;
        /// <summary>
        /// Parallel to BiweeklyfolderName: entry i is the date text that BiweeklyShowGrid builds
        /// from folder name i.
        /// </summary>
        string[] BiweeklyDate;
        string[] BiweeklyfolderName;

        /// <summary>
        /// PatchID, PatchDate and Framework are parallel arrays indexed like PatchDir and
        /// reallocated on each PatchShowGrid call.
        /// </summary>
        string[] PatchID;
        string[] PatchDate;
        string[] Framework;
        string[] Assemblies;

        /// <summary>
        /// Relative paths of the Patch subfolders, Patch plus separator plus folder name. Kept as a
        /// field because createAssemblies_Framework walks it after PatchShowGrid fills it.
        /// </summary>
        string[] PatchDir;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnInstall;
        private System.Windows.Forms.CheckBox cboxAssemblyManager;
        private System.Windows.Forms.DataGridView datagridviewPatch;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbtnPrecompiled;
        private System.Windows.Forms.RadioButton rbtnBiweekly;
        private System.Windows.Forms.RadioButton rbtnPatch;
        private System.Windows.Forms.DataGridView dataGridViewBiweekly;
        private System.Windows.Forms.Label labelmeg;

        #endregion

        #region events
        public formVelbeDexes()
		{
			InitializeComponent();
		}
		#endregion

        #region window form events
        private void formVelbeDexes_Load(object sender, EventArgs e)
        {
            // The returned "../precompiledassemblies" + separator + "X" is split on the directory
            // separator, and the last part is the version folder name.
            if (Directory.Exists("../precompiledassemblies"))
            {
                
                string[] folders = Directory.GetDirectories("../precompiledassemblies");
               



                string[] newFolderDir = folders[0].Split(Path.DirectorySeparatorChar);
                CurrentVersion = newFolderDir[newFolderDir.Length - 1];
                this.Text = "VelbeDex/Biweekly Builds " + CurrentVersion;
            }
            else
            {
                // With this value the destination becomes ../precompiledassemblies/null, which
                // CopyDirectory creates on demand.
                CurrentVersion = "null";
            }

            labelmeg.Text = "The VelbeDex/Biweekly Builds , is used to roll back the assemblies from Backup Assemblies to Precompiled Assemblies. To install the roll back assemblies into GAC, select the Run Assembly Manager.";
            // disable only grays out radios and buttons. formload then checks the first available
            // source, which fills its grid both through the CheckedChanged handler and directly.
            disable();
            formload();
        }

        /// <summary>
        /// Disable the button and check button if Directory doesn't exist
        /// </summary>
        public void disable()
        {
            // Each radio is disabled only when its own folder is absent. Install and the Assembly
            // Manager box are disabled only when all three folders are missing, since then nothing
            // can be copied.
            if (!Directory.Exists("Patch"))
            {
                rbtnPatch.Enabled = false;
            }
            if (!Directory.Exists("Biweekly"))
            {
                rbtnBiweekly.Enabled = false;
            }

            if (!Directory.Exists("Release"))
            {
                rbtnPrecompiled.Enabled = false;
            }
            if (!Directory.Exists("Release") && !Directory.Exists("Biweekly") && !Directory.Exists("Patch"))
            {
                btnInstall.Enabled = false;
                cboxAssemblyManager.Enabled = false;
            }

        }

        /// <summary>
        /// Form loading
        /// </summary>
        public void formload()
        {
            // Sources are tried in the order Patch, Biweekly, Release, and only the first existing
            // one is selected. Setting Checked raises that radio's CheckedChanged handler, which
            // already fills the grid, so the next call builds it again.
            if (Directory.Exists("Patch"))
            {
                dataGridViewBiweekly.Visible = false;
                rbtnPatch.Checked = true;
                PatchShowGrid();
            }
            else if (Directory.Exists("Biweekly"))
            {
                datagridviewPatch.Visible = false;
                rbtnBiweekly.Checked = true;
                BiweeklyShowGrid();
            }
            else if (Directory.Exists("Release"))
            {
                // Release has no grid: installing it copies the whole Release folder.
                rbtnPrecompiled.Checked = true;
                dataGridViewBiweekly.Visible = false;
                datagridviewPatch.Visible = false;
            }
        }
        #endregion

        #region events
        private void btnInstall_Click(object sender, EventArgs e)
        {
            // A Patch or Biweekly grid becomes visible only after its show method found at least
            // one subfolder. With an empty source folder, Install does nothing and shows no
            // message.
            if (rbtnPatch.Checked)
            {
                if (datagridviewPatch.Visible)
                {
                    RunPatch();
                }

            }
            else if (rbtnBiweekly.Checked)
            {
                if (dataGridViewBiweekly.Visible)
                {
                    RunBiweekly();
                }

            }
            else if (rbtnPrecompiled.Checked)
            {
                // Precompiled has no error handling of its own, so the UI state is restored here;
                // RunPatch and RunBiweekly do the same inside themselves.
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    btnInstall.Enabled = false;
                    Precompiled();

                    btnInstall.Enabled = true;
                    Cursor.Current = Cursors.Default;

                    // On any exception the button and cursor are restored and the error is shown.
                    // Files already copied stay in place.
                    MessageBox.Show("The assemblies have been rolled backed successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    btnInstall.Enabled = true;
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show("Select one of the assemblies that you require to be rolled back.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        public void RunBiweekly()
        {
            if (dataGridViewBiweekly.SelectedRows.Count > 0)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    btnInstall.Enabled = false;

                    // MultiSelect is off, so at most one backup is copied. The folder name is read
                    // from the row itself, since sorting the grid reorders its rows.
                    for (int i = 0; i < dataGridViewBiweekly.Rows.Count; i++)
                    {
                        if (dataGridViewBiweekly.Rows[i].Selected == true)
                        {
                            // The cell holds the folder name stored by BiweeklyShowGrid, so this
                            // column name must match the DataTable column created there.
                            DirectoryInfo sourceDir = new DirectoryInfo(Path.Combine("Biweekly", (string)dataGridViewBiweekly.Rows[i].Cells["Biweekly Name"].Value));

                            // The backup overwrites the version folder in place. Files in the
                            // destination that are absent from the backup are left as they are.
                            DirectoryInfo destDir = new DirectoryInfo(Path.Combine("..", "precompiledassemblies", CurrentVersion));

                            CopyDirectory(sourceDir, destDir);
                        }
                    }

                    // The Assembly Manager runs once, after all copying, and only when the box is
                    // checked. Its failures other than IOException reach the catch below.
                    if (cboxAssemblyManager.Checked == true)
                    {
                        RunAssemblyManager();
                    }
                    

                    Cursor.Current = Cursors.Default;
                    btnInstall.Enabled = true;
                    MessageBox.Show("The assemblies have been rolled backed successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    btnInstall.Enabled = true;
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show("Select one of the row that you require to be rolled back", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        public void RunPatch()
        {
            // Same flow as RunBiweekly, but it reads the Patch ID column and copies from the Patch
            // folder.
            if (datagridviewPatch.SelectedRows.Count > 0)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    btnInstall.Enabled = false;

                    for (int i = 0; i < datagridviewPatch.Rows.Count; i++)
                    {
                        if (datagridviewPatch.Rows[i].Selected == true)
                        {
                            // The row's Patch ID is also the folder name under Patch.
                            DirectoryInfo sourceDir = new DirectoryInfo(Path.Combine("Patch", (string)datagridviewPatch.Rows[i].Cells["Patch ID"].Value));
                            DirectoryInfo destDir = new DirectoryInfo(Path.Combine("..", "precompiledassemblies", CurrentVersion));
                            CopyDirectory(sourceDir, destDir);
                        }
                    }

                    if (cboxAssemblyManager.Checked == true)
                    {
                        RunAssemblyManager();
                    }

                    

                    Cursor.Current = Cursors.Default;
                    btnInstall.Enabled = true;
                    MessageBox.Show("The assemblies have been rolled backed successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    btnInstall.Enabled = true;
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show("Select one of the row that you require to be rolled back", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Copies the whole Release tree over the version folder. Exceptions propagate to
        /// btnInstall_Click, which restores the UI.
        /// </summary>
        public void Precompiled()
        {
            DirectoryInfo sourceDir = new DirectoryInfo("Release");
            DirectoryInfo destDir = new DirectoryInfo(Path.Combine("..", "precompiledassemblies", CurrentVersion));
            CopyDirectory(sourceDir, destDir);

            if (cboxAssemblyManager.Checked == true)
            {
                RunAssemblyManager();
                
            }
           
        }

        public void BiweeklyShowGrid()
        {
            // Callers check that Biweekly exists before calling. With no subfolders the method
            // returns without touching the grid, which keeps its earlier visibility and data.
            string[] BiweeklyDir = Directory.GetDirectories("Biweekly");
            if (BiweeklyDir.Length>0)
            {
                BiweeklyfolderName = new string[BiweeklyDir.Length];
                BiweeklyDate = new string[BiweeklyDir.Length];


                for (int i = 0; i < BiweeklyDir.Length; i++)
                {
                    string[] folderDir;
                    folderDir = BiweeklyDir[i].Split(Path.DirectorySeparatorChar);
                    // GetDirectories on the relative path Biweekly returns Biweekly plus separator
                    // plus name, so part 1 is the folder name.
                    BiweeklyfolderName[i] = folderDir[1];
                }

                for (int i = 0; i < BiweeklyDir.Length; i++)
                {
                    // The name is read by fixed offsets: characters from index 8 up to the last 10
                    // form the year, the next two the month, the next two the day, and the last
                    // six are ignored. For the 22-character name XXXXXXXX20110304XXXXXX this gives
                    // year 2011, month 03 and day 04, shown as March 04 2011.
                    char[] name = BiweeklyfolderName[i].ToCharArray();
                    int j = 8;
                    // The parts start null, and string concatenation treats null as empty. A name
                    // too short for a part therefore leaves that part blank in the date text.
                    string year = null;
                    string day = null;
                    string month = null;

                    for (; j < name.Length - 10; j++)
                    {
                        year = year + name[j];
                    }

                    // The switch sits inside the loop, so it sees the month after each character.
                    // Only after the second character can it match 01 to 12; any other pair stays
                    // as digits.
                    for (; j < name.Length - 8; j++)
                    {
                        month = month + name[j];
                        #region
                        switch (month)
                        {
                            case "01":
                                month = "January";
                                break;
                            case "02":
                                month = "February";
                                break;
                            case "03":
                                month = "March";
                                break;
                            case "04":
                                month = "April";
                                break;
                            case "05":
                                month = "May";
                                break;
                            case "06":
                                month = "June";
                                break;
                            case "07":
                                month = "July";
                                break;
                            case "08":
                                month = "August";
                                break;
                            case "09":
                                month = "September";
                                break;
                            case "10":
                                month = "October";
                                break;
                            case "11":
                                month = "November";
                                break;
                            case "12":
                                month = "December";
                                break;
                        }
                        #endregion
                    }

                    for (; j < name.Length - 6; j++)
                    {
                        day = day + name[j];
                    }

                    BiweeklyDate[i] = month + " " + day + " " + year;
                }

                // These column names are the keys RunBiweekly reads back from the selected row.
                DataTable table = new DataTable();
                table.Columns.Add("Biweekly Name");
                table.Columns.Add("Biweekly Date");
                for (int i = 0; i < BiweeklyDir.Length; i++)
                {
                    DataRow dr = table.NewRow();
                    dr["Biweekly Date"] = BiweeklyDate[i];
                    dr["Biweekly Name"] = BiweeklyfolderName[i];
                    table.Rows.Add(dr);
                }
                dataGridViewBiweekly.Visible = true;
                // Binding a fresh table replaces any rows from an earlier call.
                dataGridViewBiweekly.DataSource = table;
            }
            
        }

        public void PatchShowGrid()
        {
            // Stored in the field so createAssemblies_Framework walks the same list in the same
            // order.
            PatchDir = Directory.GetDirectories("Patch");
            if (PatchDir.Length > 0)
            {
                PatchID = new string[PatchDir.Length];
                PatchDate = new string[PatchDir.Length];
                Framework = new string[PatchDir.Length];
                Assemblies = new string[PatchDir.Length];

                for (int i = 0; i < PatchDir.Length; i++)
                {
                    string[] folderDir;
                    // folderDir[1] contains the folder name.
                    folderDir = PatchDir[i].Split(Path.DirectorySeparatorChar);
                    PatchID[i] = folderDir[1];

                    // Without Patch.xml the date cell stays empty. With it, the cell shows the
                    // text of the PatchDate element under the Patch root.
                    if (File.Exists(Path.Combine(PatchDir[i], "Patch.xml")))
                    {
                        // load the Patch.xml
                        XmlDocument objxml = new XmlDocument();
                        objxml.Load(Path.Combine(PatchDir[i], "Patch.xml"));
                        PatchDate[i] = objxml.SelectSingleNode("/Patch/PatchDate").InnerText;
                    }
                    else
                    {
                        PatchDate[i] = null;
                    }

                }

                
                // createAssemblies_Framework must run before displayPatchGrid, because the grid
                // copies Framework as it stands.
                createAssemblies_Framework();
                displayPatchGrid();
            }
            
        }

        /// <summary>
        /// Created the framework folders list to display in the patch grid
        /// </summary>
        public void createAssemblies_Framework()
        {
            // PatchShowGrid has just reallocated Framework, so each entry starts null and collects
            // only that patch's subfolders.
            for (int i = 0; i < PatchDir.Length; i++)
            {
                if (Directory.Exists(PatchDir[i]))
                {
                    string[] Folders = Directory.GetDirectories(PatchDir[i]);
                    string[] folderDir;
                    for (int j = 0; j < Folders.Length; j++)
                    {
                        // A subfolder path reads Patch, id, name joined by separators, so part 2
                        // is the subfolder name. Names are joined with comma and space: two
                        // subfolders A and B give "A, B".
                        folderDir = Folders[j].Split(Path.DirectorySeparatorChar);
                        if (Framework[i] != null)
                        {
                            Framework[i] = Framework[i] + ", " + folderDir[2];
                        }
                        else
                        {
                            Framework[i] = folderDir[2];
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Displays the framework folders in the grid
        /// </summary>
        public void displayPatchGrid()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Patch ID");
            table.Columns.Add("Patch Date");
            table.Columns.Add(".NET Framework");
            // Rows follow PatchID order, which is the order GetDirectories returned. The Patch ID
            // column is the key RunPatch reads back.
            for (int i = 0; i < PatchID.Length; i++)
            {
                DataRow dr = table.NewRow();
                dr["Patch ID"] = PatchID[i];
                dr["Patch Date"] = PatchDate[i];
                dr[".NET Framework"] = Framework[i];
                table.Rows.Add(dr);
            }
            datagridviewPatch.Visible = true;
            datagridviewPatch.DataSource = table;
        }

        public void RunAssemblyManager()
        {
            // Remove must run first: it clears the version's registrations and also moves the
            // working directory to the Assembly Manager folder, which Install relies on to find
            // the executable. The working directory is restored afterwards.
            string workingDirectory = Directory.GetCurrentDirectory();
            // finally restores the directory even when Remove or Install throws, so the relative
            // Patch, Biweekly and Release paths keep resolving afterwards.
            try
            {
                RunAssemblyManagerRemove();
                RunAssemblyManagerInstall();
            }
            finally
            {
                Directory.SetCurrentDirectory(workingDirectory);
            }
        }

        /// <summary>
        /// To run assemply manager, remove all the assemblies
        /// </summary>
        public void RunAssemblyManagerRemove()
        {
            // Only IOException is swallowed, which covers SetCurrentDirectory failing on a missing
            // folder. A failed start of the executable raises a different exception type, which
            // reaches the caller's catch.
            try
            {
                Process p1 = new Process();
                ProcessStartInfo info = new ProcessStartInfo();

                // get UtilitiesPath
                string CurrentDirectory = Directory.GetCurrentDirectory();

                // The last part of the current directory is dropped to reach its parent. For
                // C:\A\B the loop keeps C: and A, giving C:\A\Utilities\Assembly Manager\.
                string[] UtilitiesPath = CurrentDirectory.Split(Path.DirectorySeparatorChar);

                string DestinationFolder = string.Empty;

                for (int i = 0; i < UtilitiesPath.Length - 1; i++)
                {
                    DestinationFolder = DestinationFolder + UtilitiesPath[i] + Path.DirectorySeparatorChar;
                }

                DestinationFolder += Path.Combine("Utilities", "Assembly Manager") + Path.DirectorySeparatorChar;

                // RunAssemblyManager restores the working directory after the install step.
                Directory.SetCurrentDirectory(DestinationFolder);

                info.FileName = "AssemblyManagerConsole.exe";
                
                // The command line is built from CurrentVersion, so a missing
                // precompiledassemblies folder passes /version:null.
                info.Arguments = "/version:" + CurrentVersion + " /compilemode:prebuilt /action:remove /framework:40,35,20";

                info.UseShellExecute = false;
                info.RedirectStandardOutput = false;

                p1.StartInfo = info;
                p1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p1.StartInfo.CreateNoWindow = true;

                // WaitForExit blocks the UI thread until the console exits, so the install step
                // never starts before removal ends.
                p1.Start();
                p1.WaitForExit();
                p1.Close();
            }
            catch (IOException)
            {
                
            }
        }

        /// <summary>
        /// To run assemply manager, insall new assemblies
        /// </summary>
        public void RunAssemblyManagerInstall()
        {
            try
            {
                Process p1 = new Process();
                ProcessStartInfo info = new ProcessStartInfo();
                
                // The working directory is still the one left by RunAssemblyManagerRemove, so
                // AssemblyManagerConsole.exe is resolved there.
                info.FileName = "AssemblyManagerConsole.exe";

                // Same arguments as the remove step, with the install action.
                info.Arguments = "/version:" + CurrentVersion + " /compilemode:prebuilt /action:install /framework:40,35,20";

                info.UseShellExecute = false;
                info.RedirectStandardOutput = false;

                p1.StartInfo = info;
                p1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p1.StartInfo.CreateNoWindow = true;

                // As in the remove step, this waits for the console to exit before returning.
                p1.Start();
                p1.WaitForExit();
                p1.Close();
            }
            catch (IOException)
            {
   
            }
        }

        /// <summary>
        /// Copies the directory from the selected row in Patch / Biweekly build
        /// </summary>
        /// <param name="source"></param>
        /// <param name="destination"></param>
        private static void CopyDirectory(DirectoryInfo source, DirectoryInfo destination)
        {
            // Create also builds missing parent folders, so the version folder can be brand new.
            if (!destination.Exists)
            {
                destination.Create();
            }

            // Copy all files.
            FileInfo[] files = source.GetFiles();

            foreach (FileInfo file in files)
            {
                // The comparison is exact, so only the lowercase .xml extension is skipped, and
                // this applies at every level of the tree.
                if (file.Extension == ".xml")
                {
                    continue; // ignore all xml files that are in the backed up patch folder
                }
                else
                {
                    // Passing true overwrites an existing file of the same name.
                    file.CopyTo(Path.Combine(destination.FullName, file.Name), true);
                }
            }

            // Process subdirectories.
            DirectoryInfo[] dirs = source.GetDirectories();
            // Recursion depth follows the folder depth of the source tree.
            foreach (DirectoryInfo dir in dirs)
            {
                // Get destination directory.
                string destinationDir = Path.Combine(destination.FullName, dir.Name);

                // Call CopyDirectory() recursively.
                CopyDirectory(dir, new DirectoryInfo(destinationDir));
            }
        }

        /// <summary>
        /// Check wheter the Path exists in the folder
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnPatch_CheckedChanged(object sender, EventArgs e)
        {
            // The Biweekly grid is hidden on every change of this radio, including when it is
            // being unchecked.
            dataGridViewBiweekly.Visible = false;
            if (rbtnPatch.Checked)
            {
                if (Directory.Exists("Patch"))
                {
                    PatchShowGrid();
                }
                else
                {
                    // Unchecking raises this handler again with Checked false, which only hides
                    // the other grid.
                    rbtnPatch.Checked = false;
                    MessageBox.Show("Sorry. You have not installed the selected Build.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Check wheter the Biweekly exists in the folder
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnBiweekly_CheckedChanged(object sender, EventArgs e)
        {
            datagridviewPatch.Visible = false;
            if (rbtnBiweekly.Checked)
            {
                if (Directory.Exists("Biweekly"))
                {
                    BiweeklyShowGrid();
                }
                else
                {
                    rbtnBiweekly.Checked = false;
                    MessageBox.Show("Sorry. You have not installed the selected Build.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Check wheter the Release exists in the folder
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnPrecompiled_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnPrecompiled.Checked)
            {
                // Both grids are hidden afterwards even when Release is missing.
                if (!Directory.Exists("Release"))
                {
                    rbtnPrecompiled.Checked = false;
                    MessageBox.Show("Sorry. You have not installed the selected Build.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                dataGridViewBiweekly.Visible = false;
                datagridviewPatch.Visible = false;
            }
        }
        #endregion

        #region designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grids start hidden, read-only, single-select and full-row. The install code's
        /// Visible checks and row loops depend on these settings.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formVelbeDexes));
            this.btnInstall = new System.Windows.Forms.Button();
            this.cboxAssemblyManager = new System.Windows.Forms.CheckBox();
            this.datagridviewPatch = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbtnPrecompiled = new System.Windows.Forms.RadioButton();
            this.rbtnBiweekly = new System.Windows.Forms.RadioButton();
            this.rbtnPatch = new System.Windows.Forms.RadioButton();
            this.dataGridViewBiweekly = new System.Windows.Forms.DataGridView();
            this.labelmeg = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.datagridviewPatch)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBiweekly)).BeginInit();
            this.SuspendLayout();
            // 
            // btnInstall
            // 
            this.btnInstall.Location = new System.Drawing.Point(432, 356);
            this.btnInstall.Margin = new System.Windows.Forms.Padding(2);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.Size = new System.Drawing.Size(74, 24);
            this.btnInstall.TabIndex = 0;
            this.btnInstall.Text = "Install";
            this.btnInstall.UseVisualStyleBackColor = true;
            this.btnInstall.Click += new System.EventHandler(this.btnInstall_Click);
            // 
            // cboxAssemblyManager
            // 
            this.cboxAssemblyManager.AutoSize = true;
            this.cboxAssemblyManager.Location = new System.Drawing.Point(362, 93);
            this.cboxAssemblyManager.Margin = new System.Windows.Forms.Padding(2);
            this.cboxAssemblyManager.Name = "cboxAssemblyManager";
            this.cboxAssemblyManager.Size = new System.Drawing.Size(144, 17);
            this.cboxAssemblyManager.TabIndex = 1;
            this.cboxAssemblyManager.Text = "Run Assembly Mananger";
            this.cboxAssemblyManager.UseVisualStyleBackColor = true;
            // 
            // datagridviewPatch
            // 
            this.datagridviewPatch.AllowUserToAddRows = false;
            this.datagridviewPatch.AllowUserToDeleteRows = false;
            this.datagridviewPatch.AllowUserToOrderColumns = true;
            this.datagridviewPatch.AllowUserToResizeColumns = false;
            this.datagridviewPatch.AllowUserToResizeRows = false;
            this.datagridviewPatch.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.datagridviewPatch.BackgroundColor = System.Drawing.SystemColors.Control;
            this.datagridviewPatch.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.datagridviewPatch.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.datagridviewPatch.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.datagridviewPatch.DefaultCellStyle = dataGridViewCellStyle2;
            this.datagridviewPatch.Location = new System.Drawing.Point(31, 161);
            this.datagridviewPatch.Margin = new System.Windows.Forms.Padding(2);
            this.datagridviewPatch.MultiSelect = false;
            this.datagridviewPatch.Name = "datagridviewPatch";
            this.datagridviewPatch.ReadOnly = true;
            this.datagridviewPatch.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.datagridviewPatch.Size = new System.Drawing.Size(476, 169);
            this.datagridviewPatch.TabIndex = 2;
            this.datagridviewPatch.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbtnPrecompiled);
            this.groupBox1.Controls.Add(this.rbtnBiweekly);
            this.groupBox1.Controls.Add(this.rbtnPatch);
            this.groupBox1.Location = new System.Drawing.Point(31, 76);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(318, 50);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            // 
            // rbtnPrecompiled
            // 
            this.rbtnPrecompiled.AutoSize = true;
            this.rbtnPrecompiled.Location = new System.Drawing.Point(188, 19);
            this.rbtnPrecompiled.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnPrecompiled.Name = "rbtnPrecompiled";
            this.rbtnPrecompiled.Size = new System.Drawing.Size(119, 17);
            this.rbtnPrecompiled.TabIndex = 2;
            this.rbtnPrecompiled.TabStop = true;
            this.rbtnPrecompiled.Text = "Release Assemblies";
            this.rbtnPrecompiled.UseVisualStyleBackColor = true;
            this.rbtnPrecompiled.CheckedChanged += new System.EventHandler(this.rbtnPrecompiled_CheckedChanged);
            // 
            // rbtnBiweekly
            // 
            this.rbtnBiweekly.AutoSize = true;
            this.rbtnBiweekly.Location = new System.Drawing.Point(96, 19);
            this.rbtnBiweekly.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnBiweekly.Name = "rbtnBiweekly";
            this.rbtnBiweekly.Size = new System.Drawing.Size(67, 17);
            this.rbtnBiweekly.TabIndex = 1;
            this.rbtnBiweekly.TabStop = true;
            this.rbtnBiweekly.Text = "Biweekly";
            this.rbtnBiweekly.UseVisualStyleBackColor = true;
            this.rbtnBiweekly.CheckedChanged += new System.EventHandler(this.rbtnBiweekly_CheckedChanged);
            // 
            // rbtnPatch
            // 
            this.rbtnPatch.AutoSize = true;
            this.rbtnPatch.Location = new System.Drawing.Point(14, 19);
            this.rbtnPatch.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnPatch.Name = "rbtnPatch";
            this.rbtnPatch.Size = new System.Drawing.Size(53, 17);
            this.rbtnPatch.TabIndex = 0;
            this.rbtnPatch.TabStop = true;
            this.rbtnPatch.Text = "Patch";
            this.rbtnPatch.UseVisualStyleBackColor = true;
            this.rbtnPatch.CheckedChanged += new System.EventHandler(this.rbtnPatch_CheckedChanged);
            // 
            // dataGridViewBiweekly
            // 
            this.dataGridViewBiweekly.AllowUserToAddRows = false;
            this.dataGridViewBiweekly.AllowUserToDeleteRows = false;
            this.dataGridViewBiweekly.AllowUserToOrderColumns = true;
            this.dataGridViewBiweekly.AllowUserToResizeColumns = false;
            this.dataGridViewBiweekly.AllowUserToResizeRows = false;
            this.dataGridViewBiweekly.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewBiweekly.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewBiweekly.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewBiweekly.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewBiweekly.Location = new System.Drawing.Point(30, 161);
            this.dataGridViewBiweekly.Margin = new System.Windows.Forms.Padding(2);
            this.dataGridViewBiweekly.MultiSelect = false;
            this.dataGridViewBiweekly.Name = "dataGridViewBiweekly";
            this.dataGridViewBiweekly.ReadOnly = true;
            this.dataGridViewBiweekly.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewBiweekly.Size = new System.Drawing.Size(476, 169);
            this.dataGridViewBiweekly.TabIndex = 4;
            this.dataGridViewBiweekly.Visible = false;
            // 
            // labelmeg
            // 
            this.labelmeg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelmeg.Location = new System.Drawing.Point(28, 9);
            this.labelmeg.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelmeg.Name = "labelmeg";
            this.labelmeg.Size = new System.Drawing.Size(478, 53);
            this.labelmeg.TabIndex = 6;
            // 
            // formVelbeDexes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(542, 405);
            this.Controls.Add(this.labelmeg);
            this.Controls.Add(this.dataGridViewBiweekly);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.datagridviewPatch);
            this.Controls.Add(this.cboxAssemblyManager);
            this.Controls.Add(this.btnInstall);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(548, 433);
            this.Name = "formVelbeDexes";
            this.Text = "VelbeDex/Biweekly Builds";
            this.Load += new System.EventHandler(this.formVelbeDexes_Load);
            ((System.ComponentModel.ISupportInitialize)(this.datagridviewPatch)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBiweekly)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
