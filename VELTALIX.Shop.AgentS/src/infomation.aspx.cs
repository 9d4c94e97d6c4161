/*
 * Lets the signed-in agent view and edit their profile and record bank details once. Page_Load
 * reloads the agent model and the type-0 bank record on every request, so btnSave_Click works on
 * copies loaded in the same request. On first load, the province, city and district lists are
 * bound in that order because each is filtered by the selected value of the one before it.
 * BindAgent then selects the saved values and rebinds each dependent list in between. Saving
 * updates the agent and adds a bank record only when none exists yet.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Model;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Agents
{
    public partial class Information : System.Web.UI.Page
    {
        VELTALIX.Shop.BLL.Agent ag = new VELTALIX.Shop.BLL.Agent();
        VELTALIX.Shop.Model.Agent mag = new VELTALIX.Shop.Model.Agent();

        VELTALIX.Shop.BLL.Area area = new VELTALIX.Shop.BLL.Area();
        VELTALIX.Shop.Model.Area marea = new VELTALIX.Shop.Model.Area();

        VELTALIX.Shop.BLL.UserToBank ub = new VELTALIX.Shop.BLL.UserToBank();
        VELTALIX.Shop.Model.UserToBank mub = new VELTALIX.Shop.Model.UserToBank();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["AgentName"] == null || Session["AgentID"] == null)
            {
                Response.Write("<script>window.open('login.aspx','_top');</script>");
                // Response.End stops the request here, so the model loads below never run without
                // a session.
                Response.End();
            }
            else
            {
                mag = ag.GetModel(int.Parse(Session["AgentID"].ToString()));
                // The second argument 0 selects the same bank record type that btnSave_Click
                // writes as UserType.
                mub = ub.GetModelByUserIDAndType(int.Parse(Session["AgentID"].ToString()), 0);
            }
            if (!this.IsPostBack)
            {
                Bindssq();
                BindCity();
                BindDistrict();
                this.BindAgent();
            }
        }

        /// <summary>
        /// Fills the form only when the agent record has a positive ID; otherwise the controls stay
        /// as bound.
        /// </summary>
        private void BindAgent()
        {
            if (mag.ID > 0)
            {
                Label1.Text = mag.LoginName;
                Label2.Text = mag.McName;
                txAddress.Text = mag.Address;
                txtMobile.Text = mag.Mobile;
                txtTel.Text = mag.Tel;
                txtUserName.Text = mag.UserName;
                ddlProvince.SelectedValue = mag.Province.ToString();
                // Cities must be rebound for the saved province before the saved city can be
                // selected, and districts likewise after the city.
                BindCity();
                ddlCity.SelectedValue = mag.City.ToString();
                BindDistrict();
                ddlDistrict.SelectedValue = mag.District.ToString();
                txtImageUrl.Text = mag.ImageUrl;
            }
            if (mub != null && mub.ID > 0)
            {
                this.txtName.Text = mub.UserName;
                this.txtBankName.Text = mub.BankName;
                this.txtBankNum.Text = mub.BankCard;

                // An existing bank record is shown read-only, because btnSave_Click only adds a
                // record when none exists and never changes one.
                this.txtName.Enabled = false;
                this.txtBankName.Enabled = false;
                this.txtBankNum.Enabled = false;
            }
        }
        /// <summary>
        /// Top-level areas are those with parentid 0. Each option shows AreaName and carries Code,
        /// which the city query uses as its parent.
        /// </summary>
        private void Bindssq()
        {
            this.ddlProvince.DataSource = area.GetList("parentid=0");
            this.ddlProvince.DataTextField = "AreaName";
            this.ddlProvince.DataValueField = "Code";
            this.ddlProvince.DataBind();
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            string username = txtUserName.Text.Trim();
            string mobile = txtMobile.Text.Trim();
            string tel = txtTel.Text.Trim();
            string imgurl = txtImageUrl.Text.Trim();
            // Starts true, so saving with no bank input, or with an existing bank record, reports
            // full success.
            bool bankSaved = true;
            string Address = this.txAddress.Text.Trim();
            if (mag.ID > 0)
            {
                // Telephone and image URL may be empty; user name, mobile and address may not.
                if (username != "" && mobile != "" && Address != "")
                {
                    mag.ImageUrl = imgurl;
                    mag.UserName = username;
                    mag.Mobile = mobile;
                    mag.Address = Address;
                    mag.Tel = tel;
                    mag.Province = int.Parse(ddlProvince.SelectedValue);
                    mag.City = int.Parse(ddlCity.SelectedValue);
                    mag.District = int.Parse(ddlDistrict.SelectedValue);
                    if (ag.Update(mag))
                    {
                        if (mub == null)
                        {
                            mub = new VELTALIX.Shop.Model.UserToBank();
                            string name = this.txtName.Text.Trim();
                            string bankName = this.txtBankName.Text.Trim();
                            string bankNum = this.txtBankNum.Text.Trim();
                            int userID = mag.ID;
                            // Bank fields are all-or-nothing. All blank skips the bank step, while
                            // one or two filled show an error and return, after ag.Update has
                            // already saved the profile.
                            if (name != "" || bankName != "" || bankNum != "")
                            {
                                if (name == "" || bankName == "" || bankNum == "")
                                {
                                    MessageBox.Show(this, "请正确填写银行信息");
                                    return;
                                }
                                mub.UserID = userID;
                                mub.UserName = name;
                                mub.BankName = bankName;
                                mub.BankCard = bankNum;
                                mub.UserType = 0;
                                // Add returning a positive number counts as success; anything else
                                // leaves bankSaved false and shows the partial-success message.
                                bankSaved = ub.Add(mub) > 0;
                            }
                        }
                        if (bankSaved)
                        {
                            MessageHelper.Show(this, "修改成功！", "Information.aspx");
                        }
                        else
                        {
                            MessageHelper.Show(this, "个人资料修改成功，但银行信息修改失败，请重试！");
                        }
                    }
                    else
                    {
                        MessageHelper.Show(this, "修改失败！");
                    }
                }
                else
                {
                    MessageHelper.Show(this, "请正确填写相关信息！");
                }
            }
            else
            {
                // An agent model without a positive ID is treated as a timed-out login and sent
                // back to login.aspx.
                MessageBox.ShowAndRedirect(this, "操作超时，请重新登录", "login.aspx");
            }
        }

        public string GetUserIP()
        {
            string ip;
            if (Request.ServerVariables["HTTP_VIA"] == null)
            {
                ip = Request.UserHostAddress;
            }
            else
            {
                ip = Request.ServerVariables["HTTP_X_FORWARDED_FOR"];   //返回真实的用户的IP，不是代理服务器的
            }
            return ip;
        }

        /// <summary>
        /// Rebinds cities, then districts for whichever city the rebound list now has selected.
        /// </summary>
        protected void ddlProvince_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindCity();
            BindDistrict();
        }

        private void BindCity()
        {
            // The city query uses the selected province Code as parentID, and BindDistrict does
            // the same with the selected city.
            this.ddlCity.DataSource = area.GetList("parentID=" + this.ddlProvince.SelectedValue);
            this.ddlCity.DataTextField = "AreaName";
            this.ddlCity.DataValueField = "Code";
            this.ddlCity.DataBind();
        }
        protected void ddlCity_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindDistrict();
        }
        private void BindDistrict()
        {
            this.ddlDistrict.DataSource = area.GetList("parentID=" + this.ddlCity.SelectedValue);
            this.ddlDistrict.DataTextField = "AreaName";
            this.ddlDistrict.DataValueField = "Code";
            this.ddlDistrict.DataBind();
        }
    }
}
