/*
 * Drives a pair of radio inputs, isUse and noUse, that stand for "1" and "0", with their labels
 * held in isTxt and noTxt. On first load IsActivate can disable both, the IsText and NoText labels
 * are copied into the hidden controls, and unless IsUpdate is true defaultChecked sets the
 * starting choice. In update mode the host sets the choice with SetRadio instead. GetRadio and
 * GetRadioText return a value or label only when exactly one input is checked, and an empty string
 * otherwise.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;

public partial class Admin_UserControls_RadioControl : System.Web.UI.UserControl
{
    public bool IsUpdate
    {
        get;set;
    }

    public string defaultChecked
    {
        get;set;
    }

    public string IsText
    {
        get;set;
    }
    public string NoText
    {
        get;set;
    }
    public string IsActivate {
        get;set;
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Only the exact string "0" disables both inputs; null or any other value enables
            // them.
            if (IsActivate == "0")
            {
                isUse.Disabled = true;
                noUse.Disabled = true;
            }
            else
            {
                isUse.Disabled = false;
                noUse.Disabled = false;
            }
            // GetRadioText reads the labels from these controls, not from the IsText and NoText
            // properties.
            isTxt.Value = this.IsText;
            noTxt.Value = this.NoText;
          
            // In update mode both inputs are left as they are until SetRadio is called.
            if (!IsUpdate)
            {
                if (defaultChecked == "1")
                {
                    isUse.Checked = true;
                    noUse.Checked = false;
                }
                else if (defaultChecked == "0")
                {
                    isUse.Checked = false;
                    noUse.Checked = true;
                }
                else
                {
                    // Any defaultChecked other than "1" or "0", null included, leaves neither
                    // input checked.
                    isUse.Checked = false;
                    noUse.Checked = false;
                }
            }
        }
    }
    /// <summary>
    /// 获取选中的单选框的值
    /// </summary>
    public string GetRadio()
    {
        string radIsUse = "";
        try
        {
            // Both checked or neither checked fall through both tests and return "".
            if (isUse.Checked && !noUse.Checked)
            {
                radIsUse = "1";
            }
            if (!isUse.Checked && noUse.Checked)
            {
                radIsUse="0";
            }
            return radIsUse;
        }
        catch
        {
            throw;
        }
    }
    /// <summary>
    /// 获取选中的单选框文案
    /// </summary>
    /// <returns></returns>
    public string GetRadioText()
    {
        string radIsUseTxt = "";
        try
        {
            if (isUse.Checked && !noUse.Checked)
            {
                // Returns the label stored for the chosen input, for example IsText when isUse
                // alone is checked.
                radIsUseTxt = isTxt.Value;
            }
            if (!isUse.Checked && noUse.Checked)
            {
                radIsUseTxt = noTxt.Value;
            }
            return radIsUseTxt;
        }
        catch
        {
            throw;
        }
    }
    /// <summary>
    /// 设置单选框的值
    /// </summary>
    /// <param name="RadioValue">配置单选框的值</param>
    public void SetRadio(string RadioValue)
    {
        try
        {
            // Spaces are removed only for the digit test, so " 1 " counts as "1", while the
            // TRUE/FALSE test ignores case but not spaces, so " true" checks neither; a null
            // argument throws at Replace.
            if (RadioValue.Replace(" ", "") == "1" || RadioValue.ToUpper() == "TRUE")
            {
                isUse.Checked = true;
                noUse.Checked = false;
            }
            else if (RadioValue.Replace(" ", "") == "0" || RadioValue.ToUpper() == "FALSE")
            {
                isUse.Checked = false;
                noUse.Checked = true;
            }
            else
            {
                isUse.Checked = false;
                noUse.Checked = false;
            }
        }
        catch
        { 
            throw; 
        }
    }
    /// <summary>
    /// 清除单选框的选中状态
    /// </summary>
    public void ResetRadio()
    {
        try
        {
            // With both cleared, GetRadio and GetRadioText return "".
            isUse.Checked = false;
            noUse.Checked = false;
        }
        catch
        {
            throw;
        }
    }
    /// <summary>
    /// 默认选中不使用选项
    /// </summary>
    public void ResetRadioNo()
    {
        // Selects the "0" option, so GetRadio then returns "0".
        isUse.Checked = false;
        noUse.Checked = true;
    }

}
