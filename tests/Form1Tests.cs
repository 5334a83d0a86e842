/*
 * xUnit tests that run Form1 on the shared UI thread via Ui.Run and compare its controls with XML
 * under the stubs folder. They cover the feed's titles, the app data's lists, buttons and link,
 * behaviour when one host is routed somewhere unreachable, and settings surviving a close and
 * reopen. Controls are found by their designer names through form.Controls, so renaming one in
 * InitializeComponent breaks these lookups.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BrabeTra.Tests
{
    public class Form1Tests
    {
        [Fact]
        public void ListsTheGeneralFeedsTitlesOnceEachInFeedOrder()
        {
            string[] feed = Ui.FeedTitles();
            // The stub feed must contain a repeated title, otherwise the distinct checks below
            // would pass without any duplicate being removed.
            Assert.NotEqual(feed.Length, feed.Distinct().Count());
            Ui.Run(() =>
            {
                using (var form = new Form1())
                {
                    form.Show();
                    Assert.Equal(feed.Distinct(), Ui.Titles((ListView)form.Controls["listView1"]));
                    // The public list must be deduplicated too, not just the rows shown.
                    Assert.Equal(feed.Distinct(), form.showTitleList.Cast<string>());
                }
            });
        }

        [Fact]
        public void HoldsTheAppServersJobsProvincesButtonsAndLink()
        {
            Ui.Run(() =>
            {
                using (var form = new Form1())
                {
                    form.Show();
                    // Expected values are the title attributes of each app stub file, in file
                    // order.
                    Assert.Equal(Titles("mashagel.xml", "Mashagel"), ((CheckedListBox)form.Controls["checkedListBox1"]).Items.Cast<string>());
                    Assert.Equal(Titles("ostan.xml", "Ostan"), ((CheckedListBox)form.Controls["checkedListBox2"]).Items.Cast<string>());
                    Assert.Equal(Titles("button.xml", "Button"), form.Controls["flowLayoutPanel1"].Controls.Cast<Control>().Select(x => x.Text));
                    Assert.Equal(Ui.Stub("app/link.xml").Descendants("Link").Single().Attribute("url").Value, form.Controls["linkLabel1"].Text);
                }
            });
        }

        [Fact]
        public void ShowsWhatItCanReachWhenTheFeedsOrTheAppServerAreDown()
        {
            Ui.Run(() =>
            {
                // This pattern sends the feed host past the proxy, so the list view stays empty
                // while the app data still loads.
                Ui.Unreachable(@"jobfeeds\.example", () =>
                {
                    using (var form = new Form1())
                    {
                        form.Show();
                        Assert.Empty(((ListView)form.Controls["listView1"]).Items);
                        Assert.Equal(Titles("ostan.xml", "Ostan"), ((CheckedListBox)form.Controls["checkedListBox2"]).Items.Cast<string>());
                    }
                });
                // Without the s this pattern does not match the feed host; it cuts off the app
                // data instead, and the swallowed error in Form1_Load leaves the province list
                // empty while the feed still loads.
                Ui.Unreachable(@"jobfeed\.example", () =>
                {
                    using (var form = new Form1())
                    {
                        form.Show();
                        Assert.Equal(Ui.FeedTitles().Distinct(), Ui.Titles((ListView)form.Controls["listView1"]));
                        Assert.Empty(((CheckedListBox)form.Controls["checkedListBox2"]).Items);
                    }
                });
            });
        }

        [Fact]
        public void RestoresTheBalloonIntervalAndProvincesItSavedOnClosing()
        {
            Ui.Run(() =>
            {
                // With no saved file the first form starts from defaults, so the second form's
                // values can only come from the close.
                File.Delete(Path.Combine(Application.UserAppDataPath, "settings.xml"));
                using (var form = new Form1())
                {
                    form.Show();
                    ((CheckBox)form.Controls["checkBox1"]).Checked = true;
                    ((ComboBox)form.Controls["comboBox1"]).SelectedIndex = 2;
                    ((CheckedListBox)form.Controls["checkedListBox2"]).SetItemChecked(1, true);
                    ((CheckedListBox)form.Controls["checkedListBox2"]).SetItemChecked(2, true);
                    // Close raises FormClosing, which writes the settings file that the second
                    // form reads.
                    form.Close();
                }
                using (var form = new Form1())
                {
                    form.Show();
                    Assert.True(((CheckBox)form.Controls["checkBox1"]).Checked);
                    Assert.Equal(2, ((ComboBox)form.Controls["comboBox1"]).SelectedIndex);
                    // Items 1 and 2 were checked, so Skip(1).Take(2) of the province titles is
                    // expected.
                    Assert.Equal(Titles("ostan.xml", "Ostan").Skip(1).Take(2), ((CheckedListBox)form.Controls["checkedListBox2"]).CheckedItems.Cast<string>());
                }
            });
        }

        /// <summary>
        /// Collects the title attribute of every element with the given name in an app stub file.
        /// </summary>
        static string[] Titles(string file, string element)
        {
            return Ui.Stub("app/" + file).Descendants(element).Select(x => x.Attribute("title").Value).ToArray();
        }
    }
}
