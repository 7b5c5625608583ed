/*
 * Reads a comment XML file and returns its chat elements in vpos order, or null if the file does
 * not exist. Only the first maxload chat elements are read. maxload is then overwritten with the
 * total chat count, so the caller learns how many exist.
 */
namespace CommentPlayer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;

    internal class CommentLoader
    {
        public static List<XmlNode> LoadComment(string path, ref int maxload)
        {
            if (File.Exists(path))
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external resources such as DTDs are not fetched while loading.
                doc.XmlResolver = null;
                doc.Load(path);

                SortedList<long, XmlNode> chatsByVpos;
                // The initial capacity is capped at 3000; the list still grows past that if
                // needed.
                if (maxload < 3000)
                {
                    chatsByVpos = new SortedList<long, XmlNode>(maxload);
                }
                else
                {
                    chatsByVpos = new SortedList<long, XmlNode>(3000);
                }

                XmlNodeList chatNodes = doc.GetElementsByTagName("chat");

                int readCount = Math.Min(chatNodes.Count, maxload);
                maxload = chatNodes.Count;

                long id;
                for (int i = 0; i < readCount; i++)
                {
                    XmlAttribute vpos = chatNodes[i].Attributes["vpos"];
                    if (vpos != null && long.TryParse(vpos.Value, out id))
                    {
                        // Scaling vpos by the read count and adding the index (always below it)
                        // keeps keys unique and keeps equal vpos in file order.
                        id = (id * readCount) + i;
                        chatsByVpos.Add(id, chatNodes[i]);
                    }
                    else
                    {
                        // Each element without a parsable vpos is skipped after showing its own
                        // message box.
                        MessageBox.Show("VPOS属性を持たないchat要素が含まれています");
                    }
                }

                // Values come out in ascending key order.
                return new List<XmlNode>(chatsByVpos.Values);
            }
            else
            {
                return null;
            }
        }

    }
}
