/*
 * Creates a platform product or edits an existing one, together with its picture paths, parameter
 * rows and per-province delivery fees. Page_Load reads id from the query string on every request
 * and loads the product and its picture record. On first load it builds the indented category list
 * and the unit list, then fills the form. Save builds a pipe-joined picture path and a six-flag
 * state string, validates the form, and then updates or adds the product and its picture row.
 * Parameters and fees are child rows keyed by the product id, so their add and delete handlers
 * need an existing product.
 */
#region
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Common;
using VELTALIX.Shop.Model;
#endregion
namespace VELTALIX.Shop.Web.Manage.Products
{
    public class Edit : ManagePage
    {
        protected Label LabelNoT;
        protected Label LabelNo;
        protected TextBox txName;
        protected DropDownList ddlutil;
        protected DropDownList ddlClass;
        protected DropDownList ddlpp;
        protected Panel Panel1;
        protected TextBox txImageUrl0;
        protected DeathWebControls.UploadButton upImageUr0;
        protected TextBox txImageUrl1;
        protected DeathWebControls.UploadButton Uploadbutton1;
        protected TextBox txImageUrl2;
        protected DeathWebControls.UploadButton Uploadbutton2;
        protected TextBox txImageUrl3;
        protected DeathWebControls.UploadButton Uploadbutton3;
        protected TextBox txImageUrl4;
        protected DeathWebControls.UploadButton Uploadbutton4;
        protected TextBox txscPrice;
        protected TextBox txShopPrice;
        protected TextBox TextBox1;
        protected TextBox TextBox2;
        protected TextBox TextBox3;
        protected Button Button1;
        protected Repeater rptParams;
        protected TextBox TextBox4;
        protected TextBox TextBox5;
        protected Button btnAddyf;
        protected Repeater rptPdv;
        protected TextBox txQuantity;
        protected HtmlTextArea Textarea1;
        protected CheckBox chkAudit;
        protected CheckBox chktj;
        protected CheckBox chkrm;
        protected CheckBox chktejia;
        protected CheckBox Chkhd;
        protected CheckBox chkIsNew;
        protected CheckBox chkIsTop;
        protected Button btnSave;

