using System.Collections.Generic;
using System.Linq;
using DigiBook;
using Util.DB.Entity;
using Xunit;

namespace DigiBookUI.Tests
{
    // The shelf's rules that run without creating the WPF control.
    public class ShelfRulesTests
    {
        static List<Book> Store() => Enumerable.Range(1, 30).Select(i => new Book
        {
            Uuid = "b" + i,
            TextbookEdition = i % 2 == 0 ? "人教" : "粤教",
            Publisher = i % 2 == 0 ? "人民教育出版社" : "广东教育出版社",
            Period = i <= 20 ? "初中" : "高中",
            Subject = i % 3 == 0 ? "数学" : "语文",
            Grade = "七年级"
        }).ToList();

        [Fact]
        public void BookStorePageTakesItsSliceAndCountsAllMatches()
        {
            // a store page is the page-th slice of pageSize matches; the count is of all matches (30 books, 12 a page: page 3 holds the last 6)
            var page = ucLocNetBookStore.FilterAndPage(Store(), new Dictionary<string, object>(), 3, 12, out int count);
            Assert.Equal(30, count);
            Assert.Equal(new[] { "b25", "b26", "b27", "b28", "b29", "b30" }, page.Select(b => b.Uuid));
        }

        [Fact]
        public void BookStoreFiltersCombine()
        {
            // fuzzy matches the edition or the publisher; period/subject must be equal
            var f = new Dictionary<string, object> { ["fuzzy"] = "人教", ["period"] = "初中", ["subject"] = "数学" };
            var page = ucLocNetBookStore.FilterAndPage(Store(), f, 1, 12, out int count);
            Assert.Equal(new[] { "b6", "b12", "b18" }, page.Select(b => b.Uuid));
            Assert.Equal(3, count);
            ucLocNetBookStore.FilterAndPage(Store(), new Dictionary<string, object> { ["fuzzy"] = "广东" }, 1, 12, out count);
            Assert.Equal(15, count);
        }

        [Fact]
        public void SearchBrakerLetsOneCallThroughPerInterval()
        {
            // the search runs at most once an interval: a call within 500 ms of the last one that passed is held back; interval 0 holds none
            var b = new Braker(500);
            Assert.False(b.Intercept());
            Assert.True(b.Intercept());
            Assert.False(new Braker(0).Intercept());
        }
    }
}
