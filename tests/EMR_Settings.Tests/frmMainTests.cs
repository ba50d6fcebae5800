using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace BeldaNo.Tests
{
    // Runs with HOME at a fresh folder, stubs/ on PATH and stubs/WindowsKeys.reg imported (README).
    public class frmMainTests
    {
        /// <summary>
        /// The trailing backslash lets callers append a subkey directly, and an empty subkey names
        /// this key itself.
        /// </summary>
        const string SETTINGS = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\";

        [Fact]
        public void CloudAnswerAppliesEverySetting()
        {
            using (frmMain form = newForm())
            {
                call(form, "setIESettings");

                Assert.Equal(0, value(@"Zones\3", "1406"));
                Assert.Equal(3, value(@"Zones\2", "1809"));
                Assert.Equal(3, value("", "SyncMode5"));
                Assert.Equal(1024, value(@"5.0\Cache\Content", "CacheLimit"));
                // The host's first label becomes a subkey under the rest of the name: www2 under
                // ehrcloud.example.
                Assert.Equal(2, value(@"ZoneMap\Domains\ehrcloud.example\www2", "https"));
                Assert.Equal(2, value(@"ZoneMap\Domains\newcropaccounts.com\secure", "https"));
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\BrowserEmulation"))
                {
                    Assert.Equal(1, key.GetValue("IntranetCompatibilityMode"));
                }
                // GetDomains keeps insertion order, and the order is part of what is compared.
                Assert.Equal(new[] { "ehrcloud.example", "newcropaccounts.com" }, call(form, "GetDomains"));
                string log = logText(form);
                Assert.Contains("Adding ehrcloud.example to compatibility view: Success", log);
                Assert.Contains("Adding newcropaccounts.com to compatibility view: Success", log);
                Assert.DoesNotContain("Fail", log);
                Assert.EndsWith("FenvabexEHR settings applied successfully.", log);
            }
        }

        [Fact]
        public void SiteUrlAddsItsHost()
        {
            using (frmMain form = newForm())
            {
                clickOK(form, "https://emr.clinic.example");

                Assert.Equal(2, value(@"ZoneMap\Domains\clinic.example\emr", "https"));
                Assert.Equal(new[] { "ehrcloud.example", "newcropaccounts.com", "clinic.example" }, call(form, "GetDomains"));
            }
        }

        [Fact]
        public void IpUrlKeepsItsRangeSlot()
        {
            using (frmMain form = newForm())
            {
                clickOK(form, "https://127.0.0.1");
                // A repeated IP must reuse Range1 rather than take the next free slot, which the
                // null Range2 check confirms.
                clickOK(form, "https://127.0.0.1");

                Assert.Equal("127.0.0.1", value(@"ZoneMap\Ranges\Range1", ":Range"));
                Assert.Equal(2, value(@"ZoneMap\Ranges\Range1", "https"));
                Assert.Null(Registry.CurrentUser.OpenSubKey(SETTINGS + @"ZoneMap\Ranges\Range2"));
            }
        }

        [Fact]
        public void TempFilesAreDeletedInEveryFolder()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(root, "a", "b"));
            File.WriteAllText(Path.Combine(root, "top.tmp"), "");
            File.WriteAllText(Path.Combine(root, "a", "b", "deep.tmp"), "");
            using (frmMain form = newForm())
            {
                call(form, "deleteIETempFiles", root);
            }

            // Only files are counted, so emptied subfolders may remain; the nested file shows the
            // delete recurses.
            Assert.Empty(Directory.GetFiles(root, "*", SearchOption.AllDirectories));
            Directory.Delete(root, true);
        }

        [Fact]
        public void AbsentKeyIsLoggedAndTheRunGoesOn()
        {
            using (frmMain form = newForm())
            {
                // The Absent key is never created, so this call must log a failure instead of
                // throwing, and the next call must still run.
                call(form, "setRegistry", "Absent", @"Software\FenvabexEHR\Absent", "1406", "0", RegistryValueKind.DWord);
                call(form, "setRegistry", "Present", SETTINGS + @"Zones\3", "1406", "0", RegistryValueKind.DWord);

                // A failure is logged as the label, "Fail- Error: ", the key path, "::", the value
                // name and a dash.
                Assert.Contains("Absent: Fail- Error: Software\\FenvabexEHR\\Absent::1406-", logText(form));
                Assert.EndsWith("Present: Success", logText(form));
            }
        }

        // A new form, its question's timer stopped, and an empty Compatibility View list.
        static frmMain newForm()
        {
            frmMain form = new frmMain();
            ((Timer)field(form, "timer1")).Enabled = false;
            // Passing false means a missing list raises no error, so a first run starts clean too.
            Registry.CurrentUser.DeleteSubKeyTree((string)field(form, "CLEARABLE_LIST_DATA"), false);
            return form;
        }

        static void clickOK(frmMain form, string url)
        {
            ((TextBox)field(form, "txtURL")).Text = url;
            call(form, "btnOK_Click", null, EventArgs.Empty);
        }

        static object value(string key, string name)
        {
            using (RegistryKey regKey = Registry.CurrentUser.OpenSubKey(SETTINGS + key))
            {
                return regKey.GetValue(name);
            }
        }

        static string logText(frmMain form)
        {
            return ((RichTextBox)field(form, "lblMsg")).Text;
        }

        static object field(frmMain form, string name)
        {
            return typeof(frmMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        static object call(frmMain form, string name, params object[] args)
        {
            // Methods are matched by name and argument count only, and exceptions from the form
            // arrive wrapped in TargetInvocationException.
            foreach (MethodInfo method in typeof(frmMain).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                if (method.Name == name && method.GetParameters().Length == args.Length)
                    return method.Invoke(form, args);
            }
            throw new MissingMethodException(name);
        }
    }
}
