/*
 * Clicking the ribbon button asks the worker manager, built in the constructor, to create a task
 * pane and then start its background worker.
 */
using Microsoft.Office.Interop.Word;

namespace DiacPlus
{
    public partial class RibbonDiac 
    {

        private void RibbonDiac_Load(object sender, Microsoft.Office.Tools.Ribbon.RibbonUIEventArgs e)
        {
            

        }

          

        private void buttonSearch_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            workermanager.createTaskPane();
            // Started only after the pane is created.
            workermanager.runBackgroundWorker(false);

          
            }

        


        }
    

    public enum ProgressUserState { Loading,Searching }

}
