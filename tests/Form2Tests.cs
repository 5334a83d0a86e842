/*
 * xUnit tests that show Form2 on the shared UI thread and pump messages with Ui.WaitFor, since its
 * items arrive after Show returns. They expect a form named FormLoading to be open while loading
 * and gone afterwards, the feed's titles with a date in the second column, searches narrowed by
 * checked items in three lists, and an empty list when the feed host can't be reached.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BrabeTra.Tests
{
    public class Form2Tests
    {
        [Fact]
        public void ShowsTheLoadingFormThenTheGeneralFeedsItemsWithTheirSolarDates()
        {
            string[] feed = Ui.FeedTitles();
            Ui.Run(() =>
            {
                using (var form = new Form2())
                {
                    form.Show();
                    var list = (ListView)form.Controls["listView1"];
                    // Checked right after Show, before any pumping, so the loading form must
                    // already be open.
                    Assert.NotNull(Application.OpenForms["FormLoading"]);
                    Ui.WaitFor(() => list.Items.Count > 0);
                    Assert.Null(Application.OpenForms["FormLoading"]);
                    Assert.Equal(feed, Ui.Titles(list));
                    // One expected second-column text per feed item in order, each a day earlier
                    // than the one before.
                    Assert.Equal(new[] { "1405/09/19", "1405/09/18", "1405/09/17", "1405/09/16", "1405/09/15", "1405/09/14", "1405/09/13" },
                        list.Items.Cast<ListViewItem>().Select(x => x.SubItems[1].Text));
                }
            });
        }

        [Fact]
        public void SearchKeepsTheCheckedProvincesAdsOfTheCheckedJobAndEducation()
        {
            Ui.Run(() =>
            {
                using (var form = new Form2())
                {
                    form.Show();
                    var list = (ListView)form.Controls["listView1"];
                    Ui.WaitFor(() => list.Items.Count > 0);
                    Check(form, "checkedListBox1", "تهران");
                    Check(form, "checkedListBox1", "خراسان رضوی");
                    Check(form, "checkedListBox2", "استخدام برنامه نويس");
                    ((Button)form.Controls["button1"]).PerformClick();
                    // Two titles match this search; checking an item in checkedListBox3 below
                    // narrows it to one, so each checked list adds a condition.
                    Assert.Equal(new[] { "استخدام برنامه نویس در تهران", "استخدام برنامه نویس در مشهد" }, Ui.Titles(list));
                    Check(form, "checkedListBox3", "لیسانس");
                    ((Button)form.Controls["button1"]).PerformClick();
                    Assert.Equal(new[] { "استخدام برنامه نویس در تهران" }, Ui.Titles(list));
                }
            });
        }

        [Fact]
        public void WhenTheFeedsCantBeReachedClosesTheLoadingFormAndSearchShowsNothing()
        {
            Ui.Run(() => Ui.Unreachable(@"jobfeeds\.example", () =>
            {
                using (var form = new Form2())
                {
                    form.Show();
                    var list = (ListView)form.Controls["listView1"];
                    // Waits for the loading form to close rather than for items, since none arrive
                    // when the feed fails.
                    Ui.WaitFor(() => Application.OpenForms["FormLoading"] == null);
                    Assert.Empty(list.Items);
                    Check(form, "checkedListBox1", "تهران");
                    ((Button)form.Controls["button1"]).PerformClick();
                    Assert.Empty(list.Items);
                }
            }));
        }

        static void Check(Form form, string list, string item)
        {
            var box = (CheckedListBox)form.Controls[list];
            // Item text not in the list makes IndexOf return -1, and SetItemChecked then throws,
            // failing the test.
            box.SetItemChecked(box.Items.IndexOf(item), true);
        }
    }
}
