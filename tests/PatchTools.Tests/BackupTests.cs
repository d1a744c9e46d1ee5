/*
 * Runs the backup program as a mono child process against a fresh temp install folder, with the
 * registry redirected to a temp folder through MONO_REGISTRY_PATH. Layout builds the installed,
 * MVC and unpacked patch folders, with each file's text marking where it came from.
 * SetInstalledVersion records the install path under the version's key, and Run starts the program
 * and checks its exit code. The facts then read the copied files and Rollback.xml to see what went
 * where. Tests run one at a time because they share the working folder and one registry folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Xunit;

// Both programs use the process's working folder and the tests share one registry folder.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PatchTools.Tests
{
    /// <summary>
    /// Runs BackupPrecompiledFolderAndCurrentDate.exe as the patch installer does, a mono child
    /// process, on an install folder made in a temp folder.
    /// </summary>
    public class BackupTests : InstallFolder
    {
        /// <summary>
        /// One registry folder for the whole test process, so a key set by one test stays visible
        /// to later ones; the tests that need no key use a version such as 0.0.unregistered that no
        /// test registers.
        /// </summary>
        static readonly string RegistryFolder = Path.Combine(Path.GetTempPath(), "PatchTools.Registry." + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// A static constructor runs once, before the first test in the class, so the Registry
        /// class in this process writes to the temp folder that the child processes read.
        /// </summary>
        static BackupTests()
        {
            // Mono reads the registry's folder from here, in this process and in the children.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", RegistryFolder);
        }

        /// <summary>
        /// An installed version with its MVC assemblies, and patches P1 and P2 unpacked under
        /// Backup Assemblies/Patch.
        /// </summary>
        void Layout(string version)
        {
            // The first argument is the file's text, so later reads can tell copies apart:
            // "release" here means the installed copy, "P1" means patch P1's copy.
            Write("release", "precompiledassemblies", version, "4.0", "A.dll");
            Write("mvc2", "Assemblies for MVC2", "3.5", "M2.dll");
            Write("mvc3", "Assemblies for MVC3", "4.0", "M3.dll");
            Write("P1", "Backup Assemblies", "Patch", "P1", "4.0", "A.dll");
            // P1 also carries an MVC2 subfolder, which the program handles apart from the
            // framework folders.
            Write("P1 mvc2", "Backup Assemblies", "Patch", "P1", "MVC2", "3.5", "Q.dll");
            Write("P2", "Backup Assemblies", "Patch", "P2", "4.0", "A.dll");
        }

        void SetInstalledVersion(string version)
        {
            // Picks the key by process bitness: a 64-bit process (IntPtr.Size 8) writes under
            // Wow6432Node, a 32-bit one directly under SOFTWARE.
            string key = (IntPtr.Size != 8 ? @"SOFTWARE\" : @"SOFTWARE\Wow6432Node\") + @"Syncfusion\Essential Suite\InstalledVersions\" + version;
            using (RegistryKey registryKey = Registry.LocalMachine.CreateSubKey(key))
            {
                // The default value holds the install folder, which ends with a separator.
                registryKey.SetValue("", install);
            }
        }

        /// <summary>
        /// exitCode defaults to 0, so a run that should succeed fails the test if the program
        /// returns anything else.
        /// </summary>
        static void Run(string workingFolder, string arguments, int exitCode = 0)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BackupPrecompiledFolderAndCurrentDate.exe");
            // The exe path is quoted because temp paths may contain spaces.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments);
            info.WorkingDirectory = workingFolder;
            info.UseShellExecute = false;
            // Set on the child explicitly so it reads the same registry folder as this process.
            info.EnvironmentVariables["MONO_REGISTRY_PATH"] = RegistryFolder;
            using (Process process = Process.Start(info))
            {
                process.WaitForExit();
                Assert.Equal(exitCode, process.ExitCode);
            }
        }

        string RunFromElsewhere(string arguments)
        {
            // A fresh empty folder as the working folder, so anything the program writes relative
            // to it shows up here.
            string elsewhere = Directory.CreateDirectory(In("elsewhere")).FullName;
            Run(elsewhere, arguments);
            return elsewhere;
        }

        string Rollback()
        {
            // Read as raw text because the tests compare the record's exact characters, separators
            // included.
            return File.ReadAllText(In("Backup Assemblies", "Rollback.xml"));
        }

        [Fact]
        public void InstallFolderComesFromTheKeyAndRepeatedNamesKeepTheFirst()
        {
            Layout("13.1");
            SetInstalledVersion("13.1");
            // The same switch given twice with different case: the first value, 13.1, is used, so
            // the key resolves the install folder and 9.9 is ignored.
            string elsewhere = RunFromElsewhere("/VERSION:13.1 /patchid:P1 /version:9.9");
            Assert.True(File.Exists(In("Backup Assemblies", "Rollback.xml")));
            // An empty working folder shows that every path came from the key, not from the
            // working folder.
            Assert.Empty(Directory.GetFileSystemEntries(elsewhere));
        }

        [Fact]
        public void FirstRunBacksUpTheReleaseAndMvcAssemblies()
        {
            Layout("13.1");
            SetInstalledVersion("13.1");
            RunFromElsewhere("/version:13.1 /PatchId:P1");
            // The installed precompiled files and both MVC folders are copied under Backup
            // Assemblies/Release.
            Assert.Equal("release", File.ReadAllText(In("Backup Assemblies", "Release", "4.0", "A.dll")));
            Assert.Equal("mvc2", File.ReadAllText(In("Backup Assemblies", "Release", "Assemblies for MVC2", "3.5", "M2.dll")));
            Assert.Equal("mvc3", File.ReadAllText(In("Backup Assemblies", "Release", "Assemblies for MVC3", "4.0", "M3.dll")));
        }

        [Fact]
        public void PatchFoldersGoIntoThePrecompiledVersionAndMvcBesideTheInstall()
        {
            Layout("13.1");
            SetInstalledVersion("13.1");
            RunFromElsewhere("/version:13.1 /PatchId:P1");
            // P1's 4.0 file replaces the installed 13.1 one.
            Assert.Equal("P1", File.ReadAllText(In("precompiledassemblies", "13.1", "4.0", "A.dll")));
            // The MVC2 subfolder is copied to MVC2 beside the install and also into the
            // precompiled version folder, so Q.dll lands in both places.
            Assert.Equal("P1 mvc2", File.ReadAllText(In("MVC2", "3.5", "Q.dll")));
            Assert.Equal("P1 mvc2", File.ReadAllText(In("precompiledassemblies", "13.1", "3.5", "Q.dll")));
        }

        [Fact]
        public void FirstRunWritesTheRollbackRecord()
        {
            Layout("13.1");
            SetInstalledVersion("13.1");
            RunFromElsewhere("/version:13.1 /PatchId:P1");
            // Elements are separated by a bare carriage return, with no line feed.
            Assert.Equal("<CurrentlyInstalled>\r<PrecompiledAssemblies>Release</PrecompiledAssemblies>\r<Patch>P1</Patch>\r</CurrentlyInstalled>", Rollback());
        }

        [Fact]
        public void SecondPatchAppendsItsIdAndKeepsTheFirstBackup()
        {
            Layout("13.1");
            SetInstalledVersion("13.1");
            RunFromElsewhere("/version:13.1 /PatchId:P1");
            RunFromElsewhere("/version:13.1 /PatchId:P2");
            // A second patch adds its id after a comma instead of replacing the first.
            Assert.Contains("<Patch>P1,P2</Patch>", Rollback());
            // The Release backup still holds the original "release" text, so the second run did
            // not back up the patched files over it.
            Assert.Equal("release", File.ReadAllText(In("Backup Assemblies", "Release", "4.0", "A.dll")));
            Assert.Equal("P2", File.ReadAllText(In("precompiledassemblies", "13.1", "4.0", "A.dll")));
        }

        [Fact]
        public void RecordedIdLeavesTheRollbackRecordAlone()
        {
            Layout("13.1");
            SetInstalledVersion("13.1");
            RunFromElsewhere("/version:13.1 /PatchId:P1");
            string first = Rollback();
            RunFromElsewhere("/version:13.1 /PatchId:P1");
            // Running an id that is already recorded leaves the record unchanged, character for
            // character.
            Assert.Equal(first, Rollback());
        }

        [Fact]
        public void WithoutVersionNothingIsDone()
        {
            Layout("13.1");
            // No version argument; the run starts in the install folder and still exits with 0.
            Run(install, "/PatchId:P1");
            Assert.False(Directory.Exists(In("Backup Assemblies", "Release")));
            Assert.Equal("release", File.ReadAllText(In("precompiledassemblies", "13.1", "4.0", "A.dll")));
        }

        [Fact]
        public void WithoutKeyPathsAreRelativeToTheWorkingFolder()
        {
            Layout("0.0.unregistered");
            // With no key for this version, every path resolves against the working folder, here
            // the install folder.
            Run(install, "/version:0.0.unregistered /PatchId:P1");
            Assert.Equal("release", File.ReadAllText(In("Backup Assemblies", "Release", "4.0", "A.dll")));
            Assert.Equal("P1", File.ReadAllText(In("precompiledassemblies", "0.0.unregistered", "4.0", "A.dll")));
            Assert.Contains("<Patch>P1</Patch>", Rollback());
        }

        [Fact]
        public void MissingPatchFailsTheRun()
        {
            Layout("0.0.unregistered");
            // No P9 folder exists, so the program exits with 1 before it writes any rollback
            // record.
            Run(install, "/version:0.0.unregistered /PatchId:P9", 1);
            Assert.False(File.Exists(In("Backup Assemblies", "Rollback.xml")));
        }
    }
}
