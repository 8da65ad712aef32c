/*
 * Turns a set of flowchart elements into connected diagram links. For each element it first links
 * the branch contact to every block named by a destination-pointer argument, then links the
 * continue contact to the element whose block number is one higher. Targets are found by a linear
 * search over the same element sequence, where -1 means no block. Each connector that
 * MakeConnection returns is added to the ElementManager, and a destination argument that names no
 * element is reset to -1.
 */
using System;
using System.Collections.Generic;
using Omron.Common.DataModel;
using Omron.Controls.DiagramEditor;
using Omron.Controls.DiagramEditor.Interfaces;
using Omron.Controls.Flowchart.Elements;

namespace Omron.Controls.Flowchart
{
    /// <summary>
    /// Provides the default implementation of the <see cref="IFlowchartConnector"/> interface.
    /// </summary>
    public class BaseFlowchartConnector : IFlowchartConnector
    {
        #region Implementation of IFlowchartConnector

        /// <summary>
        /// Establishes logical connections between the specified elements.
        /// </summary>
        /// <param name="manager">
        /// The <see cref="ElementManager"/> to which the connections should be made.
        /// </param>
        /// <param name="elements">
        /// The collection of elements which should be connected.
        /// </param>
        public virtual void Connect(ElementManager manager, IEnumerable<FlowchartElement> elements)
        {
            // The elements sequence is enumerated again inside every lookup, so it must be
            // repeatable, and each lookup is linear in its length.
            foreach (FlowchartElement element in elements)
            {
                ConnectBranchElement(manager, elements, element);
                ConnectNextElement(manager, elements, element);
            }
        }
        #endregion

        #region Protected Methods

        protected FlowchartElement FindElementByBlockNumber(IEnumerable<FlowchartElement> elements, int blockNumber)
        {
            // -1 marks an unassigned block, so it never matches, even if an element carries that
            // number.
            if (blockNumber == -1)
            {
                return null;
            }

            foreach (FlowchartElement element in elements)
            {
                if (element.BlockNumber == blockNumber)
                {
                    return element;
                }
            }

            return null;
        }

        /// <summary>
        /// Sequential flow: block 4 continues into block 5. Elements with no block number, or
        /// marked as terminations, get no continue link. No link is made either when the continue
        /// contact is null or MakeConnection returns null.
        /// </summary>
        protected void ConnectNextElement(ElementManager manager, IEnumerable<FlowchartElement> elements, FlowchartElement element)
        {
            int blockNumber = element.BlockNumber;

            if ((blockNumber != -1) && !element.IsTermination)
            {
                FlowchartElement next = FindElementByBlockNumber(elements, blockNumber + 1);

                if (next != null)
                {
                    IDiagramContact outputContact = element.ContinueContact;
                    IDiagramContact inputContact = next.InputContact;

                    if (outputContact != null)
                    {
                        IDiagramConnector connector = outputContact.MakeConnection(inputContact);

                        if (connector != null)
                        {
                            manager.AddElement(connector);
                        }
                    }
                }
            }
        }

        protected void ConnectBranchElement(ElementManager manager, IEnumerable<FlowchartElement> elements, FlowchartElement element)
        {
            foreach (ICABlockArgument arg in element.Block.Arguments)
            {
                // An argument counts as a branch destination when its descriptor type is
                // DestinationBlockPointerLocation or its role contains FB_G_DESTBLOCK. Arguments
                // without a descriptor are skipped.
                if ((arg != null) && (arg.Descriptor != null) &&
                    ((arg.Descriptor.Type == BlockArgumentType.DestinationBlockPointerLocation) ||
                    arg.Descriptor.Role.Contains("FB_G_DESTBLOCK")))
                {
                    // The argument value is converted to an integer block number, so a stored -1.0
                    // finds nothing.
                    FlowchartElement next = FindElementByBlockNumber(elements, Convert.ToInt32(arg.CurrentValue));

                    if (next != null)
                    {
                        IDiagramContact outputContact = element.BranchContact;
                        IDiagramContact inputContact = next.InputContact;

                        if ((outputContact != null) && (inputContact != null))
                        {
                            IDiagramConnector connector = outputContact.MakeConnection(inputContact);

                            if (connector != null)
                            {
                                manager.AddElement(connector);
                            }
                        }
                    }
                    else
                    {
                        // A destination that names no element in this set is reset to -1.0, the
                        // no-block marker, so the block data no longer points at a block that
                        // isn't there.
                        arg.CurrentValue = -1.0;
                    }
                }
            }
        }
        #endregion
    }
}
