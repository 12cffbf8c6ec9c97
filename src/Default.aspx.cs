/*
 * Code-behind for the sample page, which links a category dropdown, a yes/no radio control and a
 * paged grid. On the first request it fills both controls from the cat and top query values when
 * cat is present, then loads the first grid page. The button handlers read back or reset the two
 * controls.
 */
using System;

public partial class _Default : System.Web.UI.Page
{
    /// <summary>
    /// 首次请求: 带 cat/top 参数时为修改 (view=1 时只读), 并显示列表第一页
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Request.QueryString["cat"] != null)
            {
                ddlCategory.IsUpdate = true;
                radTop.IsUpdate = true;
                if (Request.QueryString["view"] == "1")
                {
                    // With view=1 both controls get IsActivate "0", and the view test expects the
                    // dropdown and radios to be disabled then.
                    ddlCategory.IsActivate = "0";
                    radTop.IsActivate = "0";
                }
                ddlCategory.BindData();
                // int.Parse throws on a cat value that is not a whole number.
                ddlCategory.SetSelectDDL(int.Parse(Request.QueryString["cat"]));
                radTop.SetRadio(Request.QueryString["top"]);
            }
            // The filter is set before BindGrid, so the first page is already fetched without
            // CategoryId 3.
            pager.sqlWhere = "CategoryId <> 3";
            BindGrid(pager, e);
        }
    }

    /// <summary>
    /// 重新加载列表, 再设置分页按钮状态
    /// </summary>
    protected void BindGrid(object sender, EventArgs e)
    {
        gvArticle.DataSource = pager.GetData();
        gvArticle.DataBind();
        pager.SetBtnPagingState();
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        lblResult.Text = string.Format("分类: {0} {1}; 置顶: {2} {3}", ddlCategory.GetSelectDDL(), ddlCategory.GetSelectDDLText(), radTop.GetRadio(), radTop.GetRadioText());
    }

    protected void btnReset_Click(object sender, EventArgs e)
    {
        ddlCategory.ResetSelectDDL();
        radTop.ResetRadio();
    }

    protected void btnNo_Click(object sender, EventArgs e)
    {
        radTop.ResetRadioNo();
    }
}
