/*
 * Renders a tree of TreeNode objects as nested HTML tables in an ASP.NET WebForms control.
 * Clicking a node's image posts back the node's Text to toggle whether it is expanded, and
 * clicking its label posts back "v_" plus its Value to select it. Expansion state is kept in
 * ViewState under each node's Text, and the selected value under "SelectedValue". Collapsed nodes'
 * children are not written to the page at all, and the selected node is highlighted with a CSS
 * class or a built-in inline style.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;


namespace MimeTec.Web
{
	/// <summary>
	/// TreeView 的摘要说明。
	/// </summary>
	[DefaultProperty("SelectedValue"),ToolboxData("<{0}:TreeView runat=server></{0}:TreeView>")]
	
	public class TreeView : WebControl, IPostBackEventHandler
	{
		public delegate void AfterSelectedEventHandler(object sender,AfterSelectedEventArgs e);
		[Description("在控件中当用户选择一项时，保存选中项的value")]
		public string SelectedValue{
			get{
				// If nothing is selected the property returns "", and GetTreeHTML never highlights
				// a node for "".
				if(this.ViewState["SelectedValue"]!=null){
					return this.ViewState["SelectedValue"].ToString();
				}else return "";
			}
			set{this.ViewState["SelectedValue"]=value;}
		}
		[Description("节点处于展开状态时的图片路径")]
		public string ExpandImage{
			get {return expland;}
			set{expland=value;}
		}
		[Description("节点处于折叠状态时的图片路径")]
		public string CollapseImage{
			get{return collapse;}
			set{collapse=value;}
		}

		[Description("节点处于无子状态时的图片路径")]
		public string EmptyImage{
			get{return empty;}
			set{empty=value;}
		}

		[Description("本树型控件的直系节点集合")]
		public TreeNodeCollection Nodes{
			get{return nodes;}
		}
		private TreeNodeCollection nodes;
		string expland="";
		string collapse="";
		string empty="";
		
        [Description("节点处于选中状态时的样式名称")]
		public string cssClass_Selected{
			get{return class_Selected;}
			set{class_Selected=value;}
		}
		string class_Selected="";

        [Description("节点处于非选中状态时的样式名称")]
		public string cssClass_UnSelected{
			get{return class_UnSelected;}
			set{class_UnSelected=value;}
		}
		string class_UnSelected="";

		public TreeView()
		{
			// The root collection has no parent node, so top-level nodes added through Nodes get a
			// null Parent.
			nodes=new TreeNodeCollection(null);
		}
		public event AfterSelectedEventHandler AfterSelected;

		protected override void Render(HtmlTextWriter output)
		{
			output.Write(GetTreeHTML(Nodes));
		}
		
		private string GetTreeHTML(TreeNodeCollection nodes)
		{
			string str="";
			if(nodes.Count>0){
				str= "<Table cellpadding=0 cellspacing=2 border=0 style='padding-left:12px;'>";
				for(int i=0;i<nodes.Count;i++)
				{
					string img="";
					string click="";
					string dsplay="";
					// Nodes are keyed by Text, so nodes that share the same Text expand and
					// collapse together.
					if(this.ViewState[nodes[i].Text]!=null){
						dsplay="";
					}
					else{
						dsplay="none";
					}
					if(nodes[i].Nodes.Count>0){
						if(dsplay==""){img=ExpandImage;}
						else{img=CollapseImage;}
						// Only nodes that have children get a click handler on their image; leaves
						// show EmptyImage and cannot be toggled.
						click="onclick=\"javascript:"+this.Page.GetPostBackEventReference(this,nodes[i].Text)+"\"";
					}else{
						img=EmptyImage;
					}
					string Css="";
					// Nodes are compared by Value, so every node whose Value equals SelectedValue
					// is highlighted.
					if(SelectedValue== nodes[i].Value && SelectedValue!=""){ 
						if(cssClass_Selected != "") {
							Css = "class=\"" + cssClass_Selected + "\"";
						}else{
							Css = "style=\"border:#dcdcdc dashed 1px;background-color:#316ac5;color:#ffffff;\"";
						}
					}else{
						if(cssClass_UnSelected != "") {
							Css = "class=\"" + cssClass_UnSelected + "\"";
						}else{
							Css = "style=\"border:#cccccc solid 1px;background-color:#f5f5f5;color:#000000;\"";
						}
					}
					// Text, Value and the image path are written into the HTML unencoded.
					str +="<tr><td height=18><img src='"+img+"' align='absmiddle' "+click+"><label onclick=\"javascript:"+this.Page.GetPostBackEventReference(this,"v_"+nodes[i].Value)+"\" "+Css+">"+nodes[i].Text+"</label></td></tr>";
					// Children are rendered recursively only while expanded, and each level's
					// table adds 12px of left padding.
					if(nodes[i].Nodes.Count>0 && dsplay==""){
						str+=  "<tr><td>";
						str+=GetTreeHTML(nodes[i].Nodes);
						str+="</td></tr>";
					}
				}
				str+="</table>";
			}
			return str;
		}

		#region 公共函数，用于获取树控件中的节点对象
		/// <summary>
		/// 获取用户当前已经选中的节点对象
		/// </summary>
		/// <returns></returns>
		public TreeNode GetSelectedNode()
		{
			return GetNode(SelectedValue);
		}
		/// <summary>
		/// 通过节点对象的Value属性获取树中的节点对象
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public TreeNode GetNode(string value)
		{
			return GetNode(value, Nodes);
		}
		/// <summary>
		/// 递归方法，用于通过节点的Value属性获得该节点对象
		/// </summary>
		/// <param name="value"></param>
		/// <param name="nodes"></param>
		/// <returns></returns>
		private TreeNode GetNode(string value, TreeNodeCollection nodes)
		{
			
			// Searches depth first in pre-order and returns the first node whose Value matches, or
			// null.
			for(int n=0; n<nodes.Count; n++)
			{
				if(nodes[n].Value==value)
				{
					return nodes[n];
				}
				TreeNode t=GetNode(value, nodes[n].Nodes);
				if(t!=null)
					return t;
			}
			return null;
		}
		#endregion

		#region IPostBackEventHandler 成员

		public void RaisePostBackEvent(string eventArgument)
		{
			// Any argument starting with "v_" is taken as a selection, so a node whose Text starts
			// with "v_" selects instead of toggling.
			if(eventArgument.StartsWith("v_")){
				string newValue=eventArgument.Substring(2);
				SelectedValue=newValue;
				if(AfterSelected!=null){
					AfterSelectedEventArgs e=new AfterSelectedEventArgs(newValue);
					AfterSelected(this,e);
				}
			}else{
				// Stores "expland" to expand and null to collapse, matching the null check in
				// GetTreeHTML.
				if(this.ViewState[eventArgument]==null){
					this.ViewState[eventArgument]="expland";
				}else{
					this.ViewState[eventArgument]=null;
				}
			}
		}

		#endregion
	}
    /// <summary>
	/// 选择事件参数
	/// </summary>
	public class AfterSelectedEventArgs:EventArgs{
		private string nvalue="";

		/// <summary>
		/// Carries the Value of the newly selected node to AfterSelected handlers.
		/// </summary>
		public AfterSelectedEventArgs(string newSelectedValue){
			nvalue=newSelectedValue;
		}

		public string NewSelectedValue{
			get{return nvalue;}
		}
	}
}
