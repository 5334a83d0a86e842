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
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(579, 470);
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
            refreshFeed();
        }

        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            openLink(showUrlList[listView1.SelectedIndices[0]].ToString());
        }
    }
}