        public BLL.Products pd = new BLL.Products();
        Model.Products mpd = new Model.Products();
        public BLL.ProductClass pc = new BLL.ProductClass();
        BLL.ProductBrand pb = new BLL.ProductBrand();
        BLL.ProductUnit pu = new BLL.ProductUnit();
        BLL.Product_Pic ppic = new BLL.Product_Pic();
        Model.Product_Pic Mpic=new Model.Product_Pic();
        BLL.ProductParam param = new BLL.ProductParam();
        Model.ProductParam mparam = new Model.ProductParam();
        BLL.ProductDelivery pdv = new BLL.ProductDelivery();
        Model.ProductDelivery mpdv = new Model.ProductDelivery();
        /// <summary>
        /// 0 means a new product; the parameter and fee handlers refuse to add rows while it is 0.
        /// </summary>
        int id = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                CheckPower("平台商品", "浏览");
                if (!string.IsNullOrEmpty(Request.QueryString["id"]))
                {
                    id = int.Parse(Request.QueryString["id"]);
                    // Reloaded on postbacks as well, so save writes its values onto a fresh copy
                    // of the stored product and picture row.
                    mpd = pd.GetModel(id);
                    Mpic = ppic.GetModelByProductID(id);
                    // The product-number labels are shown only when an existing product is edited.
                    LabelNo.Visible = true;
                    LabelNoT.Visible = true;
                }
                if (!IsPostBack)
                {

                    BindDrpClass(ddlClass);

                    bindUnit();
                    // Placeholder brand item until bindpp runs for the product's category or for a
                    // category change.
                    ddlpp.Items.Add(new ListItem("请先选择产品分类", "0"));
                    bindpd();
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "List.aspx");
            }
        }

        private void bindpd()
        {
            if(mpd!=null&&mpd.ID>0)
            {
                // The child repeaters and the brand list are filled before the selections are set,
                // so the brand value set below exists in the list.
                bindparam(id);
                bindpdv(id);
                bindpp(mpd.cid);
                LabelNo.Text = mpd.NO;
                txName.Text = mpd.Name;
                // The unit is matched by display text because save stores the selected item's
                // text, not its value.
                ddlutil.SelectedIndex = ddlutil.Items.IndexOf(ddlutil.Items.FindByText(mpd.Unit));
                ddlClass.SelectedValue = mpd.cid;
                ddlpp.SelectedValue = mpd.BrandID.ToString();
                txscPrice.Text = mpd.MarketPrice.ToString();
                txShopPrice.Text = mpd.ShopPrice.ToString();
                txQuantity.Text = mpd.Stock.ToString();
                Textarea1.Value = mpd.Contents;
                chkAudit.Checked = mpd.Audit ==1? true : false;
                // State holds six 0/1 flags joined by "|" in the same order that save builds them.
                // For example, "1|0|0|1|0|0" checks chktj and Chkhd; at least six parts are
                // needed.
                string[] state = mpd.State.Split('|');
                chktj.Checked = state[0] == "1" ? true : false;
                chkrm.Checked = state[1] == "1" ? true : false;
                chktejia.Checked = state[2] == "1" ? true : false;
                Chkhd.Checked = state[3] == "1" ? true : false;
                chkIsNew.Checked = state[4] == "1" ? true : false;
                chkIsTop.Checked = state[5] == "1" ? true : false;
                if (Mpic != null)
                {

                    // Save writes each path followed by "|". So "a.jpg|b.jpg|" splits into three
                    // parts, filling txImageUrl0 and txImageUrl1 and clearing txImageUrl2; with
                    // five paths, the sixth, empty part matches no text box.
                    string[] picindex = Mpic.Pic_Path.Split('|');
                    for (int i = 0; i < picindex.Length; i++)
                    {
                        // Only the direct children of Panel1 are searched for the image text
                        // boxes.
                        foreach(Control a in Panel1.Controls)
                        {
                            if(a is TextBox)
                            {
                                if((a as TextBox).ID=="txImageUrl"+i)
                                {
                                    (a as TextBox).Text = picindex[i];
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Gives the save path a picture model to fill when the product has no picture
                    // row yet.
                    Mpic = new Model.Product_Pic();
                }

            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            string name = txName.Text.Trim();
            string unit = ddlutil.SelectedItem.Text.Trim();//计量单位类型
            string cid = ddlClass.SelectedValue.Trim();//分类选择
            string pid = ddlpp.SelectedValue.Trim();    //品牌大类
            string scprice = txscPrice.Text.Trim();     //市场价
            string shPrice = txShopPrice.Text.Trim();   //售价
            string num = txQuantity.Text.Trim();        //数量
            string contents = Textarea1.Value.Trim();   //商品详情
            // Same flag order that bindpd reads back by index.
            string state = (chktj.Checked?1 :0) +"|"+(chkrm.Checked ? 1 : 0) + "|"+ (chktejia.Checked ?1: 0) + "|" + (Chkhd.Checked ? 1 : 0) + "|" + (chkIsNew.Checked ? 1 : 0) + "|" + (chkIsTop.Checked ? 1 : 0);
            int audits = chkAudit.Checked ? 1 : 0;

            string picPath0 = txImageUrl0.Text.Trim();//图片
            string picPath1 = txImageUrl1.Text.Trim();//图片
            string picPath2 = txImageUrl2.Text.Trim();//图片
            string picPath3 = txImageUrl3.Text.Trim();//图片
            string picPath4 = txImageUrl4.Text.Trim();//图片
            string picPath = "";
            // The first image is required. The others are appended only when non-blank, so gaps
            // close up: images in boxes 0 and 2 give "a|c|", and on reload the second image
            // appears in box 1.
            if (picPath0 == "")
            {
                MessageBox.Show(this, "第一张图片必填");
                return;
            }
            else
            {
                picPath += picPath0 + "|";
                if (picPath1 != "") picPath += picPath1 + "|";
                if (picPath2 != "") picPath += picPath2 + "|";
                if (picPath3 != "") picPath += picPath3 + "|";
                if (picPath4 != "") picPath += picPath4 + "|";
            }

            if (name == "" || scprice == "" || shPrice == "" || num == "" || !PageValidate.IsDecimal(scprice) || !PageValidate.IsDecimal(shPrice) || !PageValidate.IsNumber(num))
            {
                MessageBox.Show(this, "请正确填写相关产品信息");
                return;
            }
            // Top-level items start with "╋", their children with "├" and deeper levels with "├─",
            // so only classes at least two levels below a root can be chosen.
            if (ddlClass.SelectedItem.Text.Substring(0, 2) != "├─")
            {
                MessageBox.Show(this, "请正确选择分类");
                return;
            }
            // Covers a new product, where no picture row was loaded.
            if (Mpic == null) Mpic = new Model.Product_Pic();
            Mpic.Pic_Path = picPath;
            mpd.Name = name;
            mpd.Unit = unit;
            mpd.cid = cid;
            // An empty brand value leaves the loaded brand unchanged; the placeholder items carry
            // "0", which is stored as brand 0.
            if (pid != "")
            {
                mpd.BrandID = int.Parse(pid);
            }
            mpd.MarketPrice = decimal.Parse(scprice);
            mpd.ShopPrice = decimal.Parse(shPrice);
            mpd.Stock = int.Parse(num);
            mpd.Contents = contents;

            mpd.State = state;

            mpd.Audit = audits;
            // Permission refusals and BLL exceptions in either branch end up in the catch below as
            // a message.
            try
            {
                if (mpd.ID > 0)
                {
                    CheckPower("平台商品", "修改");
                    if (pd.Update(mpd))
                    {
                        // A picture row that was loaded is updated; otherwise a new one is linked
                        // to this product and added.
                        if (Mpic.Pic_ID > 0)
                        {
                            ppic.Update(Mpic);
                        }
                        else
                        {
                            Mpic.Pic_CommID = mpd.ID;
                            ppic.Add(Mpic);
                        }
                        MessageBox.ShowAndRedirect(this, "修改成功", "List.aspx");
                    }
                    else
                    {
                        MessageBox.Show(this, "修改失败");
                    }
                }
                else
                {
                    CheckPower("平台商品", "添加");
                    // A product number is generated only for new products; edits keep the number
                    // already stored.
                    mpd.NO = Utils.GetNumber();
                    int newID = pd.Add(mpd);
                    if (newID > 0)
                    {

                        // The id returned by Add links the picture row to the new product, so the
                        // picture is saved only after the product.
                        Mpic.Pic_CommID = newID;
                        ppic.Add(Mpic);
                        MessageBox.ShowAndRedirect(this, "添加成功", "List.aspx");
                    }
                    else
                    {
                        MessageBox.Show(this, "添加失败");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
            }
        }
        /// <summary>
        /// Passed to GetList as its filter; the always-true condition loads every class so the tree
        /// can be built in memory.
        /// </summary>
        const string vsKey = "1=1";
        /// <summary>
        /// 商品类型
        /// </summary>
        private void BindDrpClass(DropDownList dropDownList)
        {
            DataTable dt = pc.GetList(vsKey).Tables[0];
            dropDownList.Items.Clear();
            dropDownList.Items.Add(new ListItem("----请选择分类----", "0"));
            // Rows with fatherid 0 are the roots; each is added and then followed by its whole
            // subtree.
            DataRow[] rArray = dt.Select("fatherid= " + 0);
            foreach (DataRow row in rArray)
            {
                string ClassID = row["ID"].ToString();
                string ClassName = row["Name"].ToString();
                ClassName = "╋" + ClassName;
                dropDownList.Items.Add(new ListItem(ClassName, ClassID));

                int ParentID = int.Parse(ClassID);
                string blank = "├";
                BindNode(ParentID, dt, blank, dropDownList);
            }

            // The items were added directly to the list, so this DataBind has no data source to
            // bind.
            dropDownList.DataBind();
        }

        /// <summary>
        /// Walks depth-first and adds one "─" per level. For example, root "╋Food" is followed by
        /// its child "├Fruit" and grandchild "├─Apple", each directly after its parent.
        /// </summary>
        private void BindNode(int parentid, DataTable dt, string blank, DropDownList dropDownList)
        {
            DataRow[] rArray = dt.Select("fatherid= " + parentid);
            foreach (DataRow row in rArray)
            {
                string ClassID = row["id"].ToString();
                string ClassName = row["Name"].ToString();
                ClassName = blank + ClassName;
                dropDownList.Items.Add(new ListItem(ClassName, ClassID));

                int ParentID = int.Parse(ClassID);
                string blank2 = blank + "─";
                BindNode(ParentID, dt, blank2, dropDownList);
            }
        }

        protected void ddlClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads brands only when the new selection is not the first item and its text starts
            // with "├─", the same rule that save enforces.
            if (!(ddlClass.SelectedItem.Text.Substring(0, 2) != "├─" || ddlClass.SelectedIndex == 0))
            {
                bindpp(ddlClass.SelectedValue);
            }
        }
        void bindpp(string p)
        {
            // Matches brands whose CID contains the chosen class's father id enclosed in commas.
            // For example, if GetFatherID returns 3, the filter is CID like '%,3,%'.
            DataSet ds = pb.GetList("CID like '%," + pc.GetFatherID(int.Parse(p))+",%'");
            if(ds.Tables[0].Rows.Count>0)
            {
                // Binding a data source replaces the list's existing items, including any
                // placeholder.
                ddlpp.DataSource = ds;
                ddlpp.DataTextField = "name";
                ddlpp.DataValueField = "id";
                ddlpp.DataBind();
            }
            else
            {
                // The placeholder's value "0" is what save stores as the brand when no brand
                // exists for the class.
                ddlpp.Items.Clear();
                ddlpp.Items.Add(new ListItem("该分类无关联品牌", "0"));
            }
        }
        void bindUnit()
        {
            ddlutil.DataSource = pu.GetAllList();
            ddlutil.DataTextField = "name";
            ddlutil.DataValueField = "id";
            ddlutil.DataBind();
        }

        protected void rptParams_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            if (e.CommandName == "del")
            {
                try
                {
                    CheckPower("平台商品", "修改");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message);
                    return;
                }
                // CommandArgument carries the id of the parameter row; after a successful delete
                // the repeater is rebound for the current product.
                int paramid = Convert.ToInt32(e.CommandArgument);
                if (param.Delete(paramid))
                {
                    bindparam(id);
                }
            }
        }
        void bindparam(int id)
        {
            rptParams.DataSource = param.GetList("PID=" + id);
            rptParams.DataBind();
        }

        /// <summary>
        /// Adds one parameter row (name, value, count) to the current product; it needs a saved
        /// product because rows are keyed by its id.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (id ==0)
            {
                MessageBox.Show(this, "请先添加商品，再编辑商品属性！");
            }
            else
            {
            try
            {
                CheckPower("平台商品", "修改");
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
                return;
            }
            string pname = TextBox1.Text.Trim();
            string pvalue=TextBox2.Text.Trim();
            string pnum=TextBox3.Text.Trim();
            // All three fields must be filled, and the count must pass IsNumber before int.Parse
            // reads it.
            if (pname == "" || pvalue == "" || pnum == "")
            {
                MessageBox.Show(this, "请正确填写相关数据");
                return;
            }
            else if (!PageValidate.IsNumber(pnum))
            {
                MessageBox.Show(this, "数量只能为数字");
                return;
            }

            mparam.PID = id;
            mparam.ParamName = pname;
            mparam.ParamValue = pvalue;
            mparam.Nums = int.Parse(pnum);
            if (param.Add(mparam) > 0)
            {
                bindparam(id);
            }
            else
            {
                MessageBox.Show(this, "添加失败");
                return;
            }
            }
        }

        /// <summary>
        /// Adds a delivery fee for one province to the current product; the fee must pass IsDecimal
        /// before decimal.Parse reads it.
        /// </summary>
        protected void btnAddyf_Click(object sender, EventArgs e)
        {
            if (id == 0)
            {
                MessageBox.Show(this, "请先添加商品，再编辑商品运费！");
                return;
            }
            try
            {
                CheckPower("平台商品", "修改");
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
                return;
            }
            string province = TextBox4.Text.Trim();
            string yfmy = TextBox5.Text.Trim();
            if (province == "" || yfmy == "" || !PageValidate.IsDecimal(yfmy))
            {
                MessageBox.Show(this, "请正确填写邮费");
                return;
            }
            mpdv.Province = province;
            mpdv.price = decimal.Parse(yfmy);
            mpdv.PID = id;
            if (pdv.Add(mpdv) > 0)
            {
                bindpdv(id);
            }
            else
            {
                MessageBox.Show(this, "添加失败");
                return;
            }
        }
        void bindpdv(int id)
        {
            rptPdv.DataSource = pdv.GetList(" pid=" + id);
            rptPdv.DataBind();
        }
        /// <summary>
        /// Despite its name, this handler deletes a delivery-fee row through pdv and rebinds the
        /// fee repeater, not the parameter one.
        /// </summary>
        protected void rptParams0_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            if (e.CommandName == "del")
            {
                try
                {
                    CheckPower("平台商品", "修改");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message);
                    return;
                }
                int paramid = Convert.ToInt32(e.CommandArgument);
                if (pdv.Delete(paramid))
                {
                    bindpdv(id);
                }
            }
        }
    }


}
