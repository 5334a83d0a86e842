using System;
using System.Collections;
using System.Windows.Forms;

namespace BrabeTra
{
    public class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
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
        private FeedManager feedManager = new FeedManager();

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
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.checkedListBox2 = new System.Windows.Forms.CheckedListBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.button1 = new System.Windows.Forms.Button();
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
            this.ResumeLayout(false);

        }
        #endregion
        public Form1()
        {
            InitializeComponent();
        }

        private void refreshFeed()
        {
            feedManager.feedURL = "http://jobfeeds.example/category/agahi-estekhdam/feed";
            feedManager.feedTitles = showTitleList;
            feedManager.feedLinks = showUrlList;
            feedManager.feedCategories = showCatList;
            feedManager.readFeed();
            feedManager.fillListView();
            feedManager.removeDuplicateItemFromArrayList(this);
            feedManager.fillListView2(listView1, showTitleList);
        }

        private void openLink(string url)
        {
            Uri link;
            if (Uri.TryCreate(url, UriKind.Absolute, out link)
                && (link.Scheme == Uri.UriSchemeHttp || link.Scheme == Uri.UriSchemeHttps))
                System.Diagnostics.Process.Start(link.AbsoluteUri);
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            feedManager.loading1();
            feedManager.fillCheckBoxListMashagel(checkedListBox1);
            feedManager.fillCheckBoxListOstan(checkedListBox2);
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
