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
            string[] feed = Ui.Stub("ads.xml").Descendants("item").Select(x => x.Element("title").Value).ToArray();
            Assert.NotEqual(feed.Length, feed.Distinct().Count());
            Ui.Run(() =>
            {
                using (var form = new Form1())
                {
                    form.Show();
                    Assert.Equal(feed.Distinct(), Ui.Titles((ListView)form.Controls["listView1"]));
                    Assert.Equal(feed.Distinct(), form.showTitleList.Cast<string>());
                }
            });
        }
    }
}
