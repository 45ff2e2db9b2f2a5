/*
 * Checks what a fresh start leaves behind: Address.xml with an AddressInfo root, a Data directory,
 * the device-list root node, a contacts tree in the NewMSN child, and the NewEmail and
 * SearchDevices MDI children.
 */
using System.IO;
using System.Linq;
using System.Xml;
using _1W485;
using Xunit;

namespace RF4432.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartCreatesAddressFileTreeAndChildWindows()
        {
            MianForm main = Harness.Start();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Path.Combine(Harness.DataDir, "Address.xml"));
                Assert.Equal("AddressInfo", doc.DocumentElement.Name);
                Assert.True(Directory.Exists(Path.Combine(Harness.DataDir, "Data")));
                Assert.Equal("设备列表", main.tvdevicelist.Nodes[0].Text);
                // On a fresh start the first contacts group holds a single placeholder node.
                Assert.Equal("空", Harness.Field<System.Windows.Forms.TreeView>(Harness.Child<NewMSN>(main), "tVContactor").Nodes[0].Nodes[0].Text);
                Assert.Contains(main.MdiChildren, f => f is NewEmail);
                Assert.Contains(main.MdiChildren, f => f.Name == "SearchDevices");
            }
            finally { Harness.Stop(main); }
        }
    }
}
