using System;
using Office = Microsoft.Office.Core;
using Word = Microsoft.Office.Interop.Word;

namespace DiacPlus
{
    /// <summary>
    /// This class acts as a container for all of the VSTO generated class
    /// objects that allow access to the document-level members for the host items
    /// that you programmed.  This class also has the added benefit of reliably
    /// providing access to host objects in very specific circumstances in which
    /// the generated class object for that host item is not available.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
    internal sealed class Globals {
        
        /// <summary>
        /// Private constructor; the class is used only through its static members.
        /// </summary>
        private Globals() {
        }
        
        internal static ThisAddIn ThisAddIn {
            get {
                return Globals._ThisAddIn;
            }
            set {
                // Set-once: a second assignment throws NotSupportedException, so the add-in
                // reference cannot be replaced after the first assignment.
                if ((Globals._ThisAddIn == null)) {
                    Globals._ThisAddIn = value;
                }
                else {
                    throw new System.NotSupportedException();
                }
            }
        }
        
        internal static ThisRibbonCollection Ribbons {
            get {
                // Created on first access and cached for later calls.
                if ((Globals._ThisRibbonCollection == null)) {
                    Globals._ThisRibbonCollection = new ThisRibbonCollection();
                }
                return Globals._ThisRibbonCollection;
            }
        }

        
        private static ThisAddIn _ThisAddIn;
        
                private static ThisRibbonCollection _ThisRibbonCollection;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
    internal sealed class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonReadOnlyCollection {
        
        internal RibbonDiac RibbonDiac {
            get {
                // Looks up the RibbonDiac instance held by the collection.
                return this.GetRibbon<RibbonDiac>();
            }
        }
    }
}
