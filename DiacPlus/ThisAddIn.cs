/*
 * Keeps the Word application and task pane collection handed in at construction, publishes the
 * instance through Globals.ThisAddIn, and gives Word its ribbon.
 */
using Word = Microsoft.Office.Interop.Word;

namespace DiacPlus
{
    //Clasa pornita de Word la incarcarea add-in-ului
    public class ThisAddIn : Microsoft.Office.Tools.AddIn
    {
        internal Word.Application Application;
        internal Microsoft.Office.Tools.CustomTaskPaneCollection CustomTaskPanes;

        public ThisAddIn(Word.Application application, Microsoft.Office.Tools.CustomTaskPaneCollection customTaskPanes)
        {
            Application = application;
            CustomTaskPanes = customTaskPanes;
            Globals.ThisAddIn = this;
        }

        protected override Microsoft.Office.Tools.Ribbon.OfficeRibbon[] CreateRibbonObjects()
        {
            // A new RibbonDiac is built on each call, and it is the only ribbon returned.
            return new Microsoft.Office.Tools.Ribbon.OfficeRibbon[] { new RibbonDiac() };
        }
    }
}
