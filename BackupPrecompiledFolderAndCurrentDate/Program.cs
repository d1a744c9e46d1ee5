/*
 * Reads a version and a patch id from the command line and finds the install folder in the
 * local-machine registry. It saves a one-time copy of that version's precompiled assemblies and
 * the MVC2 and MVC3 assembly folders under Backup Assemblies\Release. It then copies the patch's
 * files over the installed ones and records the patch id in Rollback.xml. Steps run in that order,
 * so the original files are saved before the patch overwrites them.
 */
namespace BackupPrecompiledFolderAndCurrentDate
{
    using System;
    using System.IO;
    using System.Text;
    using BackupAssemblies;
    using System.Text.RegularExpressions;

    class Program
    {
        static Arguments _arg;
        static void Main(string[] args)
        {
            _arg = new Arguments(args);
            // Without a /version switch the program does nothing and exits with code 0.
            if (_arg.Version != null)
            {
                    string version = _arg.Version;
                    //Get essential studio installed path
                    string studioPath = string.Empty;
                    string regPath = string.Empty;
                    // The plain key path is used only for a 32-bit process on a 32-bit system; a
                    // 64-bit process, or a 32-bit one under WOW64 where PROCESSOR_ARCHITEW6432 is
                    // set, reads the Wow6432Node path.
                    if (IntPtr.Size != 8 && string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432")))
                    {
                        regPath = @"SOFTWARE\Syncfusion\Essential Suite\InstalledVersions\" + version;
                    }
                    else
                    {
                        regPath = @"SOFTWARE\Wow6432Node\Syncfusion\Essential Suite\InstalledVersions\" + version;
                    }
                    Microsoft.Win32.RegistryKey registryKey;
                    registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regPath);
                    // The key's default value holds the install folder; if the key is missing or
                    // no patch id was given, studioPath stays empty and every path below is
                    // relative to the working directory.
                    if (registryKey != null && _arg.PatchId != null)
                    {
                        studioPath = (string)registryKey.GetValue("");
                    }
                    // Any failure in backup, copy or XML writing is written to the error output
                    // and ends the process with exit code 1.
                    try
                    {
                        string backupAssembliesFolder = Path.Combine(studioPath, "Backup Assemblies");
                        string releaseFolder = Path.Combine(studioPath, "Backup Assemblies", "Release");
                        string precompiledAssembliesPath = Path.Combine("precompiledassemblies", version);
                        string source = Path.Combine(studioPath, precompiledAssembliesPath);
                        string mvc2AssembliesPath = Path.Combine(studioPath, "Assemblies for MVC2");
                        string mvc3AssembliesPath = Path.Combine(studioPath, "Assemblies for MVC3");
                        // The Release backup is made only once: an existing Release folder is kept
                        // as is, so later patches never replace the first saved copy.
                        if (!Directory.Exists(releaseFolder))
                        {
                            if (Directory.Exists(source))
                            {
                                Directory.CreateDirectory(backupAssembliesFolder);
                                CopyFolder(source, releaseFolder);
                            }
                        }
                        // Each MVC backup is likewise skipped when its target already exists, and
                        // is only made when the installed MVC folder exists.
                        if (!Directory.Exists(Path.Combine(releaseFolder, "Assemblies for MVC2")))
                        {
                            if (Directory.Exists(mvc2AssembliesPath))
                            {
                                Directory.CreateDirectory(Path.Combine(releaseFolder, "Assemblies for MVC2"));
                                CopyFolder(mvc2AssembliesPath, Path.Combine(releaseFolder, "Assemblies for MVC2"));
                            }
                        }
                        if (!Directory.Exists(Path.Combine(releaseFolder, "Assemblies for MVC3")))
                        {
                            if (Directory.Exists(mvc3AssembliesPath))
                            {
                                Directory.CreateDirectory(Path.Combine(releaseFolder, "Assemblies for MVC3"));
                                CopyFolder(mvc3AssembliesPath, Path.Combine(releaseFolder, "Assemblies for MVC3"));
                            }
                        }
                        // Throws if the patch folder is missing, which the catch reports with exit
                        // code 1 after the backups above are already made.
                        ReplacePatchAssemblies(studioPath, _arg.PatchId);
                        WriteRollbackXml(backupAssembliesFolder);
                    }
                    catch (Exception ex)
                    {
                        Console.Error.WriteLine(ex.Message);
                        Environment.ExitCode = 1;
                    }
            }
        }

