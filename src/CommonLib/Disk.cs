/*
 * Drive queries: choosing the system root drive, checking a drive letter against the logical drive
 * list, and reading a drive's type through WMI, which IsUsb builds on.
 */
using System;
using System.IO;
using System.Management;

namespace CommonLib
{
    public class Disk
    {
        public static string GetRootDrive()
        {
            // Prefers C:\ and otherwise falls back to the root of the system directory's path.
            string result = @"C:\";
            if (!Disk.LogicalDriveExist("C"))
            {
                result = System.IO.Path.GetPathRoot(System.Environment.SystemDirectory);
            }
            return result;
        }

        public static bool LogicalDriveExist(string _DriveLetter)
        {
            bool result = false;
            // This is a substring search of the joined drive list, so the letter is expected
            // without a colon, e.g. "C".
            if (StringsArray.ToString(System.Environment.GetLogicalDrives()).IndexOf(_DriveLetter) == -1) result = false; else result = true;
            return result;
        }

        public static DriveType GetDriveType(string _DriveLetter)
        {
            DriveType result = DriveType.Unknown;
            // Queries Win32_LogicalDisk by a device id such as "E:". WMI's DriveType codes share
            // their numbering with System.IO.DriveType, so 2 casts to Removable. Get throws when
            // no such disk exists.
            using (ManagementObject mo = new ManagementObject("win32_logicaldisk.deviceid=\"" + _DriveLetter + ":\""))
            {
                mo.Get();
                result = (DriveType)System.Convert.ToInt32(mo.Properties["DriveType"].Value);
            }
            return result;
        }

        public static bool IsUsb(string aDriveLetter)
        {
            bool result = false;
            if (Disk.GetDriveType(aDriveLetter) == DriveType.Removable) result = true;
            return result;
        }
       
    }
}
