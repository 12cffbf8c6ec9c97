/*
 * SiteFixture starts the site once for the "site" test collection by running start.sh on a free
 * local port. WebPage wraps each HTML response and parses the fields a browser would post, so
 * tests can post back with a few changes. Post resends the parsed form to the page's form action.
 * Click adds the .x and .y fields a browser sends for an image button, and Ids reads row numbers
 * from the titles.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// 用 README 的启动命令 (start.sh) 在自己的端口上启动站点, 结束时停止整个进程树
/// </summary>
public class SiteFixture : IDisposable
{
    /// <summary>
    /// This is static so WebPage can reach the single client; the fixture constructor sets it
    /// before any test in the collection runs.
    /// </summary>
    public static HttpClient Client;
    private readonly Process site;

    public SiteFixture()
    {
        // Binding to port 0 lets the OS choose a free port, which is released right away so the
        // site can listen on it.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        string root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "start.sh"))) root = Path.GetDirectoryName(root);
        var start = new ProcessStartInfo("bash", "start.sh") { WorkingDirectory = root };
        start.Environment["PORT"] = port.ToString();
        site = Process.Start(start);
        Client = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:" + port + "/") };
        // This polls every 500 ms for up to two minutes; connection errors surface as
        // AggregateException from .Result and only mean the site is not ready yet.
        for (var until = DateTime.Now.AddMinutes(2); ; Thread.Sleep(500))
        {
            try { if (Client.GetAsync("Default.aspx").Result.IsSuccessStatusCode) break; }
            catch (AggregateException) { }
            if (DateTime.Now > until) { Dispose(); throw new TimeoutException("站点未启动"); }
        }
    }

    public void Dispose()
    {
        // Kill(true) also ends the child processes started by the script.
        site.Kill(true);
    }
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<SiteFixture> { }

/// <summary>
/// 一次响应的页面; Form 是浏览器回发的字段 (隐藏域, 文本框, 选中的单选框, 下拉框的选中项), 不含禁用的
/// </summary>
public class WebPage
{
    public readonly string Html;
    public readonly Dictionary<string, string> Form = new Dictionary<string, string>();
    private readonly Uri url;

    private WebPage(Uri url, string html)
    {
        this.url = url;
        Html = html;
        // A select takes the value of its option marked selected, or else its first option. Hidden
        // and text inputs are always kept, and radios only when checked. Any element with a
        // disabled attribute is skipped, as a browser would skip it.
        foreach (Match m in Regex.Matches(html, @"<input\b([^>]*)>|<select\b([^>]*)>(.*?)</select>", RegexOptions.Singleline))
        {
            string tag = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value, name = Attr(tag, "name");
            if (name == null || Attr(tag, "disabled") != null) continue;
            string type = Attr(tag, "type");
            if (!m.Groups[1].Success)
            {
                var options = Regex.Matches(m.Groups[3].Value, "<option\\b[^>]*>");
                Form[name] = Attr((options.FirstOrDefault(o => o.Value.Contains("selected=")) ?? options[0]).Value, "value");
            }
            else if (type == "hidden" || type == "text" || type == "radio" && Attr(tag, "checked") != null)
                Form[name] = Attr(tag, "value") ?? "";
        }
    }

    private static string Attr(string tag, string name)
    {
        var m = Regex.Match(tag, @"\s" + name + "=\"([^\"]*)\"");
        return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
    }

    public static WebPage Get(string path)
    {
        var response = SiteFixture.Client.GetAsync(path).Result;
        return new WebPage(response.RequestMessage.RequestUri, response.EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result);
    }

    /// <summary>
    /// 回发: "名=值" 改变或加入一个字段, 只有 "名" 时去掉它
    /// </summary>
    public WebPage Post(params string[] changes)
    {
        var form = new Dictionary<string, string>(Form);
        foreach (string change in changes)
        {
            string[] pair = change.Split('=', 2);
            if (pair.Length == 1) form.Remove(pair[0]); else form[pair[0]] = pair[1];
        }
        // The form's action is resolved against this page's URL, so a relative action posts back
        // to the same page.
        var target = new Uri(url, Attr(Regex.Match(Html, "<form\\b[^>]*>").Value, "action"));
        var response = SiteFixture.Client.PostAsync(target, new FormUrlEncodedContent(form)).Result;
        return new WebPage(target, response.EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result);
    }

    /// <summary>
    /// 点击分页控件的图片按钮
    /// </summary>
    public WebPage Click(string button, params string[] changes)
    {
        return Post(changes.Concat(new[] { "pager$" + button + ".x=1", "pager$" + button + ".y=1" }).ToArray());
    }

    /// <summary>
    /// 列表中各行的 Id (取自标题 "文章N")
    /// </summary>
    public int[] Ids => Regex.Matches(Html, "文章(\\d+)").Select(m => int.Parse(m.Groups[1].Value)).ToArray();
}
