/*
 * A tree node holding display text and a value, with a child collection tied to this node and a
 * settable link to its parent.
 */
namespace MimeTec.Web
{
    public class TreeNode
	{
        private string text;
        private string value;
        private TreeNodeCollection nodes;
        /// <summary>
        /// Stays null for a root node until Parent is set.
        /// </summary>
        private TreeNode parent = null;
        public TreeNode(string text, string value)
        {
            Text = text;
            Value = value;
            // The collection is given this node as its owner and is created here, so Nodes never
            // returns null.
            nodes = new TreeNodeCollection(this);
        }
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }
        public string Value
        {
            get
            {
                return value;
            }
            set
            {
                // Inside the setter, value names the incoming argument, so this.value is needed to
                // reach the field of the same name; in the getter, value means the field.
                this.value = value;
            }
        }
        public TreeNodeCollection Nodes
        {
            get
            {
                return nodes;
            }
        }
        public TreeNode Parent
        {
            get
            {
                return parent;
            }
            set
            {
                parent = value;
            }
        }
	}
}
