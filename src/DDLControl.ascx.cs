/*
 * Fills the select element ddl with rows from a table through BLL.ComClassManager.GetData, using
 * TableName, TextValue, TextFild and SqlWhere, and lets the host page read, set and reset the
 * selection. On first load IsActivate decides whether the select is disabled, and the list is
 * bound at once unless IsUpdate is true. In update mode nothing is bound until BindData is called,
 * and BindData then drops the SqlWhere filter. Every bind puts a "--请选择--" item with value "0" at
 * the top, which ResetSelectDDL selects.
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

public partial class Admin_UserControls_DDLControl : System.Web.UI.UserControl
{
    #region 配置属性

    /// <summary>
    /// 数据表名
    /// </summary>
    public string TableName
    {
        get;set;
    }

    /// <summary>
    /// 显示文本
    /// </summary>
    public string TextFild
    {
        get;set;
    }

    /// <summary>
    /// 值字段  
    /// </summary>
    public string TextValue
    {
        get;set;
    }

    /// <summary>
    /// 是否修改
    /// </summary>
    public bool IsUpdate
    {
        get;set;
    }

    /// <summary>
    /// Sql语句
    /// </summary>
    public string SqlWhere {
        get;set;
    }

    /// <summary>
    /// 默认选中
    /// </summary>
    public string DefaultSelectID {
        get;set;
    }

    public string IsActivate {
        get;set;
    }
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Only the exact string "0" disables the select; null or any other value leaves it
            // enabled.
            if (IsActivate == "0")
            {
                ddl.Disabled = true;
            }
            else
            {
                ddl.Disabled = false;
            }
            // With IsUpdate true the select stays empty after this load until BindData is called.
            if (!IsUpdate)
            {
                BindData();
            }
        }
    }
    
    #region 公共数据层方法
    /// <summary>
    /// 获取数据表公共方法
    /// </summary>
    /// <returns></returns>
    private DataTable GetData()
    {
        try
        {
            // TableName, TextValue, TextFild and SqlWhere must already be set, since they are
            // passed straight through.
            return BLL.ComClassManager.GetData(TableName, TextValue, TextFild, SqlWhere);
        }
        catch
        {
            throw;
        }
    }
    #endregion

    #region 公共方法

    /// <summary>
    /// 绑定数据
    /// </summary>
    public void BindData()
    {
        // In update mode the filter is cleared, so every row is listed and a stored value can be
        // selected even if the filter would exclude it.
        if (IsUpdate)
        {
            SqlWhere = "";
        }
        // Clearing first means a repeated call starts from an empty list.
        ddl.Items.Clear();
        ddl.DataSource = GetData();
        ddl.DataTextField = TextFild;
        ddl.DataValueField = TextValue;
        ddl.DataBind();
        // Inserted after DataBind so the placeholder sits at index 0 above the bound rows.
        ListItem li = new ListItem("--请选择--", "0");
        ddl.Items.Insert(0, li);

        // Null and empty are both skipped, leaving the list at its default selection.
        if (DefaultSelectID != "" && DefaultSelectID != null)
        {
            ddl.Value = DefaultSelectID;
        }
    }
    /// <summary>
    /// 获取选中的值
    /// </summary>
    /// <returns></returns>
    public string GetSelectDDL()
    {
        try
        {
            return ddl.Value; 
        }
        catch
        {
            throw; //引发一个现有的异常
        }
    }
    /// <summary>
    /// 获取选中的文本
    /// </summary>
    /// <returns></returns>
    public string GetSelectDDLText()
    {
        try
        {
            // Reads the item at SelectedIndex, so with the placeholder selected this returns
            // "--请选择--".
            return ddl.Items[ddl.SelectedIndex].Text; 
        }
        catch
        {
            throw; //引发一个现有的异常
        }
    }
    /// <summary>
    /// 设置选中值
    /// </summary>
    /// <param name="id"></param>
    public void SetSelectDDL(int id)
    {
        try
        {
            // The id is matched as its decimal string against the bound value field, for example
            // 12 becomes "12".
            ddl.Value = id.ToString();
        }
        catch
        {
            throw; //引发一个现有的异常
        }
    }

    /// <summary>
    /// 重置下拉菜单 默认为默认--请选择--
    /// </summary>
    public void ResetSelectDDL()
    {
        try
        {
            // Selects the placeholder that BindData inserts with value "0".
            ddl.Value = "0";
        }
        catch
        {
            throw;
        }
    }
   
    #endregion
}
