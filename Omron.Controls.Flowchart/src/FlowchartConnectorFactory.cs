using System;

namespace Omron.Controls.Flowchart
{
    /// <summary>
    /// A factory to create specific flowchart element based on given IO model
    /// </summary>
    public static class FlowchartConnectorFactory
    {
        /// <summary>
        /// Create appropriate flow chart element from IO model
        /// </summary>
        /// <param name="model">IO model that need to create flow chart element</param>
        /// <returns>flow chart element</returns>
        public static IFlowchartConnector CreateFlowchartElement(string model)
        {
            // Only the MX2, RX and LX names get the EzSQ connector; any other name, including
            // null, gets the base connector.
            switch (model)
            {
                case "MX2":
                case "3G3MX2":
                    // Each model has its short name and its full 3G3 name, and both map to the
                    // same connector.
                    return new EzSQFlowchartConnector();
                case "RX":
                case "3G3RX":
                    return new EzSQFlowchartConnector();
                case "3G3LX":
                    return new EzSQFlowchartConnector();
                default:
                    break;
            }

            return new BaseFlowchartConnector();
        }

        /// <summary>
        /// Get flow chart element types
        /// </summary>
        /// <returns>element types</returns>
        public static Type[] GetElementTypes()
        {
            // Lists every connector type the factory can return, for example so that serializers
            // know them.
            return new Type[] 
            { 
                typeof(BaseFlowchartConnector), 
                typeof(EzSQFlowchartConnector)
            };
        }
    }
}
