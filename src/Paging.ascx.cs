/*
 * Pages through a table for a host page: buttons and a page-size list change the page state, then
 * raise events that the host handles. The current page, page size and row total live in hidden
 * fields, sqlWhere in ViewState, and the other query settings in plain properties. A navigation
 * handler writes the new page number into HFcurrentPageNum before raising its event, so a
 * subscriber calling GetData gets that page. GetData also refreshes the total through GetSum,
 * which SumPageNum and SetBtnPagingState depend on, so GetData should run before
 * SetBtnPagingState.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using BLL;

public partial class Admin_UserControls_Paging : System.Web.UI.UserControl
{
    /// <summary>
    /// 当前页码
    /// </summary>
    public int currentPageNum 
    {
        get 
        {
            // int.Parse throws on an empty or non-numeric field, so the hidden field must hold a
            // number before the first read.
            return int.Parse(HFcurrentPageNum.Value);
        }
        set 
        {
            HFcurrentPageNum.Value = value.ToString();
        }
    }
    /// <summary>
    /// 每页记录数
    /// </summary>
    public int pageSize
    {
        get
        {
            return Convert.ToInt32(HFPageSize.Value);
        }
        set
        {
            // Setting also selects the matching entry in pSize, keeping the dropdown and the
            // hidden field in step.
            pSize.SelectedValue = value.ToString();
            HFPageSize.Value = value.ToString();
        }
    }
    /// <summary>
    /// 数据表名
    /// </summary>
    public string tableName
    {
        // Unlike sqlWhere, this and the other auto-properties are not kept across postbacks, so
        // they must be set again on each request before GetData.
        get;
        set;
    }
    /// <summary>
    /// where语句
    /// </summary>
    public string sqlWhere
    {
        get
        {
            // ViewState keeps the filter across postbacks, and an unset value reads as an empty
            // string rather than null.
            return (ViewState["sqlWhere"] as string) ?? string.Empty;
        }
        set 
        {
            ViewState["sqlWhere"] = value;
        }
    }
    /// <summary>
    /// 必须是主键字段
    /// </summary>
    public string keyFiled
    {
        get;
        set;
    }
    /// <summary>
    /// 排序字段
    /// </summary>
    public string selFiled
    {
        get;
        set;
    }
    /// <summary>
    /// 表字段
    /// </summary>
    public string showField
    {
        get;
        set;
    }
    /// <summary>
    /// 记录总数
    /// </summary>
    public int sums 
    {
        get 
        {
            return Convert.ToInt32(HFSums.Value);
        }
        set 
        {
            HFSums.Value = value.ToString();
        }
    }
    /// <summary>
    /// 总页数
    /// </summary>
    public int SumPageNum 
    {
        get 
        {
            // Rounds up: 25 rows at 10 per page give 25/10 = 2 plus 1 = 3 pages, 20 rows give
            // exactly 2, and 0 rows give 0.
            if (sums % pageSize != 0 )
            {
                return (sums / pageSize + 1);
            }
            else
            {
                return (sums / pageSize);
            }
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        #region 注册事件
        // Wired on every load, postbacks included, because delegate subscriptions are not kept
        // between requests.
        btnFirstPage.Click += new System.Web.UI.ImageClickEventHandler(btnFirstPage_Click);
        btnNaxtPage.Click += new ImageClickEventHandler(btnNaxtPage_Click);
        btnPrePage.Click += new ImageClickEventHandler(btnPrePage_Click);
        btnLastPage.Click += new ImageClickEventHandler(btnLastPage_Click);
        btnPages.Click += new ImageClickEventHandler(btnPages_Click);
        pSize.SelectedIndexChanged += new EventHandler(pSize_SelectedIndexChanged);
        #endregion
    }
    #region 设置按钮状态
    public void SetBtnPagingState()
    {
        // One page, or none when no rows match, disables all navigation.
        if (SumPageNum <= 1) 
        {
            btnFirstPage.Enabled = false;
            btnPrePage.Enabled = false;
            btnNaxtPage.Enabled = false;
            btnLastPage.Enabled = false;
            btnPages.Enabled = false;
        }
        else if (currentPageNum == 1)
        {
            // On the first page only backward moves are disabled.
            btnFirstPage.Enabled = false;
            btnPrePage.Enabled = false;
            btnNaxtPage.Enabled = true;
            btnLastPage.Enabled = true;
            btnPages.Enabled = true;
        }
        else if (currentPageNum == SumPageNum)
        {
            // On the last page only forward moves are disabled.
            btnFirstPage.Enabled = true;
            btnPrePage.Enabled = true;
            btnNaxtPage.Enabled = false;
            btnLastPage.Enabled = false;
            btnPages.Enabled = true;
        }
        else
        {
            btnPrePage.Enabled = true;
            btnNaxtPage.Enabled = true;
            btnFirstPage.Enabled = true;
            btnLastPage.Enabled = true;
            btnPages.Enabled = true;
        }
        // This overrides the jump state set above: with 10 rows or fewer, the size list, page box
        // and jump button are all off whatever the page count, for example 8 rows at 5 per page
        // give 2 pages but no jump.
        if (sums <= 10)
        {
            pSize.Enabled = false;
            txtpages.Disabled = true;
            btnPages.Enabled = false;
        }
        else
        {
            pSize.Enabled = true;
            txtpages.Disabled = false;
            btnPages.Enabled = true;
        }
    }
    #endregion

    #region 委托事件

    /// <summary>
    /// Each event fires only when it has a subscriber and the page actually changes; otherwise the
    /// click does nothing.
    /// </summary>
    public delegate void DelegateFirstPage(object sender, EventArgs e);

    public event DelegateFirstPage FirstClick;

    public delegate void DelegateNextPage(object sender, EventArgs e);
    public event DelegateNextPage EventNextClick;

    public delegate void DelegatePrePage(object sender, EventArgs e);
    public event DelegatePrePage EventPreClick;

    public delegate void DelegateLastPage(object sender, EventArgs e);
    public event DelegateLastPage EventLastClick;

    public delegate void DelegateGetPage(object sender, EventArgs e);

    public event DelegateGetPage EventGetClick;

    public delegate void DelegatePageSize(object sender, EventArgs e);
    public event DelegatePageSize EventPageSizeClick;
    #region 首页事件

    
    protected void OnClick(EventArgs e)
    {
        // The page is set to 1 before raising, so the subscriber already sees the new page.
        if (FirstClick != null&&this.currentPageNum!=1)
        {
            HFcurrentPageNum.Value = "1";
            FirstClick(this, e);
        }
    }

    #endregion

    #region 首页点击事件按钮事件
    protected void btnFirstPage_Click(object sender, EventArgs e)
    {
        OnClick(e);
    }
    #endregion

    #region 下一页按钮事件
    protected void btnNaxtPage_Click(object sender, EventArgs e)
    {
        // On the last page this is a no-op; otherwise the page goes up by one before the event.
        if (this.EventNextClick != null && this.currentPageNum != this.SumPageNum)
        {
            HFcurrentPageNum.Value = (this.currentPageNum+1).ToString();
            this.EventNextClick(this, e);
        }

    }
    #endregion

    #region 上一页按钮事件
    protected void btnPrePage_Click(object sender, EventArgs e)
    {
        if (EventPreClick != null && this.currentPageNum != 1)
        {
            HFcurrentPageNum.Value = (this.currentPageNum - 1).ToString();
            this.EventPreClick(this, e);
        }
    }
    #endregion

    #region Last事件
    protected void btnLastPage_Click(object sender, EventArgs e)
    {
        if (EventLastClick != null && this.currentPageNum != this.SumPageNum)
        {
            // Jumps straight to the count SumPageNum derives from the stored total.
            HFcurrentPageNum.Value = this.SumPageNum.ToString();
            this.EventLastClick(this, e);
        }
    }
    #endregion

    #region 跳转事件
    protected void btnPages_Click(object sender, EventArgs e)
    {
        string n = txtpages.Value.Trim();
        int page;
        // Empty or non-numeric text, or no subscriber, leaves the page where it is.
        if (n != "" && EventGetClick != null && int.TryParse(n, out page))
        {
            // Input is clamped to 1..SumPageNum.
            if (page >= this.SumPageNum)
            {
                // With 5 pages, 9 stores 5, -2 and 0 store 1, and 3 stores 3.
                this.HFcurrentPageNum.Value = this.SumPageNum.ToString();
            }
            else if (page <= 0)
            {
                this.HFcurrentPageNum.Value = "1";
            }
            else
            {
                this.HFcurrentPageNum.Value = n;
            }
            this.EventGetClick(this, e);
            // The box is emptied only after a successful jump.
            txtpages.Value = "";
        }
    }
    #endregion

    #region PageSize改变触发
    protected void pSize_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.EventPageSizeClick != null)
        {
            // The new size is stored first so SumPageNum uses it when clamping: 45 rows on page 5
            // at 10 per page, switched to 20, give 3 pages and move to page 3.
            this.pageSize = Convert.ToInt32(pSize.SelectedValue);
            if (this.currentPageNum > this.SumPageNum)
            {
                this.currentPageNum = this.SumPageNum;
            }
            EventPageSizeClick(this, e);
        }
    }
    #endregion
    #region 公共方法
    public System.Data.DataTable GetData()
    {
        try
        {
            // Uses the page and size from the hidden fields, then GetSum refreshes the total for
            // the current filter.
            System.Data.DataTable newDT = ComClassManager.GetPageingData(this.currentPageNum, this.pageSize, this.sqlWhere, this.keyFiled, this.selFiled, this.tableName, this.showField);
            GetSum();
            if (newDT.Rows.Count != 0)
            {
                // QD is shown only when the fetched page has rows.
                this.QD.Visible = true;
            }
            else
            {
                this.QD.Visible = false;
            }
            return newDT;
        }
        catch
        {
            throw;
        }
    }

    public void GetSum()
    {
        try
        {
            // Stored in HFSums, so later page counts and clamps on postback use this total.
            sums=ComClassManager.GetPageingSum(this.tableName,this.sqlWhere);
        }
        catch
        {
            throw;
        }
    }
    #endregion

    #endregion

}
