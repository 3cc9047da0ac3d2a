// Replacement for the maker's Warface.Utils and IXNOVIA.Core libraries (no registry serves them):
// the MD5 and XML helpers that the business layer calls, and no more.
using System.Linq;
using System.Text;
using System.Xml;

namespace Warface.Utils
{
    public class Encrypt
    {
        public static string MD5(string text)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }
    }
}

namespace IXNOVIA.Core
{
    public class XmlHelper
    {
        public static XmlDocument CreateXmlDocument(string rootName)
        {
            var doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement(rootName));
            return doc;
        }

        public static string GetAttributeValue(XmlNode node, string name)
        {
            var attribute = node.Attributes[name];
            return attribute == null ? string.Empty : attribute.Value;
        }

        public static void CreateAttribute(XmlElement element, string name, string value)
        {
            element.SetAttribute(name, value);
        }
    }
}
