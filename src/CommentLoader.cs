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
                doc.XmlResolver = null;
                doc.Load(path);

                SortedList<long, XmlNode> xlIndex;
                // The initial capacity is capped at 3000 whatever maxload asks for.
                if (maxload < 3000)
                {
                    xlIndex = new SortedList<long, XmlNode>(maxload);
                }
                else
                {
                    xlIndex = new SortedList<long, XmlNode>(3000);
                }

                XmlNodeList chatdoc = doc.GetElementsByTagName("chat");

                // Reads at most maxload nodes, then returns the full chat count through maxload.
                int readubd = Math.Min(chatdoc.Count, maxload);
                maxload = chatdoc.Count;

                long id;
                for (int i = 0; i < readubd; i++)
                {
                    XmlAttribute vpos = chatdoc[i].Attributes["vpos"];
                    if (vpos != null && long.TryParse(vpos.Value, out id))
                    {
                        // Scaling vpos by the read count and adding the index (always below it)
                        // keeps keys unique and keeps equal vpos in file order.
                        id = (id * readubd) + i;
                        xlIndex.Add(id, chatdoc[i]);
                    }
                    else
                    {
                        MessageBox.Show("VPOS属性を持たないchat要素が含まれています");
                    }
                }

                return new List<XmlNode>(xlIndex.Values);
            }
            else
            {
                return null;
            }
        }

    }
}
