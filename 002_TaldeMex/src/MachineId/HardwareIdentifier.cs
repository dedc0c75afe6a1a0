using System;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Management;

using System.Windows.Forms;
namespace MachineId
{
    /// <summary>
    /// Builds one MD5-based identifier per process from several WMI queries and caches it in a
    /// static field.
    /// </summary>
    internal class HardwareIdentifier
    {
        /// <summary>
        /// Cache for GetMachineId; empty means not computed yet, so a failed computation is retried
        /// on the next call.
        /// </summary>
        static string machineId = string.Empty;
        
        public static string GetMachineId()
        {
            #region Получить информацию об ПК

            // First attempt needs every part to succeed; any exception drops to the per-part
            // fallback below, which tolerates partial failure.
            try
            {
                if (string.IsNullOrEmpty(machineId))
                {
                    machineId = ComputeHash(Resources3.StringTable.GetString2(439424) + GetIdPart1()
                        + Resources3.StringTable.GetString2(439442) + GetIdPart2()
                        + Resources3.StringTable.GetString2(439464) + GetIdPart3()
                        + Resources3.StringTable.GetString2(439486) + GetIdPart4()
                        + Resources3.StringTable.GetString2(439508) + GetIdPart5()
                        + Resources3.StringTable.GetString2(439532) + GetIdPart6());
                }
            }
            catch { }

            // Fallback: each part is read on its own so one failing WMI class does not lose the
            // others.
            if (string.IsNullOrEmpty(machineId))
            {
                string part1 = "";
                string part2 = "";
                string part3 = "";
                string part4 = "";
                string part5 = "";
                string part6 = "";

                try
                {
                    part1 = GetIdPart1();
                }
                catch
                {
                }
                try
                {
                    part2 = GetIdPart2();
                }
                catch
                {
                }
                try
                {
                    part3 = GetIdPart3();
                }
                catch
                {
                }
                try
                {
                    part4 = GetIdPart4();
                }
                catch
                {
                }
                try
                {
                    part5 = GetIdPart5();
                }
                catch
                {
                }
                try
                {
                    part6 = GetIdPart6();
                }
                catch
                {
                }

                // With no hardware data at all the id becomes random from the current ticks; it is
                // cached, so it stays stable only for this process.
                if (string.IsNullOrEmpty(part1) && string.IsNullOrEmpty(part2) && string.IsNullOrEmpty(part3)
                    && string.IsNullOrEmpty(part4) && string.IsNullOrEmpty(part5) && string.IsNullOrEmpty(part6))
                {
                    try
                    {
                        machineId = ComputeHash("RandomID" + DateTime.Now.Ticks.ToString());
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // Each non-empty part is appended with its own label; the prefix string is
                    // added once, before whichever part comes first.
                    if (!string.IsNullOrEmpty(part1))
                    {
                        if (string.IsNullOrEmpty(machineId))
                        {
                            machineId += Resources3.StringTable.GetString2(58632);
                        }

                        machineId += Resources3.StringTable.GetString2(439424) + part1;
                    }
                    if (!string.IsNullOrEmpty(part2))
                    {
                        if (string.IsNullOrEmpty(machineId))
                        {
                            machineId += Resources3.StringTable.GetString2(58632);
                        }

                        // The labels here differ from those used in the first attempt, so the
                        // fallback hash will not match the first-attempt hash for the same
                        // machine.
                        machineId += Resources3.StringTable.GetString2(439570) + part2;
                    }
                    if (!string.IsNullOrEmpty(part3))
                    {
                        if (string.IsNullOrEmpty(machineId))
                        {
                            machineId += Resources3.StringTable.GetString2(58632);
                        }

                        machineId += Resources3.StringTable.GetString2(439590) + part3;
                    }
                    if (!string.IsNullOrEmpty(part4))
                    {
                        if (string.IsNullOrEmpty(machineId))
                        {
                            machineId += Resources3.StringTable.GetString2(58632);
                        }

                        machineId += Resources3.StringTable.GetString2(439610) + part4;
                    }
                    if (!string.IsNullOrEmpty(part5))
                    {
                        if (string.IsNullOrEmpty(machineId))
                        {
                            machineId += Resources3.StringTable.GetString2(58632);
                        }

                        machineId += Resources3.StringTable.GetString2(439630) + part5;
                    }
                    if (!string.IsNullOrEmpty(part6))
                    {
                        if (string.IsNullOrEmpty(machineId))
                        {
                            machineId += Resources3.StringTable.GetString2(58632);
                        }

                        machineId += Resources3.StringTable.GetString2(439652) + part6;
                    }

                    // If hashing fails the unhashed concatenation is cached and returned as the
                    // id.
                    try
                    {
                        machineId = ComputeHash(machineId);
                    }
                    catch
                    {
                    }
                }
            }
            #endregion

            return machineId;
        }



         /// <summary>
         /// ASCII encoding turns non-ASCII characters into '?', so distinct inputs differing only
         /// in those characters hash the same.
         /// </summary>
         static string ComputeHash(string input)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            ASCIIEncoding encoding = new ASCIIEncoding();

            // подсчет хэша MD5
            byte[] hashBytes = null;
            hashBytes = encoding.GetBytes(input);
            hashBytes = md5.ComputeHash(hashBytes);


            // получение контрольной суммы во форме строки
            return ToHexString(hashBytes);
        }




