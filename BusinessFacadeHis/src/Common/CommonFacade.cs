/*
 * Groups shared services: clock, license checking, hardware address lookup, DES string encryption,
 * module version strings, FTP settings and log writing, plus a DataSet forwarder for another rules
 * class. The license path runs ValidSoftWare, then QueryCount, which reads a counter under
 * HKEY_CURRENT_USER; only when that counter holds REGISTEROVER, the value RegisterOver writes,
 * does it go on to ValidDES, which decrypts a registration string, compares its hardware address
 * with GetMAC and turns its date into remaining days. UseCount advances the same counter up to
 * UserCount. Decrypt, used by both ValidDES and ReadFtpConfig, needs the key and IV fields to
 * match those Encrypt used.
 */
using System;
using System.Configuration;
using System.Data;
using System.Management;
using System.IO;
using System.Text;
using System.Security.Cryptography;

using BusinessRules.His.Log;
using SystemFramework.LoggingService;
using Sylatro.Framework.Common;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets callers in another application domain reach an
    /// instance through a proxy, so the clock, registry and network data come from the process
    /// hosting the object.
    /// </summary>
    public class CommonFacade : MarshalByRefObject
    {
        /// <summary>
        /// Marker stored in the registry counter for a registered install; it is negative and so
        /// also below UserCount, which is why UseCount checks for it explicitly.
        /// </summary>
        public const int REGISTEROVER = -9999;
        /// <summary>
        /// Trial limit: once the counter reaches this value ValidSoftWare returns -2 and UseCount
        /// stops incrementing.
        /// </summary>
        public const int UserCount = 10;
        /// <summary>
        /// Key and IV are each 8 bytes, the size DES requires; Encrypt and Decrypt share them, so
        /// changing either one stops stored ciphertext (the registration string and the FTP
        /// password) from decrypting to the same text.
        /// </summary>
        private byte[] key = {0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00};
        private byte[] IV = {0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00};

        public CommonFacade()
        {

        }
        /// <summary>
        /// Uses the local clock of the process hosting this object, not the caller's.
        /// </summary>
        public DateTime GetServerDateTime()
        {
            return DateTime.Now;
        }
        /// <summary>
        /// With the counter at REGISTEROVER it returns ValidDES's result (days left, or -2, -3,
        /// -4); a counter of UserCount or more gives -2; anything else, including an absent counter
        /// read as 0, gives -1. For example a counter of 3 yields -1 and 10 yields -2. The
        /// permissions string from ValidDES is discarded.
        /// </summary>
        public int ValidSoftWare()
        {
             int count = QueryCount();
             if (count == REGISTEROVER)
             {
                string powerlist;
                return ValidDES(out powerlist);
             }
             else if (count >= UserCount)
                return -2;
             else
                return -1;
        }
        /// <summary>
        /// Returns the same codes as the parameterless form; powerlist is overwritten only on the
        /// registered path and otherwise keeps the caller's value.
        /// </summary>
        public int ValidSoftWare(ref string powerlist)
        {
            int count = QueryCount();
            if (count == REGISTEROVER)
            {
                return ValidDES(out powerlist);
            }
            else if (count >= UserCount)
                return -2;
            else
                return -1;
        }

        /// <summary>
        /// Returns -3 when the configuration section is missing or any step throws (bad Base64,
        /// failed decryption, unparsable date); -4 when the decrypted text has fewer than eight
        /// '|'-separated fields, does not start with VALID, or names another hardware address;
        /// otherwise the days remaining, or -2 once expired.
        /// </summary>
        public int ValidDES(out string powerlist)
        {
            powerlist = "";
            try
            {
                Sylatro.ConfigurationManagement.RegisterConfigurationData registerConfig
                    = (Sylatro.ConfigurationManagement.RegisterConfigurationData)
                        Sylatro.ConfigurationManagement.ConfigurationManager.Read("RegisterConfiguration");
                if (registerConfig == null)
                    return -3;

                // Decrypt yields the expected text only if Crypto was produced by Encrypt with the
                // same key and IV.
                string plaintext = this.Decrypt(registerConfig.Crypto);

                string[] str = plaintext.Split('|');
                if (str.Length < 8 || str[0] != "VALID")
                {
                    return -4;
                }
                // Field 5 holds the hardware address and field 7 the expiry date; the other fields
                // up to index 7 must exist but are not read.
                string MAC = str[5];
                DateTime RegisterDate = DateTime.Parse(str[7]);

                //获取权限列表
                if (str.Length >= 9)
                {
                    // The optional ninth field is the permissions list; it is assigned before the
                    // address check, so a -4 from a mismatch still leaves powerlist filled.
                    powerlist = str[8];
                }

                // Exact, case-sensitive string comparison, so the stored address must use the same
                // colon-separated form GetMAC produces.
                if (MAC != this.GetMAC())
                {
                    return -4;
                }
                // The last usable day is the day before the stored date. With the stored date five
                // days after today, 5 - 1 = 4 is returned; on the day before it the result is 0,
                // still valid; on the stored date itself -1 becomes -2.
                int days = (RegisterDate.Date.AddDays(-1) - DateTime.Today).Days;
                if (days < 0)
                    return -2;
                else
                    return days;
            }
            catch
            {
                return -3;
            }
        }

        /// <summary>
        /// Takes the adapter address from WMI and keeps the last IP-enabled adapter found, because
        /// each match overwrites the previous one; only when none is IP-enabled does it fall back
        /// to NetworkInterface. Any failure is rethrown as a plain Exception with a prefixed
        /// message and without the original as inner exception.
        /// </summary>
        public string GetMAC()
        {
            try
            {
                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = mc.GetInstances();
                string returnMAC = "";
                foreach (ManagementObject mo in moc)
                {
                    if ((bool)mo["IPEnabled"])
                        returnMAC = mo["MacAddress"].ToString();

                }
                if (returnMAC == string.Empty)
                {
                    returnMAC = GetMacAddressByNetworkInformation();
                }
                return returnMAC;
            }
            catch (Exception e)
            {
                throw new Exception("网络硬件设备出错" + e.Message);
            }
        }

        /// <summary>
        /// 通过System.Net.NetworkInformation.NetworkInterface属性Id
        /// </summary>
        public static string GetMacAddressByNetworkInformation()
        {
            // Falls back on the first interface with a non-empty physical address, whether or not
            // it is IP-enabled. Errors are swallowed, so the result is an empty string when
            // nothing qualifies or the lookup fails.
            string macAddress = "";
            try
            {
                System.Net.NetworkInformation.NetworkInterface[] fNetworkInterfaces = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();

                foreach (System.Net.NetworkInformation.NetworkInterface fNetWork in fNetworkInterfaces)
                {
                    if (!fNetWork.GetPhysicalAddress().ToString().Equals(""))
                    {//过滤首个MacAddress为空的网络连接

                        macAddress = fNetWork.GetPhysicalAddress().ToString();

                        // PhysicalAddress prints bare hex such as 001A2B3C4D5E. Each insert shifts
                        // later characters right by one, so the colons go at positions 2, 5, 8, 11
                        // and 14, giving 00:1A:2B:3C:4D:5E to match the WMI format.
                        for (int i = 1; i < 6; i++)
                        {
                            macAddress = macAddress.Insert(3 * i - 1, ":");
                        }
                        break;
                    }
                }
            }
            catch
            { }
            return macAddress;
        }


        /// <summary>
        /// Turns the text into UTF-8 bytes, encrypts them with DES using the class key and IV under
        /// the provider's default CBC mode and PKCS7 padding, and returns Base64; Decrypt reverses
        /// exactly these steps.
        /// </summary>
        public string Encrypt(string input)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            byte[] toEncryptArray = encoding.GetBytes(input);

            DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();

            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, cryptoProvider.CreateEncryptor(key, IV), CryptoStreamMode.Write))
                {
                    cs.Write(toEncryptArray, 0, toEncryptArray.Length);
                    // FlushFinalBlock writes the last padded block, and the buffer is read after
                    // it; without the flush the output would lack that block.
                    cs.FlushFinalBlock();

                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        public string Decrypt(string input)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();

            // Non-Base64 input throws FormatException here; ValidDES turns that into -3, while
            // ReadFtpConfig lets it propagate.
            Byte[] inputByteArray = Convert.FromBase64String(input);

            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, cryptoProvider.CreateDecryptor(key, IV), CryptoStreamMode.Write))
                {
                    cs.Write(inputByteArray, 0, inputByteArray.Length);
                    cs.FlushFinalBlock();
                    Console.WriteLine(encoding.GetString(ms.ToArray()));
                    return encoding.GetString(ms.ToArray());
                }
            }
        }

        #region 注册表操作

        /// <summary>
        /// Marks the install as registered by writing the marker value. CreateSubKey creates the
        /// subkey when it is missing, and the value is per Windows user because it lives under
        /// HKEY_CURRENT_USER.
        /// </summary>
        public void RegisterOver()
        {
            try
            {
                //以写方式打开子键
                Microsoft.Win32.RegistryKey CuKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\SylaTro\fy");
                //设置子键中的指定属性
                CuKey.SetValue("count", REGISTEROVER);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// While the counter is below UserCount and not the marker, increments and stores it, then
        /// returns the stored value: absent reads as 0 and becomes 1, 9 becomes 10, 10 stays 10,
        /// and the marker comes back unchanged. Without the marker check, -9999 would count as
        /// below 10 and be incremented, losing the registered state.
        /// </summary>
        public int UseCount()
        {
            object count = 0;
            int countNumber = 0;
            try
            {
                //以写方式打开子键
                Microsoft.Win32.RegistryKey CuKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\SylaTro\fy");
                //读取注册表子键中的指定属性（当前用户引用次数）
                count = CuKey.GetValue("count", count);
                countNumber = Convert.ToInt32(count);
                if (countNumber < UserCount && countNumber != REGISTEROVER)
                {
                    countNumber = countNumber + 1;
                    CuKey.SetValue("count", countNumber);
                }
                return countNumber;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Reads the counter without changing it and returns 0 when the value is absent;
        /// CreateSubKey still creates the subkey on first use. A non-numeric stored value makes
        /// Convert.ToInt32 throw, and the bare catch rethrows it unchanged.
        /// </summary>
        public int QueryCount()
        {
            object count = 0;
            int countNumber = 0;
            try
            {
                //以写方式打开子键
                Microsoft.Win32.RegistryKey CuKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\SylaTro\fy");
                //读取注册表子键中的指定属性（当前用户引用次数）
                count = CuKey.GetValue("count", count);
                countNumber = Convert.ToInt32(count);               
                return countNumber;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region 版本信息
        /// <summary>
        /// Matches type by exact, case-sensitive name; unmatched names and null fall to the default
        /// placeholder, and the result always carries the fixed prefix. These strings are kept
        /// apart from the GetXxxVersion methods below, so changing one does not change the other.
        /// </summary>
        public string GetVersion(string type)
        {
            string pVersion = "";

            switch (type)
            {
                case "ClinicManage":
                    pVersion = "4.7.30.1";//程序集
                    break;

                case "CodeUI"://外联代码维护
                    pVersion = "4.7.9.1";
                    break;
                case "CommonFile":
                    pVersion = "4.6.1.1";//字典
                    break;
                case "ClinicDoctor":
                    pVersion = "4.6.1.1";//医生站
                    break;
                case "ErpPad":
                    pVersion = "4.6.20.1";//ERP对账
                    break;
                case "Inpatient":
                    pVersion = "4.7.30.2";//住院系统
                    break;
                case "PharmacyManage":
                    pVersion = "4.9.19.1";//药房
                    break;
                case "Storeroom":
                    pVersion = "4.7.14.2";//药库
                    break;
                case "Doctor":
                    pVersion = "4.8.1.1";//手持医生站
                    break;
                case "Operationsys":
                    pVersion = "4.6.1.1";//手术
                    break;
                case "RegisterManager":
                    pVersion = "4.6.1.1";//挂号
                    break;
                case "IMedicareManage":
                    pVersion = "4.6.1.1";//医疗保险
                    break;
                case "MaterialManage":
                    pVersion = "4.9.3.3";//药库药房
                    break;
                case "PathologicalStatistics":
                    pVersion = "4.7.7.1";//病案系统
                    break;
                default:
                    pVersion = "还未指定";
                    break;
            }
            return "正式版V" + pVersion;
        }
        #endregion

        /// <summary>
        /// FTP配置文件应该存在于客户端的配置文件中
        /// 故调用此方法时不应通过发送请求访问服务器
        /// 而应该在客户端直接访问FTP配置文件
        /// 实际调用时应该从客户端获取FTP配置文件的路径信息
        /// 但为了可以正常运行，使用的是服务器的配置文件
        /// </summary>
        /// <returns>FTP配置信息</returns>
        public string ReadFtpConfig()
        {
            // Reads the configuration file of the process hosting this object and returns
            // Host|Port|UserName|password with the password decrypted. It returns an empty string
            // if the file or the FTPConfiguration node is absent, and a missing attribute on a
            // present node throws NullReferenceException.
            string ftpConfig = string.Empty;
            string configFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            if (File.Exists(configFile))
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load(configFile);
                System.Xml.XmlNode node = doc.SelectSingleNode("configuration/applicationConfigurationManagement/FTPConfiguration");
                if (node != null)
                {
                    ftpConfig += string.Format("{0}|",node.Attributes["Host"].Value);
                    ftpConfig += string.Format("{0}|", node.Attributes["Port"].Value);
                    ftpConfig += string.Format("{0}|", node.Attributes["UserName"].Value);
                    // The stored Password must be Encrypt output because it goes through Decrypt;
                    // no separator follows it.
                    string password = node.Attributes["Password"].Value;
                    ftpConfig += this.Decrypt(password);
                }
            }
            return ftpConfig;
        }
        #region 当前版本
        /// <summary>
        /// Fixed strings returned as they are; editing GetVersion does not affect them.
        /// </summary>
        public string GetPathologicalStatisticsVersion()
        {
            return "4.7.7.1";
        }
        public string GetErpPadVersion()
        {
            return "4.6.19.1";

        }
        public string GetPharmacyManageVersion()
        {
            return "4.0.6.12";
        }
        public string GetStoreroomVersion()
        {
            return "4.0.6.19";
        }
        public string GetMaterialManageVersion()
        {
            return "4.0.6.10";

        }
        #endregion

        #region 日志
        public void InsertLog(LogWriterEntity entity)
        {
            try
            {
                // A null entity is ignored without error; otherwise a new LogWriterRules writes
                // it, and any failure is wrapped in LogonException.
                if (entity == null)
                    return;
                LogWriterRules rules = new LogWriterRules();
                rules.InsertLog(entity); 
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        
        }
        #endregion
    }

    /// <summary>
    /// Forwards DataSet-based insert, update, delete and lookups to AutoMedOrdDetailRules. Each
    /// call builds a new rules object and wraps any exception in the same LogonException type
    /// CommonFacade uses, with the original as inner exception.
    /// </summary>
    public class AutoMedOrdDetailFacade : MarshalByRefObject
    {
        public AutoMedOrdDetailFacade()
        {
        }

        public void insertEntity(System.Data.DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.AutoMedOrdDetailRules rules = new BusinessRules.His.Common.AutoMedOrdDetailRules();

                rules.insertEntity(entityData);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.AutoMedOrdDetailRules rules = new BusinessRules.His.Common.AutoMedOrdDetailRules();

                rules.updateEntity(entityData);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.AutoMedOrdDetailRules rules = new BusinessRules.His.Common.AutoMedOrdDetailRules();

                rules.deleteEntity(entityData);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// An argument whose static type is ArrayList selects the overload below; any other value,
        /// including an ArrayList held in an object variable, lands here.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                BusinessRules.His.Common.AutoMedOrdDetailRules rules = new BusinessRules.His.Common.AutoMedOrdDetailRules();

                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Common.AutoMedOrdDetailRules rules = new BusinessRules.His.Common.AutoMedOrdDetailRules();

                return rules.FindByPrimaryKey(KeyValue);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public System.Data.DataSet FindAll()
        {
            try
            {
                BusinessRules.His.Common.AutoMedOrdDetailRules rules = new BusinessRules.His.Common.AutoMedOrdDetailRules();

                return rules.FindAll();
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// FindDetail takes a string key, unlike FindByPrimaryKey's object, and forwards it
        /// unchanged.
        /// </summary>
        public System.Data.DataSet FindDetail(string strKeyValue)
        {
            try
            {
                BusinessRules.His.Common.AutoMedOrdDetailRules rules = new BusinessRules.His.Common.AutoMedOrdDetailRules();

                return rules.FindDetail(strKeyValue);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
