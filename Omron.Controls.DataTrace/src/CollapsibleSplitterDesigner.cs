namespace Omron.Controls.DataTrace
{
    using System.Collections;
    using System.Windows.Forms.Design;

    public class CollapsibleSplitterDesigner : ControlDesigner
    {
        #region Protected Methods

        /// <summary>
        /// Remove the IsCollapsed, Border Style and Size properties from the ControlDesigner, 
        /// since are not available in the CollapsibleSplitter.
        /// </summary>
        /// <param name="properties"></param>
        protected override void PreFilterProperties(IDictionary properties)
        {
            // The names must match property names exactly; a name that isn't there is simply
            // ignored by Remove.
            properties.Remove("IsCollapsed");
            properties.Remove("BorderStyle");
            properties.Remove("Size");
        }

        #endregion Protected Methods
    }
}
