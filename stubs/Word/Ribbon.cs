// Stand-in for the VSTO ribbon classes (Microsoft.Office.Tools.Ribbon): the members the add-in's
// designer code sets, which the host window turns into a tab, groups and buttons.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace Microsoft.Office.Tools.Ribbon
{
    public enum RibbonControlIdType
    {
        Custom,
        Office
    }

    public class RibbonControlId
    {
        public RibbonControlIdType ControlIdType;
        public string OfficeId;
    }

    public class RibbonControlEventArgs : EventArgs
    {
    }

    public class RibbonUIEventArgs : EventArgs
    {
    }

    /// <summary>
    /// What every ribbon element has; the layout calls change nothing here.
    /// </summary>
    public class RibbonComponent : Component
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public object Tag { get; set; }

        public void SuspendLayout()
        {
        }

        public void ResumeLayout(bool performLayout)
        {
        }

        public void PerformLayout()
        {
        }
    }

    public class OfficeRibbon : RibbonComponent
    {
        public string RibbonType { get; set; }
        public List<RibbonTab> Tabs = new List<RibbonTab>();
        public event EventHandler<RibbonUIEventArgs> Load;

        internal void OnLoad()
        {
            if (Load != null)
                Load(this, new RibbonUIEventArgs());
        }
    }

    public class RibbonTab : RibbonComponent
    {
        public RibbonControlId ControlId = new RibbonControlId();
        public List<RibbonGroup> Groups = new List<RibbonGroup>();
    }

    public class RibbonGroup : RibbonComponent
    {
        public List<RibbonComponent> Items = new List<RibbonComponent>();
    }

    public class RibbonButton : RibbonComponent
    {
        public Microsoft.Office.Core.RibbonControlSize ControlSize { get; set; }
        public Image Image { get; set; }
        public bool ShowImage { get; set; }
        public event EventHandler<RibbonControlEventArgs> Click;

        internal void OnClick()
        {
            if (Click != null)
                Click(this, new RibbonControlEventArgs());
        }
    }

    /// <summary>
    /// The ribbons the host took from the add-in.
    /// </summary>
    public class RibbonReadOnlyCollection
    {
        internal static List<OfficeRibbon> Loaded = new List<OfficeRibbon>();

        public T GetRibbon<T>() where T : OfficeRibbon
        {
            return (T)Loaded.Find(ribbon => ribbon is T);
        }
    }
}
