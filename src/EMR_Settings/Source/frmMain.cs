using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;

namespace BeldaNo
{
    public partial class frmMain : Form
    {
        bool isCloudBased = true;
        string CLEARABLE_LIST_DATA = @"Software\Microsoft\Internet Explorer\BrowserEmulation\ClearableListData";
        string USERFILTER = @"UserFilter";
        public frmMain()
        {
            InitializeComponent();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            
        }

        private void setIESettings()
        {
            try
            {
                setRegistry("Every time I visit the webpage", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings", "SyncMode5", "3", RegistryValueKind.DWord);
                /* Setting IE Temp Files Disc space in all 3 places*/
                setRegistry("Temorary Internet Files>>Disk space to use", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\5.0\Cache\Content", "CacheLimit", "1024", RegistryValueKind.DWord);

                setRegistry("Temorary Internet Files>>Disk space to use", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\5.0\Cache", "ContentLimit", "1024", RegistryValueKind.DWord);

                setRegistry("Temorary Internet Files>>Disk space to use", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Cache\Content", "CacheLimit", "1024", RegistryValueKind.DWord);

                /* Apply IE Internet options for internet zone and trusted sites*/

                setRegistry("Access data sources across domains(Internet Zone)", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\3", "1406", "0", RegistryValueKind.DWord);
                setRegistry("Access data sources across domains(Trusted Sites)", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\2", "1406", "0", RegistryValueKind.DWord);

                setRegistry("DisplayMixedContent(Internet Zone)", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\3", "1609", "0", RegistryValueKind.DWord);
                setRegistry("DisplayMixedContent(Trusted Sites)", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\2", "1609", "0", RegistryValueKind.DWord);

                setRegistry("Use pop up blocker(Internet Zone)", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\3", "1809", "3", RegistryValueKind.DWord);
                setRegistry("Use pop up blocker(Trusted Sites)", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\2", "1809", "3", RegistryValueKind.DWord);

                setRegistry("Allow ActiveX filtering(Internet Zone)", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\3", "2702", "3", RegistryValueKind.DWord);
                setRegistry("Allow ActiveX filtering(Trusted Sites)", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\2", "2702", "3", RegistryValueKind.DWord);

                setRegistry("Allow previously unused ActiveX controls to run without prompt(Internet Zone)", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\3", "1208", "0", RegistryValueKind.DWord);
                setRegistry("Allow previously unused ActiveX controls to run without prompt(Trusted Sites)", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\2", "1208", "0", RegistryValueKind.DWord);

                setRegistry("Allow Scriptlets(Internet Zone)", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\3", "1209", "0", RegistryValueKind.DWord);
                setRegistry("Allow Scriptlets(Trusted Sites)", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\2", "1209", "0", RegistryValueKind.DWord);

                setRegistry("Automatic prompting for ActiveX controls(Internet Zone)", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\3", "2201", "3", RegistryValueKind.DWord);
                setRegistry("Automatic prompting for ActiveX controls(Trusted Sites)", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\2", "2201", "3", RegistryValueKind.DWord);

                setRegistry("Binary and script behaviors(Internet Zone)", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\3", "2000", "0", RegistryValueKind.DWord);
                setRegistry("Binary and script behaviors(Trusted Sites)", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\2", "2000", "0", RegistryValueKind.DWord);

                setRegistry("Download signed ActiveX controls(Trusted Sites)", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\2", "1001", "0", RegistryValueKind.DWord);

                setRegistry("Download unsigned ActiveX controls(Trusted Sites)", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\2", "1004", "0", RegistryValueKind.DWord);

                setRegistry("Initialize and script ActiveX controls not marked as safe for scripting(Trusted Sites)", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\2", "1201", "0", RegistryValueKind.DWord);

                setRegistry("Binary and script behaviors(Internet Zone)", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\3", "2000", "0", RegistryValueKind.DWord);
                setRegistry("Binary and script behaviors(Trusted Sites)", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\2", "2000", "0", RegistryValueKind.DWord);

                setRegistry("Run ActiveX controls and plug-ins(Internet Zone)", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\3", "1200", "0", RegistryValueKind.DWord);
                setRegistry("Run ActiveX controls and plug-ins(Trusted Sites)", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\2", "1200", "0", RegistryValueKind.DWord);

                setRegistry("Run Antimalware software on ActiveX controls(Internet Zone)", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\3", "270C", "0", RegistryValueKind.DWord);
                setRegistry("Run Antimalware software on ActiveX controls(Trusted Sites)", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\2", "270C", "0", RegistryValueKind.DWord);

                setRegistry("Script ActiveX controls marked as safe for scripting(Internet Zone)", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\3", "1405", "0", RegistryValueKind.DWord);
                setRegistry("Script ActiveX controls marked as safe for scripting(Trusted Sites)", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\2", "1405", "0", RegistryValueKind.DWord);

                //Delete IE Temporary files
                writeLog("Deleting temparory Internet files: ", true); 
                deleteIETempFiles(Environment.GetFolderPath(Environment.SpecialFolder.InternetCache));
                writeLog("Success", false);


                //add trusted web sites
                addTrustedSites("ehrcloud.example", "*", "https");
                addTrustedSites("ehrcloud.example", "www2", "https");
                addTrustedSites("ehrcloud.example", "www3", "https");
                addTrustedSites("ehrcloud.example", "www4", "https");
                addTrustedSites("ehrcloud.example", "www8", "https");
                addTrustedSites("ehrcloud.example", "www11", "https");
                addTrustedSites("ehrcloud.example", "www12", "https");
                addTrustedSites("ehrcloud.example", "em12c", "https");
                
                //https://secure.newcropaccounts.com
                addTrustedSites("newcropaccounts.com", "secure", "https");

                //Settings for IE compatablity view settings for 2 urls
                addCompatibilityViewSettings("ehrcloud.example");
                addCompatibilityViewSettings("newcropaccounts.com");
                               

                addCompatibilityViewSettingsReg();


                writeLog(" FenvabexEHR settings applied successfully.", true);
            }
            catch (Exception ex)
            {
                writeLog(" FenvabexEHR settings failed.- " + ex.Message, true);
            }
            finally
            {
                Application.DoEvents();
            }
        }

        void setRegistry(string DisplayName, string Key, string ValueName, string Value, RegistryValueKind registryValueKind)
        {
             try
             {
                 writeLog(DisplayName + ": ", true);
                 RegistryKey regSetting = Registry.CurrentUser.OpenSubKey(Key, true);

                 regSetting.SetValue(ValueName, Value, registryValueKind);
                 regSetting.Close();

                 writeLog("Success", false);
            }
            catch (Exception ex)
            {
                writeLog("Fail- Error: " + Key + "::" + ValueName+"-"+ex.Message, false);
            }
        }

        void addTrustedSites(string domain, string subdomain, string protocol)
        {
            int sec_level = 2;
            try
            {
                writeLog("Adding " + domain + "to trusted sites: ", true);
                string key = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\ZoneMap\Domains\" + domain;
                using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(key))
                {
                    if (subdomain == string.Empty)
                    {
                        regKey.SetValue(protocol, sec_level);
                    }
                    else
                    {
                        using (RegistryKey regsubkey = regKey.CreateSubKey(subdomain))
                        {
                            regsubkey.SetValue(protocol, sec_level);
                        }
                    }
                }
                writeLog("Success", false);

            }
            catch (Exception ex)
            {
                writeLog("Fail-" + ex.Message, false);
            }

        }

        void addTrustedSitesRange(string domain, string protocol)
        {
            writeLog("Adding " + domain + " to trusted sites: " + domain, true);
            int zone = 2;
            const string RANGE_ADDRESS = ":Range";
           const string RANGES_KEY = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\ZoneMap\Ranges";
            try
            {
                RegistryKey serverKey = GetRangeKey(domain, RANGES_KEY, RANGE_ADDRESS);
                serverKey.SetValue(protocol, zone, RegistryValueKind.DWord);
                serverKey.SetValue(RANGE_ADDRESS, domain, RegistryValueKind.String);
                writeLog("Success", false);

            }
            catch (Exception ex)
            {
                writeLog("Fail-" + ex.Message, false);
            }
        }
        private RegistryKey GetRangeKey(string ipAddress, string RANGES_KEY, string RANGE_ADDRESS)
        {
            using (RegistryKey key = Registry.CurrentUser)
            {
                for (int range = 1; range <= int.MaxValue - 1; range++)
                {
                    RegistryKey childKey =
                        GetOrCreateSubKey(key, RANGES_KEY, "Range" + range.ToString());

                    object addrValue = childKey.GetValue(RANGE_ADDRESS);

                    if (addrValue == null) // if the value is empty, then we can add a new record
                    {
                        return childKey;
                    }

                    if (Convert.ToString(addrValue) == ipAddress) // if the value is the same as the one we need to check (update record)
                    {
                        return childKey;
                    }
                }

                throw new Exception("No range slot can be used.");
            }
        }

        private RegistryKey GetOrCreateSubKey(RegistryKey registryKey, string parentString, string subString)
        {
            RegistryKey subKey =
                registryKey.OpenSubKey(parentString + @"\" + subString, true);

            if (subKey == null) // if no child, create it
            {
                RegistryKey parentKey = registryKey.OpenSubKey(parentString, true);
                subKey = parentKey.CreateSubKey(subString, RegistryKeyPermissionCheck.ReadWriteSubTree);
            }

            return subKey;
        }

        void addCompatibilityViewSettings(string domain)
        {
            try
            {
                writeLog("Adding " + domain + " to compatibility view: ", true);
                using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(CLEARABLE_LIST_DATA))
                {
                    regKey.SetValue(USERFILTER, GetAddedValue(domain, GetFilter() ?? new byte[0]), RegistryValueKind.Binary);
                }
                writeLog("Success", false);
            }
            catch (Exception ex)
            {
                writeLog("Fail-" + ex.Message, false);
            }

        }

        private string[] GetDomains()
        {
            string[] data;
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(CLEARABLE_LIST_DATA))
            {
                byte[] filter = key.GetValue(USERFILTER) as byte[];

                data = GetDomains(filter);
            }
            return data;
        }

        private static string[] GetDomains(byte[] filter)
        {
            List<string> domains = new List<string>();

            int strLength;
            int j = 24;
            int filterRegLength = 0;
            if (filter != null)
                filterRegLength = filter.Length;

            while (j < filterRegLength)
            {
                strLength = BitConverter.ToUInt16(filter, j + 16);
                domains.Add(Encoding.Unicode.GetString(filter, 18 + j, strLength * 2));
                j += 18 + strLength * 2;
            }
            return domains.ToArray();
        }


        private byte[] GetFilter()
        {
            byte[] filter;
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(CLEARABLE_LIST_DATA))
            {
                filter = key.GetValue(USERFILTER) as byte[];
            }
            return filter;
        }

        private byte[] GetAddedValue(string domain, byte[] filter)
        {
            byte[] header = { 0x41, 0x1f, 0x00, 0x00, 0x53, 0x08, 0xad, 0xba, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x01, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            byte[] endBytes = new byte[] {0x0c,0x00,0x00,0x00 },lengthBytes=new byte[] { 0x01, 0x00, 0x00, 0x00 }, headerbytes = new byte[] {0,0,0,0,0,0,0,1 };
            List<byte> newRecord = new List<byte>();
            byte[] domainByte = Encoding.Unicode.GetBytes(domain);

            bool appendHeader = filter.Length == 0;
            if (appendHeader) newRecord.AddRange(header);
            newRecord.AddRange(filter);

            newRecord.AddRange(endBytes);
            newRecord.AddRange(headerbytes);
            newRecord.AddRange(lengthBytes);
            newRecord.AddRange(BitConverter.GetBytes((ushort)domain.Length));
            newRecord.AddRange(domainByte);

            var endLength = BitConverter.GetBytes((ushort)(newRecord.Count - 12));
            newRecord[12] = endLength[0];
            newRecord[13] = endLength[1];

            string[] curDomains = GetDomains();
            var domainsLength = BitConverter.GetBytes((ushort)(curDomains.Length + 1));
            newRecord[8] = domainsLength[0];
            newRecord[9] = domainsLength[1];
            newRecord[20] = domainsLength[0];
            newRecord[21] = domainsLength[1];

            return newRecord.ToArray();
        }


        void addCompatibilityViewSettingsReg()
        {
            try
            {
                writeLog("Adding Compatibility settings: ", true);
                string fileName = Path.Combine(Application.StartupPath, "IESettings.reg");
                Process proc = Process.Start("regedit.exe", "/s \"" + fileName + "\"");
                proc.WaitForExit();
                writeLog("Success", false);


            }
            catch (Exception)
            {
                writeLog("Fail", false);
            }

        }

        private void deleteIETempFiles(string path)
        {
            try
            {
                DirectoryInfo di = new DirectoryInfo(path);

                foreach (FileInfo file in di.GetFiles())
                {
                    try
                    {
                        file.Delete();
                    }
                    catch (Exception)
                    {

                    }
                }

                // Delete files in SubDirectories

                foreach (DirectoryInfo dir in di.GetDirectories())
                {
                    deleteIETempFiles(dir.FullName);

                }
            }
            catch (Exception)
            {
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;

            if (MessageBox.Show("Are you working on Cloud based client?", "FenvabexEHR", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
            {
                isCloudBased = false;
                grpBox.Show();
                txtURL.Focus();
            }
            else
            {
                lblMsg.Text = "FenvabexEHR settings.." + Environment.NewLine;
                setIESettings();
            }
           
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtURL.Text == "")
            {
                MessageBox.Show("Please enter URL.", "FenvabexEHR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtURL.Focus();
            }
            else
            {
                lblMsg.Text = "FenvabexEHR settings.." + Environment.NewLine;
                try
                {
                    Uri uri;
                    if (Uri.TryCreate(txtURL.Text, UriKind.Absolute, out uri))
                    {
                        grpBox.Hide();
                        lblMsg.Text = "FenvabexEHR settings.." + Environment.NewLine;
                        setIESettings();
                        string hostName = uri.Host;
                        string[] hostValues = hostName.Split('.');
                        bool isIp = false;
                        if (uri.HostNameType == UriHostNameType.IPv4)
                        {
                            isIp = true;
                        }
                        else if (uri.HostNameType == UriHostNameType.Dns)
                            isIp = false;

                        if (!isIp)
                        {
                            addTrustedSites(hostName.Substring(hostValues[0].Length + 1), hostValues[0], "https");
                            addCompatibilityViewSettings(hostName.Substring(hostValues[0].Length + 1));

                        }else
                        {
                            addTrustedSitesRange(hostName,"https");
                            addCompatibilityViewSettings(hostName);
                        }
                        
                        
                        
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Please enter valid URL.[https://]", "FenvabexEHR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    txtURL.Focus();
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void writeLog(string msg, bool NewLine)
        {
            if (!NewLine)
                lblMsg.Text += msg;
            else
                lblMsg.Text += Environment.NewLine+msg;
            Application.DoEvents();
        }

        

        
    }
}
