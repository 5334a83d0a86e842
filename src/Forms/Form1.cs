/*
 * Main window of the job-ads reader. On load it fills two check lists, a row of link buttons and a
 * link label from FeedManager's app data, restores saved settings, fetches the job feed into the
 * list view, then refreshes it on a timer whose period comes from the combo box. The three public
 * ArrayLists are handed to FeedManager on every refresh, and the double-click handler relies on
 * row i of the list view matching showUrlList[i]. Settings are written on closing and read back on
 * the next load.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace BrabeTra
{
    public class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Filled through FeedManager in refreshFeed; the tests read showTitleList directly, and
        /// listView1_DoubleClick indexes showUrlList by list view row, so the lists must stay in
        /// the same order.
        /// </summary>
        public ArrayList showTitleList = new ArrayList();
        public ArrayList showUrlList = new ArrayList();
        public ArrayList showCatList = new ArrayList();
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private CheckedListBox checkedListBox1;
        private CheckedListBox checkedListBox2;
        private FlowLayoutPanel flowLayoutPanel1;
        private LinkLabel linkLabel1;
        private Button button1;
        private CheckBox checkBox1;
        private ComboBox comboBox1;
        private Timer timer1;
        private NotifyIcon notifyIcon1;
        private FeedManager feedManager = new FeedManager();
        private saveProperties props = new saveProperties();
        /// <summary>
        /// Per-user settings file: Form1_Load reads it and Form1_FormClosing overwrites it.
        /// </summary>
        private string settingsFile = Path.Combine(Application.UserAppDataPath, "settings.xml");
        /// <summary>
        /// Refresh periods in minutes, indexed by comboBox1.SelectedIndex, so their order must
        /// match the combo's four items.
        /// </summary>
        private int[] intervals = { 5, 15, 30, 60 };

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            this.components = new System.ComponentModel.Container();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.checkedListBox2 = new System.Windows.Forms.CheckedListBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.button1 = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listView1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.listView1.Location = new System.Drawing.Point(12, 12);
            this.listView1.Name = "listView1";
            this.listView1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.listView1.RightToLeftLayout = true;
            this.listView1.Size = new System.Drawing.Size(367, 380);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "عنوان";
            this.columnHeader1.Width = 340;
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Location = new System.Drawing.Point(385, 12);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.ScrollAlwaysVisible = true;
            this.checkedListBox1.Size = new System.Drawing.Size(182, 132);
            this.checkedListBox1.TabIndex = 1;
            // 
            // checkedListBox2
            // 
            this.checkedListBox2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.checkedListBox2.FormattingEnabled = true;
            this.checkedListBox2.Location = new System.Drawing.Point(385, 150);
            this.checkedListBox2.Name = "checkedListBox2";
            this.checkedListBox2.ScrollAlwaysVisible = true;
            this.checkedListBox2.Size = new System.Drawing.Size(182, 132);
            this.checkedListBox2.TabIndex = 2;
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(385, 290);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(182, 20);
            this.checkBox1.TabIndex = 3;
            this.checkBox1.Text = "نمایش بالون";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Items.AddRange(new object[] {
            "هر 5 دقیقه",
            "هر 15 دقیقه",
            "هر 30 دقیقه",
            "هر 60 دقیقه"});
            this.comboBox1.Location = new System.Drawing.Point(385, 316);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(182, 21);
            this.comboBox1.TabIndex = 4;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Icon = System.Drawing.SystemIcons.Application;
            this.notifyIcon1.Text = "BrabeTra";
            this.notifyIcon1.Visible = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(385, 369);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(182, 23);
            this.button1.TabIndex = 5;
            this.button1.Text = "استخدامی های اختصاصی من";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Location = new System.Drawing.Point(12, 398);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(555, 35);
            this.flowLayoutPanel1.TabIndex = 6;
            // 
            // linkLabel1
            // 
            this.linkLabel1.Location = new System.Drawing.Point(12, 440);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(555, 20);
            this.linkLabel1.TabIndex = 7;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(579, 470);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.checkedListBox2);
            this.Controls.Add(this.checkedListBox1);
            this.Controls.Add(this.listView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BrabeTra - آخرین آگهی های استخدام";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.ResumeLayout(false);

        }
        #endregion
        public Form1()
        {
            InitializeComponent();
            // Setting the index fires SelectedIndexChanged, which gives timer1 a 5-minute interval
            // before Form1_Load starts it, even when no saved settings exist.
            comboBox1.SelectedIndex = 0;
        }

        private void refreshFeed()
        {
            feedManager.feedURL = "http://jobfeeds.example/category/agahi-estekhdam/feed";
            feedManager.feedTitles = showTitleList;
            feedManager.feedLinks = showUrlList;
            feedManager.feedCategories = showCatList;
            // On a failed read the list view is not refilled and no balloon shows; the tests
            // expect an empty list when the feed host can't be reached.
            if (!feedManager.readFeed())
                return;
            feedManager.fillFeedLists();
            // The tests expect each title only once, in feed order, after this call.
            feedManager.removeDuplicateItemFromArrayList(this);
            feedManager.fillListView(listView1, showTitleList);
            if (checkBox1.Checked && showTitleList.Count > 0)
                notifyIcon1.ShowBalloonTip(10000, "BrabeTra", showTitleList[0].ToString(), ToolTipIcon.Info);
        }

        private void openLink(string url)
        {
            Uri link;
            // Only absolute http or https URIs are opened; anything else, including an empty tag
            // or link, is ignored without a message.
            if (Uri.TryCreate(url, UriKind.Absolute, out link)
                && (link.Scheme == Uri.UriSchemeHttp || link.Scheme == Uri.UriSchemeHttps))
                System.Diagnostics.Process.Start(link.AbsoluteUri);
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            try
            {
                // Errors are swallowed so the window still opens and the feed still loads when app
                // data can't be fetched; the lists and buttons then stay empty.
                feedManager.loadAppData();
            }
            catch (Exception)
            {
            }
            feedManager.fillCheckBoxListMashagel(checkedListBox1);
            feedManager.fillCheckBoxListOstan(checkedListBox2);
            // buttons is a flat list of text and URL pairs: [A, urlA, B, urlB] gives two buttons,
            // A and B, each carrying its URL in Tag.
            for (int i = 0; i < feedManager.buttons.Count; i += 2)
            {
                Button button = new Button();
                button.AutoSize = true;
                button.Text = feedManager.buttons[i].ToString();
                button.Tag = feedManager.buttons[i + 1];
                button.Click += new System.EventHandler(this.linkButton_Click);
                flowLayoutPanel1.Controls.Add(button);
            }
            linkLabel1.Text = feedManager.adsLink;
            if (Settings.ReadSettings(settingsFile, props))
            {
                checkBox1.Checked = props.balon;
                comboBox1.SelectedIndex = props.combo;
                // Provinces are matched by item text, not index, so a saved name missing from the
                // newly loaded list is dropped.
                for (int i = 0; i < checkedListBox2.Items.Count; i++)
                    checkedListBox2.SetItemChecked(i, props.checkedOstan.Contains(checkedListBox2.Items[i].ToString()));
            }
            // The first fetch happens before the timer starts, so the list fills at once instead
            // of after the first interval.
            refreshFeed();
            timer1.Start();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            props.balon = checkBox1.Checked;
            props.combo = comboBox1.SelectedIndex;
            props.checkedOstan = checkedListBox2.CheckedItems.Cast<object>().Select(x => x.ToString()).ToArray();
            Settings.SaveSettings(settingsFile, props);
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For example, index 2 gives 30 * 60000 = 1,800,000 ms.
            timer1.Interval = intervals[comboBox1.SelectedIndex] * 60000;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            refreshFeed();
        }

        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            openLink(showUrlList[listView1.SelectedIndices[0]].ToString());
        }

        private void linkButton_Click(object sender, EventArgs e)
        {
            openLink(((Button)sender).Tag.ToString());
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            openLink(feedManager.adsLink);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            using (Form2 f2 = new Form2())
                f2.ShowDialog();
        }
    }
}
