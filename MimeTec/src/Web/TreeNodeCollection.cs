using System.Collections;

namespace MimeTec.Web
{
	/// <summary>
	/// 表示节点对象集合的类
	/// </summary>
	public class TreeNodeCollection
	{
		private ArrayList nodes=new ArrayList();
		/// <summary>
		/// Parent is the node that owns this collection, and null for the tree's root collection.
		/// </summary>
		private TreeNode Parent=null;

		public TreeNodeCollection(TreeNode parent){
			Parent=parent;
		}
		/// <summary>
		/// 以0下标开始的数组形式实现的支持对象集合遍历的属性 
		/// </summary>
		public TreeNode this[int index]{
			get{return nodes[index] as TreeNode;}
		}
		/// <summary>
		/// 想节点集合中添加一个节点对象
		/// </summary>
		/// <param name="node"></param>
		public void Add(TreeNode node){
			// Overwrites the node's Parent but does not take it out of any other collection.
			node.Parent=Parent;
			nodes.Add(node);
		}
		/// <summary>
		/// 移除节点集合中一个节点对象
		/// </summary>
		/// <param name="node"></param>
		public void Remove(TreeNode node){
			node.Parent=null;
			nodes.Remove(node);
		}
		/// <summary>
		/// 移除节点集合中一个节点对象
		/// </summary>
		/// <param name="index"></param>
		public void RemoveAt(int index){
			// The node is read before removal, so an out-of-range index throws before anything
			// changes.
			this[index].Parent=null;
			nodes.RemoveAt(index);
		}
		/// <summary>
		/// 返回节点集合中的节点对象的个数
		/// </summary>
		public int Count{
			get{return nodes.Count;}
		}
	}
}
