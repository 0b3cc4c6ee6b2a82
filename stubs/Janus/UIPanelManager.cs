// Stand-in for Janus UI's docking panels (not served by any registry). It does a docking
// manager's work in its plainest form: the panels take the places that AddDockPanelInfo
// gives them, each shows its Text as a caption above its inner container, splitters stand
// between them, and the layout file keeps their sizes. Floating places and close buttons are
// kept as settings and not drawn.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Janus.Windows.UI
{
    public enum InheritableBoolean { Default, True, False }
}

namespace Janus.Windows.UI.Dock
{
    public enum PanelDockStyle { Left, Right, Top, Bottom, Fill }

    public enum PanelGroupStyle { Default, VerticalTiles }

    public class UIPanelInnerContainer : Panel
    {
    }

    public abstract class UIPanelBase : Panel, ISupportInitialize
    {
        private Splitter mSplitter;

        public Guid Id { get; set; }

        public Point FloatingLocation { get; set; }

        public InheritableBoolean CloseButtonVisible { get; set; }

        /// <summary>The share of its group that this panel takes (-1: an equal share).</summary>
        internal int TileSize { get; set; }

        /// <summary>A panel docked at an edge of the container gets a splitter beside it.</summary>
        internal bool HasSplitter { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (mSplitter == null && HasSplitter && Parent != null)
            {
                mSplitter = new Splitter { Dock = Dock };
                Parent.Controls.Add(mSplitter);
                Parent.Controls.SetChildIndex(mSplitter, Parent.Controls.GetChildIndex(this));
            }
        }
    }

    public class UIPanel : UIPanelBase
    {
        private readonly Label mCaption = new Label
        {
            Dock = DockStyle.Top,
            Height = 20,
            TextAlign = ContentAlignment.MiddleLeft,
            BackColor = SystemColors.ActiveCaption,
            ForeColor = SystemColors.ActiveCaptionText
        };
        private UIPanelInnerContainer mInnerContainer;

        public UIPanel()
        {
            Controls.Add(mCaption);
        }

        public UIPanelInnerContainer InnerContainer
        {
            get { return mInnerContainer; }
            set
            {
                mInnerContainer = value;
                value.Dock = DockStyle.Fill;
                Controls.Add(value);
                value.BringToFront();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            mCaption.Text = Text;
        }
    }

    public class UIPanelGroup : UIPanelBase
    {
        public UIPanelGroup()
        {
            Panels = new List<UIPanelBase>();
        }

        public List<UIPanelBase> Panels { get; private set; }

        public PanelGroupStyle GroupStyle { get; set; }

        public UIPanelBase SelectedPanel { get; set; }

        private bool isVertical
        {
            get { return GroupStyle == PanelGroupStyle.VerticalTiles; }
        }

        /// <summary>
        /// The first panel fills the group; the others follow it, below it or (VerticalTiles) beside it.
        /// </summary>
        internal void Arrange()
        {
            DockStyle tileDock = isVertical ? DockStyle.Right : DockStyle.Bottom;
            for (int i = 0; i < Panels.Count; i++)
            {
                if (i > 0)
                {
                    Splitter splitter = new Splitter { Dock = tileDock };
                    splitter.SplitterMoved += delegate { TakeTileSizes(); };
                    Controls.Add(splitter);
                }
                Panels[i].Dock = i == 0 ? DockStyle.Fill : tileDock;
                Controls.Add(Panels[i]);
            }
            SizeTiles();
        }

        /// <summary>
        /// Keeps the panels' present sizes as their shares of the group.
        /// </summary>
        internal void TakeTileSizes()
        {
            foreach (UIPanelBase panel in Panels)
                panel.TileSize = isVertical ? panel.Width : panel.Height;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            SizeTiles();
        }

        internal void SizeTiles()
        {
            bool isEqual = Panels.Exists(pPanel => pPanel.TileSize <= 0);
            int total = 0;
            foreach (UIPanelBase panel in Panels)
                total += isEqual ? 1 : panel.TileSize;
            int extent = isVertical ? Width : Height;
            foreach (Control control in Controls)
            {
                if (control is Splitter)
                    extent -= isVertical ? control.Width : control.Height;
            }
            for (int i = 1; i < Panels.Count; i++)
            {
                int size = (int)Math.Round((double)extent * (isEqual ? 1 : Panels[i].TileSize) / total);
                if (isVertical)
                    Panels[i].Width = size;
                else
                    Panels[i].Height = size;
            }
        }
    }

