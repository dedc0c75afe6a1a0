/*
 * Sets up the shared static state of PowerPointHelpers and declares the small data types,
 * delegates and helpers it uses. The static constructor runs EnsureInitialized first, creates the
 * single Instance, and then resets every cached field: null hosts and applications, an unknown
 * model, empty strings and dictionaries, a zero counter and an index of -1. CommandInfo and
 * DownloadTask are field-only records whose constructors also call EnsureInitialized.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Office.Core;

namespace PowerPointTools2
{
    internal partial class PowerPointHelpers
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PowerPointHelpers()
        {
            Bootstrap.StartupHelper.EnsureInitialized();
            Instance = new PowerPointHelpers();
            host = null;
            currentModel = AppTag.Model_Unkown;
            cachedValueOne = "";
            cachedValueTwo = "";
            cachedValueThree = "";
            activeIndex = -1;
            appIndexes = new Dictionary<SyvoMex.TaldeMex.ApplicationType, int>();
            appEnabled = new Dictionary<SyvoMex.TaldeMex.ApplicationType, bool>();
            diagnostics = 0;
            ExcelApp = null;
            WordApp = null;
        }

        public class CommandInfo
        {
            public string CommandId;
            public string Name;
            public string Category;
            public string Description;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public CommandInfo()
            {
                Bootstrap.StartupHelper.EnsureInitialized();
            }
        }

        public class DownloadTask
        {
            public string Url;
            /// <summary>
            /// FileName, SavePath, Title and Publisher start empty, while Url, Version, Checksum,
            /// Summary and Tag start null, so readers of the latter must allow for null.
            /// </summary>
            public string FileName = "";
            public string Version;
            public string Checksum;
            public string SavePath = "";
            public string Title = "";
            public string Publisher = "";
            public string Summary;
            public string Tag;
            /// <summary>
            /// A new progress object is created for each task when it is constructed.
            /// </summary>
            public TaldeMex.PAHelperTool.download_helper.DownLoadInfo Progress = new TaldeMex.PAHelperTool.download_helper.DownLoadInfo();

            [MethodImpl(MethodImplOptions.NoInlining)]
            public DownloadTask()
            {
                Bootstrap.StartupHelper.EnsureInitialized();
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ShapeHasText(Microsoft.Office.Interop.PowerPoint.Shape a)
        {
            // Short-circuiting means TextFrame is read only when the shape has a text frame, and
            // only msoTrue counts, so any other tri-state value gives false.
            if (a.HasTextFrame == MsoTriState.msoTrue && a.TextFrame.HasText == MsoTriState.msoTrue) {
                return true;
            } else {
                return false;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static System.Drawing.Rectangle UnionWithScreen(System.Drawing.Rectangle a, System.Windows.Forms.Screen b)
        {
            var bounds = b.Bounds;

            // Returns the smallest rectangle covering both: (0,0,100,100) with screen bounds
            // (1920,0,1920,1080) gives (0,0,3840,1080).
            System.Drawing.Rectangle rect = System.Drawing.Rectangle.Union(a, bounds);

            return rect;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool FileMatchesFilter(System.IO.FileInfo a)
        {
            var full = a.FullName;
            // Lowering the full path makes the test case-insensitive on the path side only,
            // because the table value is compared as stored.
            var lower = full.ToLower();
            return lower.Contains(Resources3.StringTable.GetString2(60256));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetFullPath(System.IO.FileInfo a)
        {
            return a.FullName;
        }

        private delegate void LoadThumbnailAction(IntPtr hwnd);

        public delegate void BackgroundTaskAction();

        public delegate void AsyncFlagHandler(bool bAsync);

        public enum AppTag
        {
            Model_Unkown,
            Model_Simple,
            Model_Pro,
            Model_Developer,
            Model_Free
        }

        public delegate void BoolAsyncHandler(bool bAsync);

        public delegate void SyncWorkerDelegate();
    }
}
