// Stand-in for Garvoria.LanguageLibrary, which no registry serves. SetLang makes the culture the
// UI culture of the thread, so windows created afterwards load that language, and applies that
// culture's resources of a form type to a form, its controls, menu items and tree root nodes.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace Garvoria.LanguageLibrary
{
    public static class SetLanguage
    {
        public static void SetLang(string culture, Form form, Type resourcesOf)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            ComponentResourceManager resources = new ComponentResourceManager(resourcesOf);
            resources.ApplyResources(form, "$this");
            Apply(form.Controls, resources);
        }

        private static void Apply(Control.ControlCollection controls, ComponentResourceManager resources)
        {
            foreach (Control c in controls)
            {
                resources.ApplyResources(c, c.Name);
                TreeNode root = resources.GetObject(c.Name + ".Nodes") as TreeNode;
                if (c is TreeView && root != null && ((TreeView)c).Nodes.Count > 0)
                    ((TreeView)c).Nodes[0].Text = root.Text;
                if (c is ToolStrip)
                    Apply(((ToolStrip)c).Items, resources);
                Apply(c.Controls, resources);
            }
        }

        private static void Apply(ToolStripItemCollection items, ComponentResourceManager resources)
        {
            foreach (ToolStripItem item in items)
            {
                resources.ApplyResources(item, item.Name);
                if (item is ToolStripMenuItem)
                    Apply(((ToolStripMenuItem)item).DropDownItems, resources);
            }
        }
    }
}