    public class UIPanelManager : Component, ISupportInitialize
    {
        public UIPanelManager(IContainer pContainer)
        {
            pContainer.Add(this);
            Panels = new List<UIPanelBase>();
        }

        public ContainerControl ContainerControl { get; set; }

        public List<UIPanelBase> Panels { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void BeginPanelInfo()
        {
        }

        public void AddDockPanelInfo(Guid pId, PanelDockStyle pDockStyle, Size pSize, bool pIsVisible)
        {
            UIPanelBase panel = findPanel(pId);
            panel.Dock = (DockStyle)Enum.Parse(typeof(DockStyle), pDockStyle.ToString());
            panel.Size = pSize;
            panel.HasSplitter = pDockStyle != PanelDockStyle.Fill;
        }

        public void AddDockPanelInfo(Guid pId, PanelGroupStyle pGroupStyle, PanelDockStyle pDockStyle, bool pIsAutoHide, Size pSize, bool pIsVisible)
        {
            ((UIPanelGroup)findPanel(pId)).GroupStyle = pGroupStyle;
            AddDockPanelInfo(pId, pDockStyle, pSize, pIsVisible);
        }

        public void AddDockPanelInfo(Guid pId, Guid pParentId, int pSize, bool pIsVisible)
        {
            findPanel(pId).TileSize = pSize;
        }

        public void AddDockPanelInfo(Guid pId, Guid pParentId, PanelGroupStyle pGroupStyle, bool pIsAutoHide, int pSize, bool pIsVisible)
        {
            ((UIPanelGroup)findPanel(pId)).GroupStyle = pGroupStyle;
            AddDockPanelInfo(pId, pParentId, pSize, pIsVisible);
        }

        public void AddFloatingPanelInfo(Guid pId, Point pLocation, Size pSize, bool pIsVisible)
        {
            findPanel(pId).FloatingLocation = pLocation;
        }

        public void EndPanelInfo()
        {
            foreach (UIPanelBase panel in allPanels(Panels))
            {
                if (panel is UIPanelGroup)
                    ((UIPanelGroup)panel).Arrange();
            }
        }

        /// <summary>
        /// Writes the sizes of all panels to the stream, in place of what it held.
        /// </summary>
        public void SaveLayoutFile(Stream pStream)
        {
            XElement layout = new XElement("Layout");
            foreach (UIPanelBase panel in allPanels(Panels))
            {
                layout.Add(new XElement("Panel", new XAttribute("Id", panel.Id),
                    new XAttribute("Width", panel.Width), new XAttribute("Height", panel.Height)));
            }
            pStream.SetLength(0);
            layout.Save(pStream);
        }

        /// <summary>
        /// Gives the panels the sizes that SaveLayoutFile wrote, and keeps those as their shares of their
        /// groups: a group may be of another size now, and the panel that fills it has taken what is left.
        /// </summary>
        public void LoadLayoutFile(Stream pStream)
        {
            XElement layout = XElement.Load(pStream);
            foreach (XElement element in layout.Elements("Panel"))
            {
                UIPanelBase panel = findPanel((Guid)element.Attribute("Id"));
                if (panel == null)
                    continue;
                panel.Size = new Size((int)element.Attribute("Width"), (int)element.Attribute("Height"));
                UIPanelGroup group = panel.Parent as UIPanelGroup;
                panel.TileSize = (int)element.Attribute(group != null && group.GroupStyle == PanelGroupStyle.VerticalTiles ? "Width" : "Height");
            }
            foreach (UIPanelBase panel in allPanels(Panels))
            {
                if (panel is UIPanelGroup)
                    ((UIPanelGroup)panel).SizeTiles();
            }
        }

        private UIPanelBase findPanel(Guid pId)
        {
            return allPanels(Panels).Find(pPanel => pPanel.Id == pId);
        }

        private static List<UIPanelBase> allPanels(List<UIPanelBase> pPanels)
        {
            List<UIPanelBase> result = new List<UIPanelBase>();
            foreach (UIPanelBase panel in pPanels)
            {
                result.Add(panel);
                if (panel is UIPanelGroup)
                    result.AddRange(allPanels(((UIPanelGroup)panel).Panels));
            }
            return result;
        }
    }
}
