// Stand-in for DevComponents DotNetBar's DockContainerItem (not served by any registry):
// a component with a name and a text, as LogSharp's MainForm designer creates it.
using System.ComponentModel;

namespace DevComponents.DotNetBar
{
    public class DockContainerItem : Component
    {
        public string Name { get; set; }

        public string Text { get; set; }
    }
}
