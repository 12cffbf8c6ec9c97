/*
 * xUnit tests that drive the sample page over HTTP through WebPage and check how the category
 * dropdown and the yes/no radio control render and post back. Values are read back from the
 * returned HTML, so a disabled or unchecked field shows up as a missing key, not an empty value.
 * The tests share one running site through the "site" collection.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// 下拉框 (DDLControl) 和单选框 (RadioControl), 经示例页
/// </summary>
[Collection("site")]
public class ControlTests
{
    private static WebPage FollowGridLink(string text)
    {
        var list = WebPage.Get("Default.aspx");
        // The href of the first grid link with the given text is decoded from HTML entities such
        // as &amp; before it is requested.
        return WebPage.Get(WebUtility.HtmlDecode(Regex.Match(list.Html, "href=\"([^\"]*)\">" + text + "<").Groups[1].Value));
    }

    [Fact]
    public void NewFormListsKeptRowsAfterPleaseSelectWithDefaultSelected()
    {
        var page = WebPage.Get("Default.aspx");
        Assert.Matches("<option value=\"0\">--请选择--</option>\\s*<option value=\"1\">新闻</option>\\s*<option selected=\"selected\" value=\"2\">公告</option>\\s*</select>", page.Html);
    }

    [Fact]
    public void NewFormShowsRadioLabelsAndDefault()
    {
        var page = WebPage.Get("Default.aspx");
        Assert.Equal(("是", "否", "1"), (page.Form["radTop$isTxt"], page.Form["radTop$noTxt"], page.Form["isUse"]));
    }

    [Fact]
    public void SubmitShowsChosenValuesAndTexts()
    {
        var page = WebPage.Get("Default.aspx").Post("ddlCategory$ddl=1", "isUse=0", "btnSubmit=提交");
        Assert.Contains("分类: 1 新闻; 置顶: 0 否", page.Html);
    }

    [Fact]
    public void SubmitWithNothingChosenShowsPleaseSelectAndEmptyRadio()
    {
        var page = WebPage.Get("Default.aspx").Post("ddlCategory$ddl=0", "isUse", "btnSubmit=提交");
        // Sending isUse with no value removes the field, as a browser does when no radio is
        // checked, so both radio outputs are empty and the text ends right before a tag.
        Assert.Contains("分类: 0 --请选择--; 置顶:  <", page.Html);
    }

    [Fact]
    public void EditLinkListsEveryRowAndSelectsTheRecordsValues()
    {
        var page = FollowGridLink("编辑");
        Assert.Contains("<option value=\"3\">停用</option>", page.Html);
        Assert.Equal(("1", "0"), (page.Form["ddlCategory$ddl"], page.Form["isUse"]));
    }

    [Fact]
    public void EditTakesTrueAndFalseAndClearsBothRadiosOnOtherValues()
    {
        Assert.Equal("1", WebPage.Get("Default.aspx?cat=3&top=True").Form["isUse"]);
        Assert.Equal("0", WebPage.Get("Default.aspx?cat=3&top=FALSE").Form["isUse"]);
        // A top value other than true or false, in any letter case, leaves neither radio checked,
        // so isUse is not posted.
        Assert.DoesNotContain("isUse", WebPage.Get("Default.aspx?cat=3&top=2").Form.Keys);
    }

    [Fact]
    public void ResetPutsBackPleaseSelectAndClearsRadios()
    {
        var page = WebPage.Get("Default.aspx").Post("btnReset=重置");
        Assert.Equal("0", page.Form["ddlCategory$ddl"]);
        Assert.DoesNotContain("isUse", page.Form.Keys);
    }

    [Fact]
    public void ChooseNoChecksNo()
    {
        Assert.Equal("0", WebPage.Get("Default.aspx").Post("btnNo=选否").Form["isUse"]);
    }

    [Fact]
    public void ViewLinkDisablesDropdownAndRadios()
    {
        var page = FollowGridLink("查看");
        Assert.DoesNotContain("ddlCategory$ddl", page.Form.Keys);
        Assert.DoesNotContain("isUse", page.Form.Keys);
        Assert.Equal(3, Regex.Matches(page.Html, "disabled=\"disabled\"").Count);
    }
}
