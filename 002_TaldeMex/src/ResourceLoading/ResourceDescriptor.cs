/*
 * Turns a JSON text into a ResourceDescriptor and reports the outcome as a SyvoMex.BaseResult.
 * ParseDescriptor reads the text into a dictionary and copies known keys into the descriptor. The
 * keys are looked up through Resources3.StringTable. Some values go to auto-properties and the
 * rest go through the Get/Set pairs on private fields. The caller receives the descriptor through
 * the out parameter only when a ResourceId was found.
 */
namespace ResourceLoading
{
    internal class ResourceDescriptor
    {
        /// <summary>
        /// These fields are reachable only through the Get/Set method pairs below. ResourceId,
        /// Type, Title and MD5 are auto-properties instead.
        /// </summary>
        private string location;
        private string version;
        private string description;
        private string checksum;
        private string signature;
        private int priority;
        private string path;

        public string ResourceId { get; set; }
        public string Type { get; set; }
        public string Title { get; set; }
        public string GetLocation() { return location; }
        public void SetLocation(string a) { location = a; }
        public string GetVersion() { return version; }
        public void SetVersion(string a) { version = a; }
        public string GetDescription() { return description; }
        public void SetDescription(string a) { description = a; }
        public string GetChecksum() { return checksum; }
        public void SetChecksum(string a) { checksum = a; }
        public string MD5 { get; set; }
        public string GetSignature() { return signature; }
        public void SetSignature(string a) { signature = a; }
        public int GetPriority() { return priority; }
        public void SetPriority(int a) { priority = a; }
        public string GetPath() { return path; }
        public void SetPath(string a) { path = a; }

        /// <summary>
        /// Sets d to null first, so every failure path leaves the caller with null. On success, d
        /// holds the populated descriptor.
        /// </summary>
        internal static SyvoMex.BaseResult ParseDescriptor(string json, out ResourceDescriptor d)
        {
            SyvoMex.BaseResult ba = (SyvoMex.BaseResult)false;
            d = null;
            try
            {
                // The descriptor is built even for null or empty input. In that case it never gets
                // a ResourceId, so the method reports failure.
                ResourceDescriptor n = new ResourceDescriptor();
                if (!string.IsNullOrEmpty(json))
                {
                    var o = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.Dictionary<string, object>>(json);
                    // A key that is absent leaves its member null. A key that is present with a
                    // JSON null value makes ToString throw a NullReferenceException, which the
                    // catch below handles.
                    if (o.ContainsKey(Resources3.StringTable.GetString2(65014)))
                    {
                        n.ResourceId = o[Resources3.StringTable.GetString2(65014)].ToString();
                    }
                    if (o.ContainsKey(Resources3.StringTable.GetString2(79240)))
                    {
                        n.Type = o[Resources3.StringTable.GetString2(79240)].ToString();
                    }
                    if (o.ContainsKey(Resources3.StringTable.GetString2(77964)))
                    {
                        n.Title = o[Resources3.StringTable.GetString2(77964)].ToString();
                    }
                    if (o.ContainsKey(Resources3.StringTable.GetString2(114792)))
                    {
                        n.SetLocation(o[Resources3.StringTable.GetString2(114792)].ToString());
                    }
                    if (o.ContainsKey(Resources3.StringTable.GetString2(95318)))
                    {
                        n.SetVersion(o[Resources3.StringTable.GetString2(95318)].ToString());
                    }
                    if (o.ContainsKey(Resources3.StringTable.GetString2(114818)))
                    {
                        n.MD5 = o[Resources3.StringTable.GetString2(114818)].ToString();
                    }
                    if (o.ContainsKey(Resources3.StringTable.GetString2(114838)))
                    {
                        n.SetDescription(o[Resources3.StringTable.GetString2(114838)].ToString());
                    }
                    if (o.ContainsKey(Resources3.StringTable.GetString2(200924)))
                    {
                        n.SetChecksum(o[Resources3.StringTable.GetString2(200924)].ToString());
                    }
                    // These fixed defaults apply to every parsed descriptor: an empty signature
                    // and priority 1. The path is set to the whole JSON input rather than a file
                    // location.
                    n.SetSignature("");
                    n.SetPriority(1);
                    n.SetPath(json);
                }
                // Success depends only on ResourceId. For example, input carrying every other key
                // but no id still yields false, and d stays null.
                ba = (SyvoMex.BaseResult)!string.IsNullOrEmpty(n.ResourceId);
                if ((bool)ba)
                {
                    d = n;
                }
            }
            catch (System.SystemException exception)
            {
                ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(131972), exception.Message, true);
                return new SyvoMex.BaseResult(false, exception.Message);
            }
            return ba;
        }
    }
}
