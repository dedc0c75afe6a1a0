/*
 * Holds two lists of PowerPoint entry effects and stores them as XML in a file under the local
 * data path. A static serializer is built lazily and cached. Save overwrites the file and reports
 * success as a bool. Load returns null when the serializer cannot be built, the file is missing or
 * reading fails.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.PowerPoint;

namespace SyvoMex
{
    //增加序列化需求
    [Serializable]
    public class UserTransitionsList
    {
        /// <summary>
        /// Both start as empty lists in the constructor; the setters accept any value, including
        /// null.
        /// </summary>
        List<PpEntryEffect> _base;
        List<PpEntryEffect> _cool;

        public List<PpEntryEffect> EffectBase
        {
            get
            {
                return _base;
            }
            set
            {
                _base = value;
            }
        }

        public List<PpEntryEffect> EffectCool
        {
            get
            {
                return _cool;
            }
            set
            {
                _cool = value;
            }
        }

        //序列化定义
        private static System.Xml.Serialization.XmlSerializer serializer;

        /// <summary>
        /// Builds a folder path from the local data path plus a resource string, ensures the folder
        /// exists, then appends another resource string for the file name.
        /// </summary>
        private static string DataPath()
        {
            string s = PowerPointTools2.PowerPointHelpers.GetInstance().GetLocalDataPath() + Resources3.StringTable.GetString2(94476);
            PathHelper.DirectoryCreate(s);
            return s + Resources3.StringTable.GetString2(142796);
        }

        private static bool SetSerializer()
        {
            // A cached serializer is reused; after a failed build it stays null, so the next call
            // tries again.
            if (serializer != null)
                return true;
            try
            {
                serializer = new System.Xml.Serialization.XmlSerializer(typeof(UserTransitionsList), GetExtraTypes());
            }
            catch
            {
                serializer = null;
                return false;
            }
            return true;
        }
        public static bool Save(UserTransitionsList rps)
        {
            if (!SetSerializer())
                return false;
            try
            {
                // FileMode.Create truncates an existing file or creates a new one. Any failure,
                // including during serialization, returns false.
                using (System.IO.FileStream fs = System.IO.File.Open(DataPath(), System.IO.FileMode.Create))
                {
                    serializer.Serialize(fs, rps);
                    fs.Close();
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        public static UserTransitionsList Load()
        {
            if (!SetSerializer())
                return null;
            // A missing file yields null without attempting to open it.
            if (!System.IO.File.Exists(DataPath()))
                return null;
            try
            {
                using (System.IO.FileStream fs = new System.IO.FileStream(DataPath(), System.IO.FileMode.Open))
                {
                    fs.Position = 0;
                    System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
                    // DTDs are prohibited and no resolver is set, so the reader fetches no
                    // external entities.
                    settings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(fs, settings))
                    {
                        return (UserTransitionsList)serializer.Deserialize(reader);
                    }
                }
            }
            catch
            {
                return null;
            }
        }

        internal static Type[] GetExtraTypes()// get the types that have to be defined
        {
            return new Type[] { typeof(PpEntryEffect) };
        }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor; it also ensures both lists start
        /// non-null.
        /// </summary>
        public UserTransitionsList()
        {
            _base = new List<PpEntryEffect>();
            _cool = new List<PpEntryEffect>();
        }
    }
}
