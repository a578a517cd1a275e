// Stand-in for the host's string table service (Mileria.GXW3.Resource.StringTable.Managed).
// It reads every stringtable_*.xml file beside the program: the plug-in's own table and
// stringtable_host.xml, which holds the host's texts that the plug-in uses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Mileria.GXW3.Resource.StringTable.Managed
{
    /// <summary>文字列ID</summary>
    public enum GXW3StringID
    {
    }

    /// <summary>文字列テーブル</summary>
    public class StringTable
    {
        private static Dictionary<int, string> s_texts;

        /// <summary>文字列テーブルを生成します。</summary>
        /// <param name="owner">文字列を使用するオブジェクト</param>
        /// <returns>文字列テーブル</returns>
        public static StringTable CreateStringTable(object owner)
        {
            if (null == s_texts)
            {
                Dictionary<int, string> texts = new Dictionary<int, string>();
                foreach (string path in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "stringtable_*.xml"))
                {
                    XmlDocument document = new XmlDocument();
                    document.Load(path);
                    foreach (XmlElement entry in document.SelectNodes("/StringTable/String"))
                    {
                        texts[int.Parse(entry.GetAttribute("ID"))] = entry.InnerText;
                    }
                }
                s_texts = texts;
            }
            return new StringTable();
        }

        /// <summary>文字列を取得します。</summary>
        /// <param name="id">文字列ID</param>
        /// <returns>文字列。未定義のIDは空文字列</returns>
        public string GetString(GXW3StringID id)
        {
            string text;
            return s_texts.TryGetValue((int)id, out text) ? text : "";
        }
    }
}
