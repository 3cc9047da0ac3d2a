/*
 * Keeps email sign-ups as "em" and "date" attributes of email elements under an emails root in
 * App_Data/data.xml. Each public method holds one static lock, so reads and writes by callers in
 * the same process run one at a time. Each method resolves the path through the current
 * HttpContext, creates the file with only the root if it is missing, and loads the whole document.
 * GetList returns every entry, and GetInfo returns the first entry whose em matches, found with an
 * XPath literal from ToXPathLiteral. InsertRound appends a node, rewrites the file and reports 1
 * or 0.
 */
using GameService.Models.GameEvent;
using IXNOVIA.Core;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml;
using System.IO;
using System;

namespace GameService.Business
{
    public class TeaserBO
    {
        // One request at a time reads or writes the file, so that no sign-up is lost to another's save.
        private static readonly object FileLock = new object();

        /// <summary>
        /// Creates the file with just the root on first use, as GetInfo and InsertRound do.
        /// </summary>
        public static List<InputMobileModel> GetList()
        {
            lock (FileLock)
            {
                // HttpContext.Current is null outside a request, so calling this from a background
                // thread throws here.
                string xmlPath = HttpContext.Current.Server.MapPath("~/App_Data/data.xml");
                if (!File.Exists(xmlPath))
                {
                    var doc = XmlHelper.CreateXmlDocument("emails");
                    doc.Save(xmlPath);
                }
                var xmlFile = new XmlDocument();
                xmlFile.Load(xmlPath);
                // The path is relative to the document node, so only email elements directly under
                // the emails root are read.
                var nodes = xmlFile.SelectNodes("emails/email");
                if (nodes != null && nodes.Count > 0)
                {
                    var list = nodes.Cast<XmlNode>().Select(snode => new InputMobileModel()
                    {
                        em = XmlHelper.GetAttributeValue(snode, "em"),
                        date = XmlHelper.GetAttributeValue(snode, "date")
                    }).ToList();
                    return list;
                }
                // When nothing matches, callers get an empty list, not null.
                return new List<InputMobileModel>();
            }
        }

        public static InputMobileModel GetInfo(string email)
        {
            lock (FileLock)
            {
                var xmlPath = HttpContext.Current.Server.MapPath("~/App_Data/data.xml");
                if (!File.Exists(xmlPath))
                {
                    var doc = XmlHelper.CreateXmlDocument("emails");
                    doc.Save(xmlPath);
                }
                string querySelect = "emails/email[@em=" + ToXPathLiteral(email) + "]";
                var xmlFile = new XmlDocument();
                xmlFile.Load(xmlPath);
                // SelectSingleNode returns the first match in document order; if the same em was
                // inserted twice, the earliest entry wins.
                var node = xmlFile.SelectSingleNode(querySelect);
                if (node != null)
                {
                    var info = new InputMobileModel()
                    {
                        em = XmlHelper.GetAttributeValue(node, "em"),
                        date = XmlHelper.GetAttributeValue(node, "date")
                    };
                    return info;
                }
                // Null means no entry with that em exists.
                return null;
            }
        }

        /// <summary>
        /// There is no duplicate check, so inserting the same em twice stores two nodes.
        /// </summary>
        public static int InsertRound(InputMobileModel info)
        {
            lock (FileLock)
            {
                try
                {
                    //get xml file to store data
                    var xmlPath = HttpContext.Current.Server.MapPath("~/App_Data/data.xml");
                    if (!File.Exists(xmlPath))
                    {
                        var doc = XmlHelper.CreateXmlDocument("emails");
                        doc.Save(xmlPath);
                    }
                    //update xml file with the new email entry
                    var xmlFile = new XmlDocument();
                    xmlFile.Load(xmlPath);
                    var emailsNode = xmlFile.SelectSingleNode("emails");
                    var emailNode = xmlFile.CreateElement("email");
                    XmlHelper.CreateAttribute(emailNode, "em", info.em);
                    XmlHelper.CreateAttribute(emailNode, "date", info.date);
                    // If the loaded file has no emails root, the node is left unattached, but the
                    // file is still saved and 1 is returned.
                    if (emailsNode != null) emailsNode.AppendChild(emailNode);
                    xmlFile.Save(xmlPath);
                
                    return 1;
                }
                catch (Exception ex)
                {
                    // Any load, attribute or save failure is logged and turned into 0. Leaving the
                    // lock block releases the lock either way.
                    Utils.Logs.Logger.Error(ex);
                    return 0;
                }
            }
        }

        /// <summary>
        /// XPath 1.0 literals have no escape character, so the value is wrapped in whichever quote
        /// it lacks. If it holds both kinds, it is split on double quotes and rejoined with concat:
        /// a"b'c becomes concat("a", '"', "b'c").
        /// </summary>
        private static string ToXPathLiteral(string value)
        {
            // A null becomes "", which yields the literal "" and matches only an empty em
            // attribute.
            value = value ?? string.Empty;
            if (!value.Contains("\"")) return "\"" + value + "\"";
            if (!value.Contains("'")) return "'" + value + "'";
            return "concat(\"" + value.Replace("\"", "\", '\"', \"") + "\")";
        }
    }
}