        /// <summary>
        ///  метод получения контрольних сум в приемлемом для человека виде
        /// </summary>
        /// <param name="bytes">входной массив байтов, подсчитанные выше, например методом MD5 для строки method</param>
        /// <returns>строка - конечная контрольная сумма методом MD5</returns>
       static string ToHexString(byte[] bytes)
        {
            // строка вывода
            string result = string.Empty;

            // стандартная система исчисления байт
            for (int index = 0; index < bytes.Length; index++)
            {
                // Writes each byte as two uppercase hex digits, high nibble first, and puts ':'
                // after every second byte except the last. For a 16-byte MD5 that gives 8 groups,
                // e.g. "0A1B:2C3D:...".
                byte current = bytes[index];

                int value = current;
                int low = value & 0xf;
                int high = (value >> 4) & 0xf;
                // 65 is 'A', so nibble values 10 to 15 become 'A' to 'F'.
                if (high > 9) { result += ((char)(high - 10 + 65)).ToString(); } else { result += (high).ToString(); }
                if (low > 9) { result += ((char)(low - 10 + 65)).ToString(); } else { result += (low).ToString(); }
                if ((index + 1) != bytes.Length && (index + 1) % 2 == 0)
                {
                    result += ":";
                }
            }

            // возвращение выполняемой ф-ей информации
            return result;
        }




        /// <summary>
        /// Returns the property of the first instance whose flag property reads "True"; a missing
        /// flag value throws outside the inner try and ends the call.
        /// </summary>
        static string GetWmiPropertyWhere(string className, string propertyName, string flagName)
        {
            string value = "";
            ManagementClass managementClass = new ManagementClass(className);
            ManagementObjectCollection instances = managementClass.GetInstances();
            foreach (ManagementObject instance in instances)
            {
                // A flag that is null throws here, not inside the inner try, so the exception
                // reaches the caller.
                if (instance[flagName].ToString() == "True" && (value == ""))
                {
                    try
                    {
                        value = instance[propertyName].ToString();
                        break;
                    }
                    catch { }
                }
            }
            return value;
        }

         /// <summary>
         /// Returns the property of the first instance where it can be read, or "" if there are
         /// none; null values are skipped by the caught exception.
         /// </summary>
         static string GetWmiProperty(string className, string propertyName)
        {
            string value = "";
            ManagementClass managementClass = new ManagementClass(className);
            ManagementObjectCollection instances = managementClass.GetInstances();
            foreach (ManagementObject instance in instances)
            {
                if (value == "")
                {
                    try
                    {
                        value = instance[propertyName].ToString();
                        break;
                    }
                    catch { }
                }
            }
            return value;
        }


         /// <summary>
         /// Tries up to three properties in turn until one is non-empty; only when the first two
         /// are empty is a further property appended.
         /// </summary>
         static string GetIdPart1()
        {
            string id = GetWmiProperty(Resources3.StringTable.GetString2(439670), Resources3.StringTable.GetString2(439704));
            if (id == "")
            {
                id = GetWmiProperty(Resources3.StringTable.GetString2(439670), Resources3.StringTable.GetString2(439724));
                if (id == "")
                {
                    id = GetWmiProperty(Resources3.StringTable.GetString2(439670), Resources3.StringTable.GetString2(71958));
                    if (id == "")
                    {
                        id = GetWmiProperty(Resources3.StringTable.GetString2(439670), Resources3.StringTable.GetString2(439750));
                    }
                    id += GetWmiProperty(Resources3.StringTable.GetString2(439670), Resources3.StringTable.GetString2(439778));
                }
            }
            
            return id;
        }

         /// <summary>
         /// Concatenates without separators, so an empty property just shortens the string and does
         /// not shift a marker.
         /// </summary>
         static string GetIdPart2()
        {
            return GetWmiProperty(Resources3.StringTable.GetString2(439808), Resources3.StringTable.GetString2(439750))
           + GetWmiProperty(Resources3.StringTable.GetString2(439808), Resources3.StringTable.GetString2(439832))
           + GetWmiProperty(Resources3.StringTable.GetString2(439808), Resources3.StringTable.GetString2(439870))
           + GetWmiProperty(Resources3.StringTable.GetString2(439808), Resources3.StringTable.GetString2(439910))
           + GetWmiProperty(Resources3.StringTable.GetString2(439808), Resources3.StringTable.GetString2(438434))
           + GetWmiProperty(Resources3.StringTable.GetString2(439808), Resources3.StringTable.GetString2(438416));
        }



         static string GetIdPart4()
        {
            return GetWmiProperty(Resources3.StringTable.GetString2(439938), Resources3.StringTable.GetString2(403350))
           + GetWmiProperty(Resources3.StringTable.GetString2(439938), Resources3.StringTable.GetString2(439750))
           + GetWmiProperty(Resources3.StringTable.GetString2(439938), Resources3.StringTable.GetString2(439972))
           + GetWmiProperty(Resources3.StringTable.GetString2(439938), Resources3.StringTable.GetString2(439994));
        }


         static string GetIdPart3()
        {
            return GetWmiProperty(Resources3.StringTable.GetString2(440018), Resources3.StringTable.GetString2(403350))
           + GetWmiProperty(Resources3.StringTable.GetString2(440018), Resources3.StringTable.GetString2(439750))
           + GetWmiProperty(Resources3.StringTable.GetString2(440018), Resources3.StringTable.GetString2(71958))
           + GetWmiProperty(Resources3.StringTable.GetString2(440018), Resources3.StringTable.GetString2(439910));
        }



         static string GetIdPart5()
        {
            return GetWmiProperty(Resources3.StringTable.GetString2(440052), Resources3.StringTable.GetString2(440098))
            + GetWmiProperty(Resources3.StringTable.GetString2(440052), Resources3.StringTable.GetString2(71958));
        }
        

         static string GetIdPart6()
        {
            return GetWmiPropertyWhere(Resources3.StringTable.GetString2(440128), Resources3.StringTable.GetString2(440198), Resources3.StringTable.GetString2(440222));
        }
    }
}
