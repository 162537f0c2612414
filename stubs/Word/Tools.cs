// Stand-in for the VSTO runtime (Microsoft.Office.Tools) and Microsoft.Office.Core: the add-in
// base class and the task panes, which the host window shows beside the document.
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Core
{
    public enum RibbonControlSize
    {
        RibbonControlSizeRegular,
        RibbonControlSizeLarge
    }
}

namespace Microsoft.Office.Tools
{
    /// <summary>
    /// The base of an add-in class. The host creates the add-in with its Application and its
    /// task-pane collection, then takes its ribbons.
    /// </summary>
    public abstract class AddIn
    {
        protected abstract OfficeRibbon[] CreateRibbonObjects();

        internal OfficeRibbon[] Ribbons()
        {
            return CreateRibbonObjects();
        }
    }

    public class CustomTaskPane
    {
        internal GroupBox Frame = new GroupBox();

        internal CustomTaskPane(UserControl control, string title)
        {
            Frame.Text = title;
            Frame.Dock = DockStyle.Fill;
            Frame.Visible = false;
            control.Dock = DockStyle.Fill;
            Frame.Controls.Add(control);
        }

        public bool Visible
        {
            get { return Frame.Visible; }
            set { Frame.Visible = value; }
        }
    }

    /// <summary>
    /// The task panes of the window, shown in the container the host gives.
    /// </summary>
    public class CustomTaskPaneCollection
    {
        private Control container;
        private List<CustomTaskPane> panes = new List<CustomTaskPane>();

        public CustomTaskPaneCollection(Control container)
        {
            this.container = container;
        }

        public int Count
        {
            get { return panes.Count; }
        }

        public CustomTaskPane Add(UserControl control, string title)
        {
            CustomTaskPane pane = new CustomTaskPane(control, title);
            panes.Add(pane);
            container.Controls.Add(pane.Frame);
            return pane;
        }

        public void Remove(CustomTaskPane pane)
        {
            panes.Remove(pane);
            container.Controls.Remove(pane.Frame);
        }
    }
}
