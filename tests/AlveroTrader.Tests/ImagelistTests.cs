/*
 * Checks the shared static image lists: the main list's count, a set of keys and the 16 by 16
 * image size, and the three-image notifications list.
 */
using System.Drawing;
using Alvero.Trader.Shared.Imagelist;
using Xunit;

namespace AlveroTrader.Tests
{
    public class ImagelistTests
    {
        [Fact]
        public void ImagelistHoldsItsKeysAsImages()
        {
            var list = CustomImageList.Imagelist;
            // The count pins the whole list, so adding or removing an image breaks this assertion.
            Assert.Equal(108, list.Images.Count);
            foreach (string key in new[] { "feed", "Charts", "Charts_o", "chartline", "chartlineadd", "book_open", "page_find", "chart_line_find" })
            {
                Assert.True(list.Images.ContainsKey(key), key);
            }
            Image image = list.Images["feed"];
            Assert.Equal(new Size(16, 16), image.Size);
            Assert.Equal(3, CustomImageList.Notifications.Images.Count);
            Assert.NotNull(CustomImageList.Notifications.Images["1"]);
        }
    }
}
