using System.Xml;

namespace PocketUserCenter
{
    /// <summary>XML document for files fetched from the server: no external entities or DTDs are resolved.</summary>
    class PocketXmlDocument : XmlDocument
    {
        public PocketXmlDocument()
        {
            this.XmlResolver = null;
        }
    }
}
