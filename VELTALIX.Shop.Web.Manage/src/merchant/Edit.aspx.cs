/*
 * Adds or edits a merchant or agent record. The dls query value picks the permission set: agent
 * for 1, merchant for any other value. It also picks the list page to return to. Page_Load checks
 * the browse permission and loads the record named by id into mag on every request. On first
 * display it fills the cascading province, city and district lists before BindMerchant selects the
 * saved values. btnSave_Click validates the form and works out the agent level and parent agent
 * from the agents already in the chosen area. It then resolves an optional recommender and updates
 * or adds the record through BLL.Agent.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.Common;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Model;
namespace VELTALIX.Shop.Web.Manage.merchant
{
    public class Edit : ManagePage
    {
        protected TextBox txtName;
        protected TextBox txtUserName;
        protected TextBox txtMobile;
        protected TextBox txtTel;
        protected DropDownList ddlProvince;
        protected DropDownList ddlCity;
        protected DropDownList ddlDistrict;
        protected TextBox txtAddress;
        protected DropDownList ddlMcType;
        protected TextBox txtImageUrl;
        protected RadioButtonList radType;
        protected TextBox txtTjNum;
        protected HtmlTextArea Textarea1;
        protected CheckBox chkIsEnable;
        protected CheckBox ChkIsLm;
        protected TextBox txtSortNum;
        protected Button btnSave;

        /// <summary>
        /// Per-request state: mag holds the record being edited or a new one, and mmb holds a
        /// member looked up as recommender.
        /// </summary>
        VELTALIX.Shop.BLL.Agent ag = new VELTALIX.Shop.BLL.Agent();
        VELTALIX.Shop.Model.Agent mag = new VELTALIX.Shop.Model.Agent();
        VELTALIX.Shop.BLL.Area area = new VELTALIX.Shop.BLL.Area();
        VELTALIX.Shop.Model.Area marea = new VELTALIX.Shop.Model.Area();
        VELTALIX.Shop.BLL.Members mb = new VELTALIX.Shop.BLL.Members();
        VELTALIX.Shop.Model.Members mmb = new VELTALIX.Shop.Model.Members();
        VELTALIX.Shop.Model.Salesman mss = new VELTALIX.Shop.Model.Salesman();
        VELTALIX.Shop.BLL.Salesman ss = new VELTALIX.Shop.BLL.Salesman();
        /// <summary>
        /// id stays 0 when the query has no id. The save handler uses that to require the add
        /// permission instead of the modify permission.
        /// </summary>
        int id = 0;
        string url = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {

                // A missing dls value is rejected, and the catch below then redirects to List.aspx
                // without dls. url, set here, keeps dls for the redirect after a save.
                if (!string.IsNullOrEmpty(Request.QueryString["dls"]))
                {
                    if (Request.QueryString["dls"]=="1")
                    {
                        CheckPower("代理商管理", "浏览");
                        url = "List.aspx?dls=1";
                    }
                    else
                    {
                        CheckPower("商家管理", "浏览");
                        url = "List.aspx?dls=0";
                    }

                }
                else
                {
                    throw new Exception("非法进入");
                }
                if (!string.IsNullOrEmpty(Request.QueryString["id"]))
                {
                    id = Int32.Parse(Request.QueryString["id"]);
                    // Because this reload also happens on postbacks, the save handler starts from
                    // the stored record, and its current AgentLevel is available to the duplicate
                    // checks there.
                    mag = ag.GetModel(id);
                }
                if (!IsPostBack)
                {
                    // Order matters here. BindCity reads the selected province and BindDistrict
                    // reads the selected city, so each list must be bound before the next.
                    Bindssq();
                    BindCity();
                    BindDistrict();
                    BindMerchant();

                }
            }
            catch (Exception ex)
            {
                VELTALIX.Shop.Common.MessageBox.ShowAndRedirect(this, ex.Message, "List.aspx");
            }
        }

        /// <summary>
        /// 绑定省份
        /// </summary>
        private void Bindssq()
        {
            ddlProvince.DataSource = area.GetList("parentid=0");
            ddlProvince.DataTextField = "AreaName";
            ddlProvince.DataValueField = "Code";
            ddlProvince.DataBind();
        }
        /// <summary>
        /// 绑定商家信息
        /// </summary>
        private void BindMerchant()
        {
            if (mag != null && mag.ID > 0)
            {
                txtName.Text = mag.McName;
                txtAddress.Text = mag.Address;
                txtImageUrl.Text = mag.ImageUrl;
                txtMobile.Text = mag.Mobile;
                txtTel.Text = mag.Tel;
                txtUserName.Text = mag.UserName;
                Textarea1.Value = mag.intro;
                // A merchant with no district agent is saved with AgentLevel -1, and that is shown
                // as type 0, so both read back as a plain merchant.
                ddlMcType.SelectedValue = mag.AgentLevel == -1 ? "0" : mag.AgentLevel.ToString();
                // Each child list is rebound after its parent is selected, so the saved city and
                // district are among the items when they are selected.
                ddlProvince.SelectedValue = mag.Province.ToString();
                BindCity();
                ddlCity.SelectedValue = mag.City.ToString();
                BindDistrict();
                ddlDistrict.SelectedValue = mag.District.ToString();
                chkIsEnable.Checked = mag.IsEnable == 1 ? true : false;
                ChkIsLm.Checked = mag.IsEnLm == 1 ? true : false;
                txtSortNum.Text = mag.sortNum.ToString();
                // The recommender box shows the value the save handler searches by: for type 0,
                // the recommending agent's McName.
                if (mag.RmType == 0)
                {
                    if (mag.RmUserID > 0)
                    {
                        VELTALIX.Shop.Model.Agent rmag = ag.GetModel(mag.RmUserID);
                        txtTjNum.Text = rmag.McName;
                        radType.SelectedValue = mag.RmType.ToString();
                    }
                }
                if (mag.RmType == 1)
                {
                    // For type 1, the recommending member's Signed value is shown.
                    mmb = mb.GetModel(mag.RmUserID);
                    txtTjNum.Text = mmb.Signed;
                    radType.SelectedValue = mag.RmType.ToString();
                }
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Saving needs the add permission for a new record (id 0) and the modify
                // permission otherwise, in the agent or merchant area chosen by dls.
                if (string.IsNullOrEmpty(Request.QueryString["dls"]))
                {
                    throw new Exception("非法进入");
                }
                //权限认证
                if (id == 0)
                {
                    if (!string.IsNullOrEmpty(Request.QueryString["dls"]))
                    {
                        if (Request.QueryString["dls"] == "1")
                        {
                            CheckPower("代理商管理", "添加");
                        }
                        else
                        {
                            CheckPower("商家管理", "添加");
                        }

                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(Request.QueryString["dls"]))
                    {
                        if (Request.QueryString["dls"] == "1")
                        {
                            CheckPower("代理商管理", "修改");
                        }
                        else
                        {
                            CheckPower("商家管理", "修改");
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                VELTALIX.Shop.Common.MessageBox.Show(this, ex.Message);
                return;
            }
            // Only McName and Address are required, and the sort value must pass
            // Validator.IsNumeric. The other text fields are saved trimmed, as entered.
            string McName = txtName.Text.Trim();
            string UserName = txtUserName.Text.Trim();
            string Mobile = txtMobile.Text.Trim();
            string Tel = txtTel.Text.Trim();
            string Province = ddlProvince.SelectedValue;
            string City = ddlCity.SelectedValue;
            string District = ddlDistrict.SelectedValue;
            string Address = txtAddress.Text.Trim();
            string intro = Textarea1.Value;
            int IsEnable = chkIsEnable.Checked ? 1 : 0;
            int IsEnLm = ChkIsLm.Checked ? 1 : 0;
            string SortNum = txtSortNum.Text.Trim();
            string Num = txtTjNum.Text.Trim();

            if (McName == "" || Address == "" )
            {
                VELTALIX.Shop.Common.MessageBox.Show(this, "请正确填写相关信息");
            }
            else if (!Validator.IsNumeric(SortNum))
            {
                VELTALIX.Shop.Common.MessageBox.Show(this, "排序数值只能为数字");
            }
            else
            {
                // sortNum is set before the level checks, but any check that returns below leaves
                // the record unsaved, so this change is dropped with it.
                mag.sortNum = int.Parse(SortNum);
                // j is the chosen type: 0 is a merchant and 1, 2 and 3 are province, city and
                // district agents. These match the AgentLevel values queried next.
                int j = int.Parse(ddlMcType.SelectedValue);

                // dt, dtt and dtp hold the existing level 1, 2 and 3 agents for the selected
                // province, city and district. The area codes are parsed as int before going into
                // the filter text.
                DataTable dt = ag.GetList("AgentLevel = 1 and Province ="+int.Parse(Province)).Tables[0];
                DataTable dtt = ag.GetList("AgentLevel = 2 and City ="+int.Parse(City)).Tables[0];
                DataTable dtp = ag.GetList("AgentLevel = 3 and District ="+int.Parse(District)).Tables[0];

                // A merchant is attached to its district's agent if there is one. For example, if
                // agent 42 serves the district, ToAgent becomes 42 and AgentLevel 0. Without one,
                // both become -1.
                if (j==0)
                {
                    if (dtp.Rows.Count>0)
                    {
                        mag.ToAgent = int.Parse(dtp.Rows[0]["ID"].ToString());
                        mag.AgentLevel = 0;
                    } 
                    else
                    {
                        mag.ToAgent = -1;
                        mag.AgentLevel = -1;
                    }
                }

                if (j == 1)
                {
                    // A province allows one agent. The check is skipped when the record being
                    // edited is already level 1, so it can be saved again. A province agent has no
                    // parent, hence ToAgent 0.
                    if (dt.Rows.Count > 0 && mag.AgentLevel != 1)
                    {
                        VELTALIX.Shop.Common.MessageBox.Show(this, "该省已存在省级代理商");
                        return;
                    }
                    else
                    {
                        mag.ToAgent = 0;
                        mag.AgentLevel = j;
                    }
                }

                if (j == 2)
                {
                    // A city agent needs a province agent, the first one found becomes its parent,
                    // and the city may not already have another. A record already at level 2
                    // passes the duplicate check.
                    if (dt.Rows.Count == 0)
                    {
                        VELTALIX.Shop.Common.MessageBox.Show(this, "暂不存在该省的省级代理商，无法添加市级代理");
                        return;
                    }
                    else if (dtt.Rows.Count > 0 && mag.AgentLevel != 2)
                    {
                        VELTALIX.Shop.Common.MessageBox.Show(this, "该市已存在市级代理商");
                        return;
                    }
                    else
                    {
                        mag.ToAgent = int.Parse(dt.Rows[0]["ID"].ToString());
                        mag.AgentLevel = j;
                    }
                }

                if (j == 3)
                {
                    // The same rule applies one level down: a district agent needs a city agent as
                    // parent, and a district holds one agent unless this record is already level
                    // 3.
                    if (dtt.Rows.Count == 0)
                    {
                        VELTALIX.Shop.Common.MessageBox.Show(this, "暂不存在该市的市级代理商，无法添加县区级代理");
                        return;
                    }
                    else if (dtp.Rows.Count > 0 && mag.AgentLevel != 3)
                    {
                        VELTALIX.Shop.Common.MessageBox.Show(this, "该县/区已存在县/区级代理商");
                        return;
                    }
                    else
                    {
                        mag.ToAgent = int.Parse(dtt.Rows[0]["ID"].ToString());
                        mag.AgentLevel = j;
                    }
                }
                // A blank recommender box leaves RmType and RmUserID as loaded, so an edit keeps
                // the existing recommender. Any lookup that finds nothing stops the save.
                if (Num != "")
                {
                    if (radType.SelectedValue == "0")
                    {
                        // Quotes in the typed name are doubled so the name stays inside one SQL
                        // string literal. The first matching agent's ID is taken.
                        DataTable rma = ag.GetList("McName='" + Num.Replace("'", "''") + "'").Tables[0];
                        if (rma.Rows.Count > 0)
                        {
                            mag.RmType = 0;
                            mag.RmUserID = int.Parse(rma.Rows[0]["ID"].ToString());
                        }

                        else
                        {
                            VELTALIX.Shop.Common.MessageBox.Show(this, "推荐者不存在");
                            return;
                        }
                    }
                    if (radType.SelectedValue == "1")
                    {
                        // Type 1 looks the recommender up as a member by number and takes its UID.
                        mmb = mb.GetModelByUserNum(Num);

                        if (mmb != null && mmb.UID > 0)
                        {
                            mag.RmType = 1;
                            mag.RmUserID = mmb.UID;
                        }
                        else
                        {
                            VELTALIX.Shop.Common.MessageBox.Show(this, "推荐者不存在");
                            return;
                        }
                    }

                    if (radType.SelectedValue == "2")
                    {
                        // Type 2 looks up a salesman by user name, with the same quote doubling,
                        // and takes the first match's ID.
                        DataTable rma = ss.GetList("UserName='" + Num.Replace("'", "''") + "'").Tables[0];
                        if (rma.Rows.Count > 0)
                        {
                            mag.RmType = 2;
                            mag.RmUserID = int.Parse(rma.Rows[0]["ID"].ToString());
                        }

                        else
                        {
                            VELTALIX.Shop.Common.MessageBox.Show(this, "推荐者不存在");
                            return;
                        }
                    }
                }
            
                mag.McName = McName;
                mag.UserName = UserName;
                mag.Mobile = Mobile;
                mag.Tel = Tel;
                // Area fields are stored as ints parsed from the selected list values, which are
                // area Codes.
                mag.Province = int.Parse(Province);
                mag.City = int.Parse(City);
                mag.District = int.Parse(District);
                mag.Address = Address;
                mag.intro = intro;
                mag.IsEnable = IsEnable;
                mag.IsEnLm = IsEnLm;

                // A positive ID means a record loaded in Page_Load, so it is updated. Otherwise
                // Add is used, and a result above 0 counts as success.
                if (mag.ID > 0)
                {
                    if (ag.Update(mag))
                    {
                        // After a district-level agent is saved, UpdateSh is called with that
                        // district code. The add branch below does the same.
                        if (int.Parse(ddlMcType.SelectedValue) == 3)
                        {
                            ag.UpdateSh(int.Parse(District));
                        }

                        // url carries the dls value, so the user returns to the matching agent or
                        // merchant list.
                        VELTALIX.Shop.Common.MessageBox.ShowAndRedirect(this, "修改成功", url);
                    }
                    else
                    {
                        VELTALIX.Shop.Common.MessageBox.Show(this, "修改失败");
                    }
                }
                else
                {
                    if (ag.Add(mag) > 0)
                    {
                        if (int.Parse(ddlMcType.SelectedValue) == 3)
                        {
                            ag.UpdateSh(int.Parse(District));
                        }

                            VELTALIX.Shop.Common.MessageBox.ShowAndRedirect(this, "添加成功", url);
                    }
                    else
                    {
                        VELTALIX.Shop.Common.MessageBox.Show(this, "添加失败");
                    }
                }
            }
        }

        /// <summary>
        /// 当选择省份时候
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ddlProvince_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the province rebinds the cities and then the districts, so the district
            // list follows the first city of the new province.
            BindCity();
            BindDistrict();
        }
        /// <summary>
        /// 绑定城市
        /// </summary>
        private void BindCity()
        {
            // Areas form a tree in one table. Each list holds the rows whose parentID equals the
            // Code of the selected parent, and provinces are the rows with parentid 0.
            ddlCity.DataSource = area.GetList("parentID=" + int.Parse(ddlProvince.SelectedValue));
            ddlCity.DataTextField = "AreaName";
            ddlCity.DataValueField = "Code";
            ddlCity.DataBind();
        }
        /// <summary>
        /// 当选择城市的时候
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ddlCity_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the city rebinds only the district list. The province and city choices stay
            // as they are.
            BindDistrict();
        }
        /// <summary>
        /// 绑定地区
        /// </summary>
        private void BindDistrict()
        {
            // Districts are the areas whose parentID equals the selected city's Code, and their
            // Codes become the item values.
            ddlDistrict.DataSource = area.GetList("parentID=" + int.Parse(ddlCity.SelectedValue));
            ddlDistrict.DataTextField = "AreaName";
            ddlDistrict.DataValueField = "Code";
            ddlDistrict.DataBind();
        }


    }
}
