/*
 * Shows the admin frame's side menu, built per user from module types and the modules under them.
 * Every request first checks the user session and sends the user to the login page if the check
 * fails. On the first load the login name is shown and the tree is built. Each module type becomes
 * a parent node, and each module the current session may browse becomes a link under it. Any
 * exception during this leaves the tree empty instead of surfacing an error.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Mis.BLL;
namespace Mis.Web.Admin.Frameset
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The check runs on postbacks too; the return after the redirect keeps the rest of the
            // page from running for a user without a session.
            if(!SessionBox.CheckUserSession())
            {
                Response.Redirect("~/Admin/Login.aspx");
                return;
            }
            try
            {
                // The tree is built only on the first request; on postbacks its nodes come back
                // from view state.
                if(!IsPostBack)
                {
                    loginname.Text=SessionBox.GetUserSession().LoginName;
                    LoadModuleTree();
                }
            }
            catch
            {
                // Any failure, whether in the session lookup or the BLL queries, is swallowed and
                // leaves an empty menu.
                MenuTreeView.Nodes.Clear();
            }
        }
        /// <summary>
        /// 加载模块树
        /// </summary>
        private void LoadModuleTree()
        {
            UserSession session=SessionBox.GetUserSession();
            MIS_ModuleType ModuleTypeBLL=new MIS_ModuleType();
            MIS_Modules ModulBLL=new MIS_Modules();
            DataSet ds=ModuleTypeBLL.GetModuleTypeList("");
            if(ds.Tables[0].Rows.Count>0)
            {
                foreach(DataRow ModuleTypeRow in ds.Tables[0].Rows)//遍历
                {
                    TreeNode ParentNode=new TreeNode(ModuleTypeRow["ModuleTypeName"].ToString());//显示模块
                    MenuTreeView.Nodes.Add(ParentNode);//添加节点
                    // Clicking a type node only expands it and never navigates.
                    ParentNode.SelectAction=TreeNodeSelectAction.Expand;
                    ParentNode.Expanded=false;
                    int count=0;
                    // Modules are fetched per type with a filter string built from this row's
                    // ModuleTypeID.
                    DataSet ModulDs=ModulBLL.GetModuleList("ModuleTypeID="+ModuleTypeRow["ModuleTypeID"].ToString());
                    foreach(DataRow ModulRow in ModulDs.Tables[0].Rows)
                    {
                        // With && binding tighter than ||, a module is shown when IsLimit is set,
                        // or when ModuleDisabled is "true" and Browse validation passes; IsMenu
                        // must be "true" either way.
                        if((session.IsLimit ||ModulRow["ModuleDisabled"].ToString().ToLower()=="true" && UserHandle.ValidationModule(int.Parse(ModulRow["ModuleID"].ToString()),MIS_Tag.Browse)) && ModulRow["IsMenu"].ToString().ToLower() == "true")
                        {
                            TreeNode ChildNode=new TreeNode(ModulRow["ModuleName"].ToString());
                            ChildNode.Expanded=false;
                            ChildNode.NavigateUrl=ModulRow["ModuleURL"].ToString();
                            // The link opens in the frame or window named modulePanel.
                            ChildNode.Target="modulePanel";
                            ChildNode.ToolTip=ModulRow["ModuleDescription"].ToString();
                            ParentNode.ChildNodes.Add(ChildNode);
                            count++;
                        }
                    }
                    // A type with no module shown is dropped, so the menu never has empty groups.
                    if(count==0)
                    {
                        MenuTreeView.Nodes.Remove(ParentNode);
                    }
                }
                MenuTreeView.CollapseImageToolTip="";
                MenuTreeView.ExpandImageToolTip="";
            }
        }
        protected void lnkbtnLogout_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Admin/Logout.aspx");
        }
    }
}
