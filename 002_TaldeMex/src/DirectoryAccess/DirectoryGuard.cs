/*
 * Keeps one eagerly built instance, created by the static constructor and returned by GetInstance,
 * whose main work is checking a directory's access rules. HasFullControlAccess reads the
 * directory's rules as account names and returns true on the first rule whose identity contains a
 * string from the shared string table and whose rights equal FullControl. A missing directory is
 * logged instead, and any exception ends in false.
 */
using System;
using OfficeFeatures;
using System.IO;
using System.IO.Compression;
using System.Diagnostics.SymbolStore;
using System.Reflection.Emit;
using System.Threading;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Media;
using System.Security.Cryptography;
using TextEncoding;
using Microsoft.Win32;
using System.Security.Principal;
using System.Security.AccessControl;
using Ionic.Zip;
using Ionic.Zlib;

namespace DirectoryAccess
{
    internal class DirectoryGuard
    {
		/// <summary>
		/// Set by the static constructor before any member can run, so GetInstance never returns
		/// null.
		/// </summary>
		private static DirectoryGuard instance;


		[MethodImpl(MethodImplOptions.NoInlining)]
		private DirectoryGuard()
		{
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DirectoryGuard GetInstance()
		{
			return DirectoryGuard.instance;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
        public bool HasFullControlAccess(string path)
        {
            try
            {
                if (Directory.Exists(path))
                {
                    DirectoryInfo directoryInfo = new DirectoryInfo(path);
                    DirectorySecurity accessControl = directoryInfo.GetAccessControl();
                    // Passing true, true includes both explicit and inherited rules, and
                    // typeof(NTAccount) turns identities into account names so the substring test
                    // below can match them.
                    foreach (FileSystemAccessRule fileSystemAccessRule in accessControl.GetAccessRules(true, true, typeof(NTAccount)))
                    {
                        string value = fileSystemAccessRule.IdentityReference.Value;
                        // This is an equality test rather than a flag test, so a rule granting
                        // only some of the rights inside FullControl does not count.
                        if (value.Contains(Resources3.StringTable.GetString2(126444)) && fileSystemAccessRule.FileSystemRights == FileSystemRights.FullControl)
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(126474), Resources3.StringTable.GetString2(126494) + path, true);
                }
            }
            catch
            {
            }
            // Reached when no rule matches, the path is not a directory, or reading the rules
            // threw.
            return false;
        }


		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsPathAllowed(string output)
        {
            return true;
        }


		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ProcessPath(string text)
        {
        }


		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnOutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            string.IsNullOrEmpty(e.Data);
        }


		[MethodImpl(MethodImplOptions.NoInlining)]
		static DirectoryGuard()
		{
			DirectoryGuard.instance = new DirectoryGuard();
		}
    }
}
