/*
 * Loads an RSS document from feedURL and copies each item's title, description and link into three
 * parallel lists, then shows titles in WinForms lists. readFeed must succeed before fillFeedLists,
 * and feedLinks, feedCategories and feedTitles must already be assigned, since they are cleared in
 * place rather than created. loadAppData downloads four fixed XML files to build paired code/title
 * lists for mashagel and ostan entries, a flattened button list and adsLink. The checkbox fillers
 * read those lists afterwards. removeDuplicateItemFromArrayList collapses a form's three parallel
 * result lists by title.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Globalization;

namespace BrabeTra
{
    class FeedManager
    {
        /// <summary>
        /// Assigned only by a successful readFeed, so calling fillFeedLists while this is still
        /// null throws.
        /// </summary>
        private XDocument doc = null;
        private string URL = "";
        /// <summary>
        /// These three lists are null until set through their properties, and fillFeedLists calls
        /// Clear on them.
        /// </summary>
        private ArrayList links = null;
        private ArrayList categories = null;
        private ArrayList titles = null;
        private ListView listView = null;
        private PersianCalendar pdate = new PersianCalendar();
        /// <summary>
        /// Holds titles and urls alternately, so entry 2k is a button title and entry 2k+1 is its
        /// url.
        /// </summary>
        public ArrayList buttons = new ArrayList();
        /// <summary>
        /// Each title list is filled in step with its code list, so the same index refers to the
        /// same XML element.
        /// </summary>
        public List<string> mashagelTitle = new List<string>();
        public List<string> mashagelCode = new List<string>();
        public List<string> ostanTitle = new List<string>();
        public List<string> ostanCode = new List<string>();

        public string feedURL
        {
            get { return URL; }
            set { URL = value; }
        }
        public ListView feedListView
        {
            get { return listView; }
            set { listView = value; }
        }
        public ArrayList feedLinks
        {
            get { return links; }
            set { links = value; }
        }
        public ArrayList feedCategories
        {
            get { return categories; }
            set { categories = value; }
        }
        public ArrayList feedTitles
        {
            get { return titles; }
            set { titles = value; }
        }

        public bool readFeed()//بارگزاری و وارد مرحله تجزیه شدن فیدهای خوانده شده
        {
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                // With the default DtdProcessing.Prohibit a feed containing a DOCTYPE would throw,
                // so the DTD is skipped instead.
                settings.DtdProcessing = DtdProcessing.Ignore;
                using (XmlReader feedReader = XmlReader.Create(URL, settings))
                {
                    doc = XDocument.Load(feedReader);
                }
                return true;
            }
            catch (Exception)
            {
                // Any failure, whether network or malformed XML, is reported only as false and
                // leaves doc unchanged.
                return false;
            }
        }

        public String adsLink;
        public void fillFeedLists()
        {
            links.Clear();
            categories.Clear();
            titles.Clear();
            // Only item elements directly under rss/channel are read; a document with another root
            // yields no items, leaving the lists empty.
            var items = from el in doc.Elements("rss").Elements("channel").Elements("item")
                        select new
                        {
                            // The explicit string cast gives null for a missing element, which
                            // becomes an empty string so the three lists stay the same length.
                            Title = (string)el.Element("title") ?? "",
                            Link = (string)el.Element("link") ?? "",
                            Description = (string)el.Element("description") ?? ""
                        };
            foreach (var x in items)
            {
                titles.Add(x.Title);
                // The item's description is what gets stored in the categories list.
                categories.Add(x.Description);
                links.Add(x.Link);
            }
        }
        public void fillListView(ListView lst , ArrayList title)
        {
            lst.Items.Clear();
            foreach (Object x in title)
            {
                // Each entry is displayed through ToString, so a null entry would throw here.
                lst.Items.Add(x.ToString());
            }
        }

        public void loadAppData()
        {
            // The lists are cleared first so repeated calls do not pile up entries, while buttons
            // is replaced with a new list below.
            mashagelCode.Clear();
            mashagelTitle.Clear();

            ostanCode.Clear();
            ostanTitle.Clear();

            XmlReader reader = XmlReader.Create("http://jobfeed.example/app/mashagel.xml");
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                    if (reader.Name == "Mashagel")
                    {
                        if (reader.HasAttributes)
                        {
                            // GetAttribute returns null for an absent attribute, so entries may be
                            // null but code and title still stay aligned.
                            mashagelCode.Add(reader.GetAttribute("code"));
                            mashagelTitle.Add(reader.GetAttribute("title"));
                        }
                    }
            }

            reader = XmlReader.Create("http://jobfeed.example/app/ostan.xml");
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                    if (reader.Name == "Ostan")
                    {
                        if (reader.HasAttributes)
                        {
                            ostanCode.Add(reader.GetAttribute("code"));
                            ostanTitle.Add(reader.GetAttribute("title"));
                        }
                    }
            }

            //buttons
            reader = XmlReader.Create("http://jobfeed.example/app/button.xml");
            buttons = new ArrayList();
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                    if (reader.Name == "Button")
                    {
                        if (reader.HasAttributes)
                        {
                            buttons.Add(reader.GetAttribute("title"));
                            buttons.Add(reader.GetAttribute("url"));
                        }
                    }
            }

            reader = XmlReader.Create("http://jobfeed.example/app/link.xml");
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                    if (reader.Name == "Link")
                    {
                        if (reader.HasAttributes)
                        {
                            // Each matching element overwrites adsLink, so the last one wins;
                            // ToString throws if that element has no url attribute.
                            adsLink = reader.GetAttribute("url").ToString();
                        }
                    }
            }
        }

        public void fillCheckBoxListMashagel(CheckedListBox chk)
        {
            chk.Items.Clear();
            foreach (var x in this.mashagelTitle)
            {
                chk.Items.Add(x);
            }
        }
        public void fillCheckBoxListOstan(CheckedListBox chk)
        {
            chk.Items.Clear();
            foreach (var x in this.ostanTitle)
            {
                chk.Items.Add(x);
            }
        }

        /// <summary>
        /// Keeps the first occurrence of each title with the url and category at the same index.
        /// For example, titles [A, B, A] become [A, B], taking urls and categories from indexes 0
        /// and 1. The url and category lists must be at least as long as the title list.
        /// </summary>
        public void removeDuplicateItemFromArrayList(Form1 f1)
        {
            var titleList = new ArrayList();
            var urlList = new ArrayList();
            var catList = new ArrayList();

            for (var i = 0; i < f1.showTitleList.Count; i++)
                if (!titleList.Contains(f1.showTitleList[i]))
                {
                    titleList.Add(f1.showTitleList[i]);
                    urlList.Add(f1.showUrlList[i]);
                    catList.Add(f1.showCatList[i]);
                }

            f1.showTitleList = titleList;
            f1.showUrlList = urlList;
            f1.showCatList = catList;
        }
    }
}