        /// <summary>
        /// Recursively copies a folder tree, creating each destination folder and overwriting
        /// existing files of the same name.
        /// </summary>
        static void CopyFolder(string sourceFolder, string destFolder)
        {
            if (!Directory.Exists(destFolder))
                Directory.CreateDirectory(destFolder);
            string[] files = Directory.GetFiles(sourceFolder);
            foreach (string file in files)
            {
                string name = Path.GetFileName(file);
                string dest = Path.Combine(destFolder, name);
                // Files whose names start with "Patch" are not copied.
                if (!name.StartsWith("Patch"))
                    File.Copy(file, dest, true);
            }
            // Every subfolder is recursed into and created at the destination, even when it holds
            // only skipped files or nothing.
            string[] folders = Directory.GetDirectories(sourceFolder);
            foreach (string folder in folders)
            {
                string name = Path.GetFileName(folder);
                string dest = Path.Combine(destFolder, name);
                CopyFolder(folder, dest);
            }
        }
        /// <summary>
        /// Each subfolder of Backup Assemblies\Patch\&lt;patchId&gt; is copied into the install,
        /// its target chosen from the folder name compared case-insensitively.
        /// </summary>
        static void ReplacePatchAssemblies(string studioPath, string patchId)
        {
            string path = Path.Combine(studioPath, "Backup Assemblies", "Patch", patchId);
            // studioPath is joined with no separator, so it only points inside the install folder
            // if studioPath ends with a directory separator.
            string pathTemp = studioPath + Path.Combine("precompiledassemblies", _arg.Version);
            string[] patchFolders = Directory.GetDirectories(path);
            foreach (string folder in patchFolders)
            {
                string folderName = Path.GetFileName(folder);
                // Example: a folder named MVC2 matches both tests, so its 3.5 subfolder also goes
                // into the precompiled 3.5 folder and the whole folder then goes to studioPath +
                // MVC2.
                if (folderName.ToLower().Contains("mvc2"))
                    CopyFolder(Path.Combine(path, folderName, "3.5"), Path.Combine(pathTemp, "3.5"));
                // Names containing mvc go beside the install folder's own MVC folders; all others
                // go under precompiledassemblies\<version>.
                if(folderName.ToLower().Contains("mvc"))
                    CopyFolder(Path.Combine(path, folderName), studioPath + folderName);
                else
                    CopyFolder(Path.Combine(path, folderName), Path.Combine(pathTemp, folderName));
            }
        }
        static void WriteRollbackXml(string backupAssembliesFolder)
        {
            string xmlFile = Path.Combine(backupAssembliesFolder, "Rollback.xml");
            // A new file lists Release only if the Release backup exists, with elements separated
            // by carriage returns.
            if (File.Exists(xmlFile) == false)
            {
                StreamWriter rollBackXml = new StreamWriter(xmlFile);
                string rollBack = string.Empty;
                if(Directory.Exists(Path.Combine(backupAssembliesFolder, "Release")) == true)
                     rollBack = "<CurrentlyInstalled>\r<PrecompiledAssemblies>Release</PrecompiledAssemblies>\r<Patch>" + _arg.PatchId + "</Patch>\r</CurrentlyInstalled>";
                else
                     rollBack = "<CurrentlyInstalled>\r<Patch>" + _arg.PatchId + "</Patch>\r</CurrentlyInstalled>";
                rollBackXml.Write(rollBack);
                rollBackXml.Close();
            }
            else
            {
                string ln = string.Empty;
                string NewXMLFile = string.Empty;
                string myStringBeforeXmlDoc = File.ReadAllText(xmlFile);
                string patchId = _arg.PatchId;
                // The patch id is matched as a whole entry of the Patch list, so only an id already
                // recorded skips the update.
                Match match = Regex.Match(myStringBeforeXmlDoc, "[>,]" + Regex.Escape(patchId) + "[<,]", RegexOptions.IgnoreCase);
                // When the id is new it is appended to the existing Patch list; example:
                // <Patch>A</Patch> becomes <Patch>A,B</Patch> for patch id B.
                if (!match.Success)
                {
                    bool IsWrite = false;
                    using (StreamReader reader = new StreamReader(xmlFile, Encoding.Default))
                    {
                        while ((ln = reader.ReadLine()) != null)
                        {
                            if (ln.Contains(@"</Patch>"))
                            {
                                // The id goes in before the last '<' on the line, that is, just
                                // before </Patch>.
                                int index = ln.LastIndexOf('<');
                                ln = ln.Insert(index, "," + _arg.PatchId);
                                IsWrite = true;
                            }
                            // With no Patch line yet, the closing line is replaced by a new Patch
                            // element followed by the closing tag.
                            if (!IsWrite && ln.Contains(@"</CurrentlyInstalled>"))
                            {
                                ln = "\r<Patch>" + _arg.PatchId + "</Patch>\r</CurrentlyInstalled>";
                            }
                            // Blank lines are dropped and each kept line is prefixed with a
                            // carriage return, so the rewritten text starts with one.
                            if (ln != "")
                                NewXMLFile = NewXMLFile + "\r" + ln;
                        }
                        // The reader is closed before the delete because its open handle would
                        // make File.Delete fail.
                        reader.Close();
                        File.Delete(xmlFile);
                        StreamWriter writer = File.CreateText(xmlFile);
                        writer.WriteLine(NewXMLFile);
                        writer.Close();
                    }
                }
            }
        }
    }
}
