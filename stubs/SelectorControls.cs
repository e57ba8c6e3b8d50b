// Stand-ins for the three native selector controls, which can't be had here: WinForms trees over a
// data model that is an XmlDocument of nested <class name="..."> elements, each with
// <attribute name="..."> children (an attribute may nest attributes, as a relation does).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

namespace AZCDATAMODELCTRLSLib
{
    /// <summary>
    /// What the three controls share: the model, the tree of its items, selection and clicks.
    /// </summary>
    public abstract class SelectorTree : TreeView
    {
        /// <summary>The connected event sinks, each with the event interface it implements.</summary>
        internal readonly Dictionary<object, Type> Sinks = new Dictionary<object, Type>();
        private object dataModel;
        protected string SettingsKey;

        public object DataModelCache
        {
            get { return dataModel; }
        }

        public string Selection
        {
            get { return SelectedNode == null ? "" : NameOf(SelectedNode); }
        }

        public void Initialise(object pDataModel)
        {
            dataModel = pDataModel;
            Reload();
        }

        public void Initialise(object pDataModel, string bstrSettingsKey)
        {
            SettingsKey = bstrSettingsKey;
            Initialise(pDataModel);
        }

        public void ExpandTo(string name)
        {
            TreeNode node = All(Nodes).FirstOrDefault(n => NameOf(n) == name);
            if (node == null) return;
            node.EnsureVisible();
            SelectedNode = node;
        }

        public void Terminate()
        {
            dataModel = null;
            Reload();
        }

        /// <summary>The top items of the tree, each shown with the items of its kind nested in it.</summary>
        protected virtual IEnumerable<XmlElement> TopItems(XmlDocument model)
        {
            return model.DocumentElement.SelectNodes("class").Cast<XmlElement>();
        }

        /// <summary>The name an item is selected by and that its clicks carry.</summary>
        protected virtual string NameOf(TreeNode node)
        {
            return node.Text;
        }

        protected XmlElement FindClass(string name)
        {
            return ((XmlDocument)dataModel).GetElementsByTagName("class").Cast<XmlElement>()
                .FirstOrDefault(c => c.GetAttribute("name") == name);
        }

        protected void Reload()
        {
            SelectedNode = null;
            Nodes.Clear();
            if (dataModel == null) return;
            foreach (XmlElement item in TopItems((XmlDocument)dataModel)) Add(Nodes, item);
        }

        protected static IEnumerable<TreeNode> All(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode inner in All(node.Nodes)) yield return inner;
            }
        }

        private static void Add(TreeNodeCollection nodes, XmlElement item)
        {
            string name = item.GetAttribute("name");
            TreeNode node = nodes.Add(name, name);
            foreach (XmlElement inner in item.SelectNodes(item.Name)) Add(node.Nodes, inner);
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            Fire("SingleClick", e.Node);
        }

        protected override void OnNodeMouseDoubleClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseDoubleClick(e);
            Fire("DoubleClick", e.Node);
        }

        private void Fire(string eventName, TreeNode node)
        {
            foreach (KeyValuePair<object, Type> sink in Sinks.ToList())
            {
                sink.Value.GetMethod(eventName).Invoke(sink.Key, new object[] { NameOf(node) });
            }
        }
    }

    [Guid("38000201-95df-463e-9aa8-238ed1237f14")]
    public class AZClassSelector : SelectorTree, IAZClassSelector
    {
    }

    [Guid("38000202-95df-463e-9aa8-238ed1237f14")]
    public class AZClassViewSelector : SelectorTree, IAZClassViewSelector
    {
        private string[] filter = new string[0];

        /// <summary>Leaves only the classes named, separated by ';', each with its subclasses; "" shows all.</summary>
        public void MandatoryFilters(string bstrFilter)
        {
            filter = bstrFilter.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            Reload();
        }

        protected override IEnumerable<XmlElement> TopItems(XmlDocument model)
        {
            return filter.Length == 0 ? base.TopItems(model) : filter.Select(FindClass).Where(c => c != null);
        }
    }

    [Guid("38000203-95df-463e-9aa8-238ed1237f14")]
    public class AZAttributeSelector : SelectorTree, IAZAttributeSelector
    {
        private string startClassName;

        public AZAttributeSelector()
        {
            PathSeparator = ".";
        }

        public bool MultiSelect
        {
            set { CheckBoxes = value; }
        }

        public void SetStartClassName(string bstrClassName)
        {
            startClassName = bstrClassName;
            Reload();
        }

        /// <summary>The routes of the ticked items when multi-select is on, else the selected route alone.</summary>
        public Array GetSelectedItems()
        {
            if (CheckBoxes) return All(Nodes).Where(n => n.Checked).Select(NameOf).ToArray();
            return SelectedNode == null ? new string[0] : new[] { Selection };
        }

        protected override IEnumerable<XmlElement> TopItems(XmlDocument model)
        {
            XmlElement start = FindClass(startClassName);
            return start == null ? Enumerable.Empty<XmlElement>() : start.SelectNodes("attribute").Cast<XmlElement>();
        }

        protected override string NameOf(TreeNode node)
        {
            return node.FullPath;
        }
    }
}
