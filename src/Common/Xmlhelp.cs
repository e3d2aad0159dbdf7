/*
 * Keeps login preferences in memory: a remember-password flag, an auto-login flag, the account and
 * the password. It syncs them with an XML file whose root element is login. LoadLoginForm copies
 * the child elements' text into the fields, BackUpLoginForm writes the fields back, and
 * CleanUpLoginForm resets the flags to "false" and clears account and password. GetXmlNode reads
 * one child by name. Each method reloads the file from FileLocation, and the writers save it in
 * place. Only child elements that already exist are read or changed; none are ever created.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace Mivezo.TakeMealForm.Common
{
    #region 登录信息配置文件
    public class Xmlhelp
    {
        public Xmlhelp() { }

        private string isremberpass;

        private string isautologin;

        private string account;

        private string password;

        /// <summary>
        /// The flags are strings, not bools; LoadLoginForm turns empty text into "false" and keeps
        /// any other text exactly as written.
        /// </summary>
        public string IsRemberPass
        {
            set { isremberpass = value; }
            get { return isremberpass; }
        }

        public string IsAutoLogin
        {
            set { isautologin = value; }
            get { return isautologin; }
        }

        public string Account
        {
            set { account = value; }
            get { return account; }
        }

        public string Password
        {
            set { password = value; }
            get { return password; }
        }

        /// <summary>
        /// A relative path like this one resolves against the process's current working directory,
        /// not the executable's folder.
        /// </summary>
        private string fileLocation = "Login.xml";

        public string FileLocation
        {
            set { fileLocation = value; }
            get { return fileLocation; }
        }

        public void LoadLoginForm()
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With XmlResolver set to null, Load does not fetch external resources such as DTDs
            // referenced by the file.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(fileLocation);
            // If the root is not named login, SelectSingleNode returns null and reading ChildNodes
            // then throws NullReferenceException, which this method does not catch.
            XmlNode xmlNode = xmlDoc.SelectSingleNode("login");
            XmlNodeList xmlNodeList = xmlNode.ChildNodes;
            foreach (XmlNode item in xmlNodeList)
            {
                // The cast needs every child to be an element; a comment or text node under login
                // throws InvalidCastException.
                XmlElement xmlNewElement = (XmlElement)item;
                if (xmlNewElement.Name.Equals("isremberpass"))
                {
                    // Empty text becomes "false", and a value such as "true" is kept verbatim. A
                    // field whose element is absent keeps its earlier value.
                    isremberpass = xmlNewElement.InnerText == "" ? "false" : xmlNewElement.InnerText;
                }
                if(xmlNewElement.Name.Equals("isautologin"))
                {
                    isautologin = xmlNewElement.InnerText == "" ? "false" : xmlNewElement.InnerText;
                }
                if (xmlNewElement.Name.Equals("account"))
                {
                    // Account and password are copied as-is, so an empty element gives an empty
                    // string, not a default.
                    account = xmlNewElement.InnerText;
                }
                if (xmlNewElement.Name.Equals("password"))
                {
                    password = xmlNewElement.InnerText;
                }
            }
        }

        public void CleanUpLoginForm()
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(fileLocation);
            XmlNode xmlNode = xmlDoc.SelectSingleNode("login");
            XmlNodeList xmlNodeList = xmlNode.ChildNodes;
            foreach (XmlNode item in xmlNodeList)
            {
                XmlElement xmlNewElement = (XmlElement)item;
                if (xmlNewElement.Name.Equals("isremberpass"))
                {
                    // Clearing overwrites only the four known elements; any other children of
                    // login are saved unchanged.
                    xmlNewElement.InnerText = "false";
                }
                if (xmlNewElement.Name.Equals("isautologin"))
                {
                    xmlNewElement.InnerText = "false";
                }
                if (xmlNewElement.Name.Equals("account"))
                {
                    xmlNewElement.InnerText = string.Empty;
                }
                if (xmlNewElement.Name.Equals("password"))
                {
                    xmlNewElement.InnerText = string.Empty;
                }
            }
            // Save overwrites the same file that was loaded, so the reset lasts past this object.
            xmlDoc.Save(fileLocation);
        }

        public void BackUpLoginForm()
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(fileLocation);
            XmlNode xmlNode = xmlDoc.SelectSingleNode("login");
            XmlNodeList xmlNodeList = xmlNode.ChildNodes;
            foreach (XmlNode item in xmlNodeList)
            {
                XmlElement xmlNewElement = (XmlElement)item;
                if (xmlNewElement.Name.Equals("isremberpass"))
                {
                    // The current field values are written as they stand, so calling this before
                    // LoadLoginForm or the setters writes whatever those fields hold.
                    xmlNewElement.InnerText = isremberpass;
                }
                if (xmlNewElement.Name.Equals("isautologin"))
                {
                    xmlNewElement.InnerText = isautologin;
                }
                if (xmlNewElement.Name.Equals("account"))
                {
                    xmlNewElement.InnerText = account;
                }
                if (xmlNewElement.Name.Equals("password"))
                {
                    xmlNewElement.InnerText = password;
                }
            }
            xmlDoc.Save(fileLocation);
        }

        public string GetXmlNode(string key)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(fileLocation);
            XmlNodeList xmlNodeList = xmlDoc.SelectSingleNode("login").ChildNodes;
            foreach (XmlNode item in xmlNodeList)
            {
                // The match is by exact, case-sensitive name, and the first match wins; an absent
                // key returns an empty string, just like an element with empty text.
                if (item.Name.Equals(key))
                {
                    return item.InnerText;
                }
            }
            return string.Empty;
        }

    }
    #endregion
}
