/*
 * Shows job-ad RSS feeds in a right-to-left list with Persian-calendar dates and lets the user
 * narrow them with three checked lists. On load, a BackgroundWorker fetches one general feed into
 * doc off the UI thread while a loading form is shown. When the worker completes, showFeed fills
 * the list on the UI thread and closes that form. The search button instead fetches the feed for
 * each checked entry of checkedListBox1, then filterByCategory narrows the rows by the checked
 * entries of checkedListBox2 and then of checkedListBox3. Rows, linkList and categoryList are kept
 * parallel by index, so double-clicking a row opens the link stored at that row's index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

namespace BrabeTra
{
    /// <summary>
    /// A fixed-size dialog whose layout and event wiring come from InitializeComponent; its data is
    /// filled in Form2_Load and by the search button.
    /// </summary>
    public class Form2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckedListBox checkedListBox1;
        private CheckedListBox checkedListBox2;
        private CheckedListBox checkedListBox3;
        private Button button1;
        /// <summary>
        /// Feed URLs filled in Form2_Load; index i is the feed for item i of checkedListBox1, which
        /// is how button1_Click turns a checked index into a URL, so both lists must keep the same
        /// order and count.
        /// </summary>
        private ArrayList feedsUrlList = new ArrayList();
        /// <summary>
        /// Link of each row; entry i belongs to listView1 row i, and every method that adds, clears
        /// or reorders rows updates this list in step.
        /// </summary>
        private ArrayList linkList = new ArrayList();
        /// <summary>
        /// Each entry is the List&lt;XElement&gt; of category elements for the row at the same
        /// index in listView1; filterByCategory casts entries back to that type.
        /// </summary>
        private ArrayList categoryList = new ArrayList();
        private ListView listView1;
        /// <summary>
        /// Shown while the startup feed loads, and closed by showFeed or by the completion handler
        /// on error.
        /// </summary>
        private FormLoading loadingForm = new FormLoading();
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Written by backgroundWorker1_DoWork on the worker thread and read by showFeed only after
        /// RunWorkerCompleted has fired, so the two threads do not use it at the same time.
        /// </summary>
        private XDocument doc;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose call, not from a
            // finalizer; the base call runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.checkedListBox2 = new System.Windows.Forms.CheckedListBox();
            this.checkedListBox3 = new System.Windows.Forms.CheckedListBox();
            this.button1 = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Items.AddRange(new object[] {
            "چهارمحال و بختیاری",
            "سیستان وبلوچستان          ",
            "کهگیلویه و بویراحمد",
            "اردبیل",
            "اصفهان",
            "البرز",
            "ایلام",
            "آذربایجان شرقی",
            "آذربایجان غربی",
            "بوشهر",
            "تهران",
            "خراسان جنوبی",
            "خراسان رضوی",
            "خراسان شمالی",
            "خوزستان",
            "زنجان",
            "سمنان",
            "فارس",
            "قزوین",
            "قم",
            "کردستان",
            "کرمان",
            "کرمانشاه",
            "گلستان",
            "گیلان",
            "لرستان",
            "مازندران",
            "مرکزی",
            "هرمزگان",
            "همدان",
            "یزد"});
            this.checkedListBox1.Location = new System.Drawing.Point(385, 12);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.ScrollAlwaysVisible = true;
            this.checkedListBox1.Size = new System.Drawing.Size(182, 132);
            this.checkedListBox1.TabIndex = 0;
            // 
            // checkedListBox2
            // 
            this.checkedListBox2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.checkedListBox2.FormattingEnabled = true;
            this.checkedListBox2.Items.AddRange(new object[] {
            "استخدام آبدارچي",
            "استخدام آرايشگر",
            "استخدام آشپز",
            "استخدام آهنگر استخدام اتوکار",
            "استخدام انباردار",
            "استخدام اپراتور",
            "استخدام اپيلاسيون کار",
            "استخدام بازارياب",
            "استخدام بازرس",
            "استخدام بازنشسته",
            "استخدام بازيگر",
            "استخدام باغبان",
            "استخدام بافنده فرش",
            "استخدام بافنده پوشاک",
            "استخدام برشکار",
            "استخدام برقکار",
            "استخدام برنامه نويس",
            "استخدام بسته بند",
            "استخدام تايپيست",
            "استخدام تراشکار",
            "استخدام تعميرکار",
            "استخدام تکنسين ",
            "استخدام جوشکار ",
            "استخدام حسابدار",
            "استخدام خبرنگار",
            "استخدام خدمتکار",
            "استخدام خزانه دار",
            "استخدام خياط",
            "استخدام راننده",
            "استخدام رزرويشن",
            "استخدام روانشناس",
            "استخدام سالن کار",
            "استخدام سرايدار",
            "استخدام سرپرست",
            "استخدام شابلون زن",
            "استخدام صندوقدار",
            "استخدام طراح",
            "استخدام عکاس و فيلمبردار",
            "استخدام فتوشاپ کار",
            "استخدام فروشنده",
            "استخدام كابينت ساز",
            "استخدام ماساژور",
            "استخدام مترجم",
            "استخدام مدرس",
            "استخدام مدير",
            "استخدام مربي",
            "استخدام مسئول دفتر",
            "استخدام مشاور",
            "استخدام منشي",
            "استخدام مهماندار",
            "استخدام مهندس",
            "استخدام مونتاژکار",
            "استخدام ناخن کار",
            "استخدام ناظر چاپ",
            "استخدام نقشه بردار",
            "استخدام نقشه کش",
            "استخدام نگهبان",
            "استخدام وکيل",
            "استخدام ويراستار",
            "استخدام پزشک و مشاغل مرتبط",
            "استخدام پشتيبان نرم افزار",
            "استخدام پيک",
            "استخدام کارشناس",
            "استخدام کارمند",
            "استخدام کارگر",
            "استخدام کافي شاپ کار",
            "استخدام گرافيست"});
            this.checkedListBox2.Location = new System.Drawing.Point(197, 12);
            this.checkedListBox2.Name = "checkedListBox2";
            this.checkedListBox2.ScrollAlwaysVisible = true;
            this.checkedListBox2.Size = new System.Drawing.Size(182, 132);
            this.checkedListBox2.TabIndex = 1;
            // 
            // checkedListBox3
            // 
            this.checkedListBox3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.checkedListBox3.FormattingEnabled = true;
            this.checkedListBox3.Items.AddRange(new object[] {
            "زیر دیپلم",
            "دیپلم",
            "فوق دیپلم",
            "لیسانس",
            "فوق لیسانس",
            "دکتری"});
            this.checkedListBox3.Location = new System.Drawing.Point(9, 12);
            this.checkedListBox3.Name = "checkedListBox3";
            this.checkedListBox3.ScrollAlwaysVisible = true;
            this.checkedListBox3.Size = new System.Drawing.Size(182, 132);
            this.checkedListBox3.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(492, 153);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 3;
            this.button1.Text = "جستجو";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listView1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.listView1.Location = new System.Drawing.Point(12, 153);
            this.listView1.Name = "listView1";
            this.listView1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.listView1.RightToLeftLayout = true;
            this.listView1.Size = new System.Drawing.Size(474, 280);
            this.listView1.TabIndex = 7;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "عنوان";
            this.columnHeader1.Width = 342;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "تاریخ";
            this.columnHeader2.Width = 85;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(579, 445);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.checkedListBox3);
            this.Controls.Add(this.checkedListBox2);
            this.Controls.Add(this.checkedListBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "Form2";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "استخدامی های اختصاصی من";
            this.Load += new System.EventHandler(this.Form2_Load);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Builds the controls only; the feed and row lists stay empty until the Load event.
        /// </summary>
        public Form2()
        {
            InitializeComponent();
        }

        private static XDocument loadFeed(string url)
        {
            // With DTD processing set to Ignore, a DOCTYPE in a feed is skipped instead of raising
            // an error, and with no XmlResolver, external references are not resolved.
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.XmlResolver = null;
            // The reader is disposed once XDocument.Load has read the whole document; network or
            // XML errors propagate, so button1_Click skips that feed, while on the worker they
            // surface as e.Error.
            using (XmlReader reader = XmlReader.Create(url, settings))
                return XDocument.Load(reader);
        }

        /// <summary>
        /// Starts a new search: it clears the rows and both parallel lists, appends the items of
        /// every checked feed in order, then applies the two filters. Filters combine as AND across
        /// the boxes and OR within a box, and a box with nothing checked leaves the rows unchanged.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            PersianCalendar pc = new PersianCalendar();
            linkList.Clear();
            categoryList.Clear();
            listView1.Items.Clear();
            // CheckedIndices[i] gives the position of the i-th checked entry within the whole
            // list; for example, checking only entries 0 and 4 loads feedsUrlList[0] and then
            // feedsUrlList[4].
            for (int i = 0; i < checkedListBox1.CheckedItems.Count; i++)
            {
                string feedsUrl = feedsUrlList[checkedListBox1.CheckedIndices[i]].ToString();

                // This local shadows the doc field, so a search leaves the startup document
                // untouched.
                XDocument doc;
                try
                {
                    doc = loadFeed(feedsUrl);
                }
                catch (Exception)
                {
                    // Only the fetch and parse are inside the try; a feed that fails is skipped,
                    // and the remaining checked feeds still load.
                    continue;
                }
                var post = from element in doc.Elements("rss").Elements("channel").Elements("item")
                           select new
                           {
                               // An explicit string cast of a missing element gives null, which ??
                               // turns into an empty string.
                               Title = (string)element.Element("title") ?? "",
                               Link = (string)element.Element("link") ?? "",
                               Description = (string)element.Element("description") ?? "",
                               PubDate = element.Element("pubDate").Value,
                               Category = (from category in element.Elements("category")
                                           select category).ToList()              //لیست دسته بندی های هر لینک
                           };
                foreach (var item in post)
                {
                    // DateTime.Parse reads the pubDate text using the current culture; the result
                    // is then shown in the Persian calendar rather than the Gregorian one.
                    DateTime localPublishDate = DateTime.Parse(item.PubDate);
                    ListViewItem row = listView1.Items.Add(item.Title);
                    // Formats the date as year/month/day with month and day padded to two digits,
                    // so month 3, day 5 shows as year/03/05.
                    row.SubItems.Add(pc.GetYear(localPublishDate) + "/" + string.Format("{0:00}", pc.GetMonth(localPublishDate)) + "/" + string.Format("{0:00}", pc.GetDayOfMonth(localPublishDate)));
                    // The category list and link are appended in the same order as the row, so row
                    // i, linkList[i] and categoryList[i] stay matched.
                    categoryList.Add(item.Category);                                              //دسنه بندی دخیره می شود
                    linkList.Add(item.Link);                                                      // آدرس مورد نظر ذخیره می شود
                }
            }
            // Jobs are filtered first and education second; the second pass sees only rows kept by
            // the first, so a row must match both when both boxes have checks.
            filterByCategory(listView1, checkedListBox2);
            filterByCategory(listView1, checkedListBox3);
        }


        /// <summary>
        /// Keeps only rows that have a category element whose text contains some checked entry of
        /// checkBox, and rebuilds linkList and categoryList to match. Rows are regrouped by the
        /// first checked entry they match: with A then B checked and rows r0 [B], r1 [A], r2 [C],
        /// the pass for A keeps r1, the pass for B keeps r0, and the result is r1, r0, with r2
        /// dropped.
        /// </summary>
        void filterByCategory(ListView showListView, CheckedListBox checkBox)
        {
            List<ListViewItem> tempItemList = new List<ListViewItem>();
            ArrayList templinkList = new ArrayList();
            ArrayList tempCategoryList = new ArrayList();
            for (int i = 0; i < checkBox.CheckedItems.Count; i++)
            {
                string catItems = checkBox.CheckedItems[i].ToString();
                foreach (ListViewItem item in showListView.Items)
                {
                    // A row that matches several checked entries is added only once, at its first
                    // match.
                    if (tempItemList.Contains(item))
                        continue;
                    // item.Index is still the row's position in the unchanged view, so it indexes
                    // the current parallel lists.
                    List<XElement> categories = (List<XElement>)categoryList[item.Index];
                    foreach (var category in categories)
                    {
                        // This is a substring test, so an entry matches any category text that
                        // contains it, not only an equal one.
                        if (category.Value.IndexOf(catItems) != -1)
                        {
                            tempItemList.Add(item);
                            templinkList.Add(linkList[item.Index].ToString());
                            tempCategoryList.Add(categoryList[item.Index]);
                            break;
                        }
                    }
                }
            }
            // With nothing checked, the view and the lists are left as they are rather than
            // emptied.
            if (checkBox.CheckedItems.Count > 0)
            {
                // The same ListViewItem objects are added back in the new order, so their Index
                // values now match positions in templinkList and tempCategoryList.
                showListView.Items.Clear();
                foreach (ListViewItem item in tempItemList)
                    showListView.Items.Add(item);

                // Both lists are replaced together with the rows, so the index pairing holds for
                // double-click and for the next filter pass.
                linkList = templinkList;
                categoryList = tempCategoryList;
            }




        }

        /// <summary>
        /// Fills feedsUrlList, shows the loading form with this form as owner, then starts the
        /// worker; the worker's completion is handled on the UI thread after this method returns.
        /// </summary>
        private void Form2_Load(object sender, EventArgs e)
        {

            // Thirty-one entries, matching the thirty-one entries of checkedListBox1 in order;
            // adding or moving an entry in one list needs the same change in the other.
            feedsUrlList.Add("http://jobfeeds.example/category/agahi-estekhdam/estekhdam-ostani/%d8%a2%da%af%d9%87%db%8c-%d8%a7%d8%b3%d8%aa%d8%ae%d8%af%d8%a7%d9%85-%da%86%d9%87%d8%a7%d8%b1%d9%85%d8%ad%d8%a7%d9%84-%d9%88-%d8%a8%d8%ae%d8%aa%db%8c%d8%a7%d8%b1%db%8c/feed");
            feedsUrlList.Add("http://jobfeeds.example/category/agahi-estekhdam/estekhdam-ostani/%d8%a2%da%af%d9%87%db%8c-%d8%a7%d8%b3%d8%aa%d8%ae%d8%af%d8%a7%d9%85-%d8%b3%db%8c%d8%b3%d8%aa%d8%a7%d9%86-%d9%88-%d8%a8%d9%84%d9%88%da%86%d8%b3%d8%aa%d8%a7%d9%86/feed");
            feedsUrlList.Add("http://jobfeeds.example/category/agahi-estekhdam/estekhdam-ostani/%d8%a2%da%af%d9%87%db%8c-%d8%a7%d8%b3%d8%aa%d8%ae%d8%af%d8%a7%d9%85-%da%a9%d9%87%da%af%db%8c%d9%84%d9%88%db%8c%d9%87-%d9%88-%d8%a8%d9%88%db%8c%d8%b1%d8%a7%d8%ad%d9%85%d8%af/feed");
            feedsUrlList.Add("http://jobfeeds.example/category/agahi-estekhdam/estekhdam-ostani/%d8%a2%da%af%d9%87%db%8c-%d8%a7%d8%b3%d8%aa%d8%ae%d8%af%d8%a7%d9%85-%d8%a7%d8%b1%d8%af%d8%a8%db%8c%d9%84/feed");
            feedsUrlList.Add("http://jobfeeds.example/category/agahi-estekhdam/estekhdam-ostani/%d8%a2%da%af%d9%87%db%8c-%d8%a7%d8%b3%d8%aa%d8%ae%d8%af%d8%a7%d9%85-%d8%a7%d8%b5%d9%81%d9%87%d8%a7%d9%86/feed");
            feedsUrlList.Add("http://jobfeeds.example/category/agahi-estekhdam/estekhdam-ostani/%d8%a2%da%af%d9%87%db%8c-%d8%a7%d8%b3%d8%aa%d8%ae%d8%af%d8%a7%d9%85-%d8%a7%d9%84%d8%a8%d8%b1%d8%b2/feed");
            feedsUrlList.Add("http://jobfeeds.example/category/agahi-estekhdam/estekhdam-ostani/%d8%a2%da%af%d9%87%db%8c-%d8%a7%d8%b3%d8%aa%d8%ae%d8%af%d8%a7%d9%85-%d8%a7%db%8c%d9%84%d8%a7%d9%85/feed");
            feedsUrlList.Add("http://jobfeeds.example/category/agahi-estekhdam/estekhdam-ostani/%d8%a2%da%af%d9%87%db%8c-%d8%a7%d8%b3%d8%aa%d8%ae%d8%af%d8%a7%d9%85-%d8%a2%d8%b0%d8%b1%d8%a8%d8%a7%db%8c%d8%ac%d8%a7%d9%86-%d8%b4%d8%b1%d9%82%db%8c/feed");
            feedsUrlList.Add("http://jobfeeds.example/category/agahi-estekhdam/estekhdam-ostani/%d8%a2%da%af%d9%87%db%8c-%d8%a7%d8%b3%d8%aa%d8%ae%d8%af%d8%a7%d9%85-%d8%a2%d8%b0%d8%b1%d8%a8%d8%a7%db%8c%d8%ac%d8%a7%d9%86-%d8%ba%d8%b1%d8%a8%db%8c/feed");
            feedsUrlList.Add("http://jobfeeds.example/category/agahi-estekhdam/estekhdam-ostani/%D8%A2%DA%AF%D9%87%DB%8C-%D8%A7%D8%B3%D8%AA%D8%AE%D8%AF%D8%A7%D9%85-%D8%A8%D9%88%D8%B4%D9%87%D8%B1/feed");
            feedsUrlList.Add("http://jobfeeds.example/category/agahi-estekhdam/estekhdam-ostani/estekhdam-tehran/feed");
            feedsUrlList.Add("http://jobfeeds.example/category/agahi-estekhdam/estekhdam-ostani/%d8%a2%da%af%d9%87%db%8c-%d8%a7%d8%b3%d8%aa%d8%ae%d8%af%d8%a7%d9%85-%d8%ae%d8%b1%d8%a7%d8%b3%d8%a7%d9%86-%d8%ac%d9%86%d9%88%d8%a8%db%8c/feed");
            feedsUrlList.Add("http://jobfeeds.example/category/agahi-estekhdam/estekhdam-ostani/%d8%a2%da%af%d9%87%db%8c-%d8%a7%d8%b3%d8%aa%d8%ae%d8%af%d8%a7%d9%85-%d8%ae%d8%b1%d8%a7%d8%b3%d8%a7%d9%86-%d8%b1%d8%b6%d9%88%db%8c/feed");
            feedsUrlList.Add("http://jobfeeds.example/category/agahi-estekhdam/estekhdam-ostani/%d8%a2%da%af%d9%87%db%8c-%d8%a7%d8%b3%d8%aa%d8%ae%d8%af%d8%a7%d9%85-%d8%ae%d8%b1%d8%a7%d8%b3%d8%a7%d9%86-%d8%b4%d9%85%d8%a7%d9%84%db%8c/feed");
            feedsUrlList.Add("http://jobfeeds.example/category/agahi-estekhdam/estekhdam-ostani/%d8%a2%da%af%d9%87%db%8c-%d8%a7%d8%b3%d8%aa%d8%ae%d8%af%d8%a7%d9%85-%d8%ae%d9%88%d8%b2%d8%b3%d8%aa%d8%a7%d9%86/feed");
            feedsUrlList.Add("http://jobfeeds.example/category/agahi-estekhdam/estekhdam-ostani/%d8%a2%da%af%d9%87%db%8c-%d8%a7%d8%b3%d8%aa%d8%ae%d8%af%d8%a7%d9%85-%d8%b2%d9%86%d8%ac%d8%a7%d9%86/feed");
            feedsUrlList.Add("http://jobfeeds.example/category/agahi-estekhdam/estekhdam-ostani/%d8%a2%da%af%d9%87%db%8c-%d8%a7%d8%b3%d8%aa%d8%ae%d8%af%d8%a7%d9%85-%d8%b3%d9%85%d9%86%d8%a7%d9%86/feed");
            feedsUrlList.Add("http://jobfeeds.example/category/agahi-estekhdam/estekhdam-ostani/%d8%a2%da%af%d9%87%db%8c-%d8%a7%d8%b3%d8%aa%d8%ae%d8%af%d8%a7%d9%85-%d9%81%d8%a7%d8%b1%d8%b3/feed");
            feedsUrlList.Add("http://jobfeeds.example/category/agahi-estekhdam/estekhdam-ostani/%d8%a2%da%af%d9%87%db%8c-%d8%a7%d8%b3%d8%aa%d8%ae%d8%af%d8%a7%d9%85-%d9%82%d8%b2%d9%88%db%8c%d9%86/feed");
            feedsUrlList.Add("http://jobfeeds.example/category/agahi-estekhdam/estekhdam-ostani/%d8%a2%da%af%d9%87%db%8c-%d8%a7%d8%b3%d8%aa%d8%ae%d8%af%d8%a7%d9%85-%d9%82%d9%85/feed");
            feedsUrlList.Add("http://jobfeeds.example/category/agahi-estekhdam/estekhdam-ostani/%d8%a2%da%af%d9%87%db%8c-%d8%a7%d8%b3%d8%aa%d8%ae%d8%af%d8%a7%d9%85-%da%a9%d8%b1%d8%af%d8%b3%d8%aa%d8%a7%d9%86/feed");
            feedsUrlList.Add("http://jobfeeds.example/category/agahi-estekhdam/estekhdam-ostani/%d8%a2%da%af%d9%87%db%8c-%d8%a7%d8%b3%d8%aa%d8%ae%d8%af%d8%a7%d9%85-%da%a9%d8%b1%d9%85%d8%a7%d9%86/feed");
            feedsUrlList.Add("http://jobfeeds.example/category/agahi-estekhdam/estekhdam-ostani/%d8%a2%da%af%d9%87%db%8c-%d8%a7%d8%b3%d8%aa%d8%ae%d8%af%d8%a7%d9%85-%da%a9%d8%b1%d9%85%d8%a7%d9%86%d8%b4%d8%a7%d9%87/feed");
            feedsUrlList.Add("http://jobfeeds.example/category/agahi-estekhdam/estekhdam-ostani/%d8%a2%da%af%d9%87%db%8c-%d8%a7%d8%b3%d8%aa%d8%ae%d8%af%d8%a7%d9%85-%da%af%d9%84%d8%b3%d8%aa%d8%a7%d9%86/feed");
            feedsUrlList.Add("http://jobfeeds.example/category/agahi-estekhdam/estekhdam-ostani/%d8%a2%da%af%d9%87%db%8c-%d8%a7%d8%b3%d8%aa%d8%ae%d8%af%d8%a7%d9%85-%da%af%db%8c%d9%84%d8%a7%d9%86/feed");
            feedsUrlList.Add("http://jobfeeds.example/category/agahi-estekhdam/estekhdam-ostani/%d8%a2%da%af%d9%87%db%8c-%d8%a7%d8%b3%d8%aa%d8%ae%d8%af%d8%a7%d9%85-%d9%84%d8%b1%d8%b3%d8%aa%d8%a7%d9%86/feed");
            feedsUrlList.Add("http://jobfeeds.example/category/agahi-estekhdam/estekhdam-ostani/%d8%a2%da%af%d9%87%db%8c-%d8%a7%d8%b3%d8%aa%d8%ae%d8%af%d8%a7%d9%85-%d9%85%d8%a7%d8%b2%d9%86%d8%af%d8%b1%d8%a7%d9%86/feed");
            feedsUrlList.Add("http://jobfeeds.example/category/agahi-estekhdam/estekhdam-ostani/%d8%a2%da%af%d9%87%db%8c-%d8%a7%d8%b3%d8%aa%d8%ae%d8%af%d8%a7%d9%85-%d9%85%d8%b1%da%a9%d8%b2%db%8c/feed");
            feedsUrlList.Add("http://jobfeeds.example/category/agahi-estekhdam/estekhdam-ostani/%d8%a2%da%af%d9%87%db%8c-%d8%a7%d8%b3%d8%aa%d8%ae%d8%af%d8%a7%d9%85-%d9%87%d8%b1%d9%85%d8%b2%da%af%d8%a7%d9%86/feed");
            feedsUrlList.Add("http://jobfeeds.example/category/agahi-estekhdam/estekhdam-ostani/%d8%a2%da%af%d9%87%db%8c-%d8%a7%d8%b3%d8%aa%d8%ae%d8%af%d8%a7%d9%85-%d9%87%d9%85%d8%af%d8%a7%d9%86/feed");
            feedsUrlList.Add("http://jobfeeds.example/category/agahi-estekhdam/estekhdam-ostani/%d8%a2%da%af%d9%87%db%8c-%d8%a7%d8%b3%d8%aa%d8%ae%d8%af%d8%a7%d9%85-%db%8c%d8%b2%d8%af/feed");
            loadingForm.Show(this);
            backgroundWorker1.RunWorkerAsync();
        }

        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            Uri link;
            // The selected row's index picks its link from linkList; only an absolute http or
            // https URI is handed to the shell to open, and anything else is ignored.
            if (Uri.TryCreate(linkList[listView1.SelectedIndices[0]].ToString(), UriKind.Absolute, out link)
                && (link.Scheme == Uri.UriSchemeHttp || link.Scheme == Uri.UriSchemeHttps))
                System.Diagnostics.Process.Start(link.AbsoluteUri);
        }

        /// <summary>
        /// Collects items already seen into duplicateItemList and removes them only after the loop,
        /// because changing lv.Items while foreach enumerates it would break the enumeration.
        /// </summary>
        private void removeDuplicateItemFromListView(ListView lv)
        {
            List<ListViewItem> uniqueItemList = new List<ListViewItem>();
            List<ListViewItem> duplicateItemList = new List<ListViewItem>();
            foreach (ListViewItem lvItem in lv.Items)
            {
                if (uniqueItemList.Contains(lvItem))
                {
                    //اگر تکراری باشد
                    duplicateItemList.Add(lvItem);
                }
                else
                    uniqueItemList.Add(lvItem);
            }
            foreach (ListViewItem lvItem in duplicateItemList)
            {
                lv.Items.Remove(lvItem);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread and touches no controls; it only stores the parsed
        /// document, and any exception reaches the completion handler as e.Error.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            string feedsUrl = "http://jobfeeds.example/category/agahi-estekhdam/feed";
            doc = loadFeed(feedsUrl);
        }
        /// <summary>
        /// Called on the UI thread after a successful load; appends every item of doc to listView1,
        /// storing its categories and link at the same index, then closes the loading form.
        /// </summary>
        void showFeed()
        {
            PersianCalendar pc = new PersianCalendar();
            var post = from element in doc.Elements("rss").Elements("channel").Elements("item")
                       select new
                       {
                           Title = (string)element.Element("title") ?? "",
                           Link = (string)element.Element("link") ?? "",
                           Description = (string)element.Element("description") ?? "",
                           PubDate = element.Element("pubDate").Value,
                           Category = (from category in element.Elements("category")
                                       select category).ToList()              //لیست دسته بندی های هر لینک
                       };
            foreach (var item in post)
            {
                DateTime localPublishDate = DateTime.Parse(item.PubDate);
                ListViewItem row = listView1.Items.Add(item.Title);
                // The month is padded to two digits here but the day is not, so month 3, day 5
                // shows as year/03/5.
                row.SubItems.Add(pc.GetYear(localPublishDate) + "/" + string.Format("{0:00}", pc.GetMonth(localPublishDate)) + "/" + pc.GetDayOfMonth(localPublishDate));
                categoryList.Add(item.Category);                                              //دسنه بندی دخیره می شود
                linkList.Add(item.Link);                                                      // آدرس مورد نظر ذخیره می شود
            }
            loadingForm.Close();
        }
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            loadingForm.BringToFront();
            Application.DoEvents();
        }

        /// <summary>
        /// Runs on the UI thread, so it may update controls; on error it closes the loading form
        /// and leaves the list empty, otherwise showFeed fills the list.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
                loadingForm.Close();
            else
                showFeed();
        }
    }
}
