/*
 * xUnit tests for the paging control on the sample page. They post its image buttons, the jump box
 * and the page-size dropdown, then check the "共N条 第x/y页" status text, the row Ids shown and which
 * buttons render as disabled. The expected Ids follow from the filtered, sorted data given in the
 * class summary.
 */
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// 分页控件 (Paging), 经示例页: 条件 CategoryId &lt;&gt; 3 留下 12 行, 按 CategoryId 再按 Id 排序, 每页 5 行
/// </summary>
[Collection("site")]
public class PagingTests
{
    private static void AssertPage(WebPage page, string state, params int[] ids)
    {
        Assert.Contains(state, page.Html);
        Assert.Equal(ids, page.Ids);
    }

    private static string[] Disabled(WebPage page)
    {
        // This collects, in page order, the names of pager controls whose tag has the
        // aspNetDisabled class; the pattern only matches when name comes before class in the tag.
        return Regex.Matches(page.Html, "name=\"pager\\$(\\w+)\"[^>]*class=\"aspNetDisabled\"").Select(m => m.Groups[1].Value).ToArray();
    }

    [Fact]
    public void FirstRequestShowsFirstPageTotalAndButtonStates()
    {
        var page = WebPage.Get("Default.aspx");
        AssertPage(page, "共12条 第1/3页", 2, 4, 6, 8, 10);
        Assert.Equal(new[] { "btnFirstPage", "btnPrePage" }, Disabled(page));
    }

    [Fact]
    public void MoveButtonsReloadTheRightPageAndStopAtTheEnds()
    {
        var page = WebPage.Get("Default.aspx").Click("btnNaxtPage");
        AssertPage(page, "共12条 第2/3页", 12, 1, 3, 5, 7);
        page = page.Click("btnLastPage");
        // The last page holds the remaining 12 - 10 = 2 rows.
        AssertPage(page, "共12条 第3/3页", 9, 11);
        Assert.Equal(new[] { "btnNaxtPage", "btnLastPage" }, Disabled(page));
        // Moving past the last page, or before the first one, keeps the same page instead of
        // wrapping around.
        AssertPage(page.Click("btnNaxtPage"), "第3/3页", 9, 11);
        page = page.Click("btnPrePage");
        AssertPage(page, "第2/3页", 12, 1, 3, 5, 7);
        page = page.Click("btnFirstPage");
        AssertPage(page, "第1/3页", 2, 4, 6, 8, 10);
        AssertPage(page.Click("btnPrePage"), "第1/3页", 2, 4, 6, 8, 10);
    }

    [Fact]
    public void JumpGoesToTypedPageClampedToFirstAndLast()
    {
        var page = WebPage.Get("Default.aspx");
        AssertPage(page.Click("btnPages", "pager$txtpages=2"), "第2/3页", 12, 1, 3, 5, 7);
        AssertPage(page.Click("btnPages", "pager$txtpages=99"), "第3/3页", 9, 11);
        page = page.Click("btnNaxtPage");
        AssertPage(page.Click("btnPages", "pager$txtpages=0"), "第1/3页", 2, 4, 6, 8, 10);
        // Starting from page 2, empty or non-numeric input keeps page 2, while 0 is clamped to 1.
        AssertPage(page.Click("btnPages", "pager$txtpages="), "第2/3页", 12, 1, 3, 5, 7);
        AssertPage(page.Click("btnPages", "pager$txtpages=abc"), "第2/3页", 12, 1, 3, 5, 7);
    }

    [Fact]
    public void PageSizeShowsThatManyRowsAndPullsBackThePage()
    {
        var page = WebPage.Get("Default.aspx");
        AssertPage(page.Post("__EVENTTARGET=pager$pSize", "pager$pSize=10"), "第1/2页", 2, 4, 6, 8, 10, 12, 1, 3, 5, 7);
        // From page 3 of the 5-row pages, size 10 leaves only 2 pages, so the current page is
        // pulled back to 2.
        AssertPage(page.Click("btnLastPage").Post("__EVENTTARGET=pager$pSize", "pager$pSize=10"), "第2/2页", 9, 11);
    }

    [Fact]
    public void OnePageDisablesMoveButtonsButMoreThanTenRowsKeepJump()
    {
        var page = WebPage.Get("Default.aspx").Post("__EVENTTARGET=pager$pSize", "pager$pSize=20");
        // At 20 rows per page all 12 rows fit on one page, so all four move buttons are disabled
        // while the jump button stays enabled.
        Assert.Equal(new[] { "btnFirstPage", "btnPrePage", "btnNaxtPage", "btnLastPage" }, Disabled(page));
    }
}
