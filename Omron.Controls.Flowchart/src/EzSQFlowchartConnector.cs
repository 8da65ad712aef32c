/*
 * Links flowchart elements by walking them once in the order given and adding a connector to the
 * element manager for each control-flow edge. Ordinary blocks join their continue contact to the
 * input of the element whose block number is one higher. If, For, Repeat and While push themselves
 * onto a stack of open structures, and the matching end blocks pop it; EndR, Next and EndWhile
 * first link their branch contact back to the opening element. A statement followed by Else is
 * linked to the enclosing If's end block instead, and labels get a two-digit display name. The
 * stack and its level are instance fields shared by all the helpers.
 */
namespace Omron.Controls.Flowchart
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Omron.Common.DataModel;
    using Omron.Controls.Flowchart.Elements;
    using Omron.Controls.DiagramEditor;
    using Omron.Controls.DiagramEditor.Interfaces;

    /// <summary>
    /// This class act as a bridge between elements of a flowchart and DiagramEditor.
    /// This gives the flexibility to connect the elements automatically, which throws
    /// the pressure out of the user to do it manually.
    /// </summary>
    public class EzSQFlowchartConnector : BaseFlowchartConnector
    {
        /// <summary>
        /// Stack of open structures. The null added by Connect sits below them, so a lookup at
        /// level 0 finds null and makes no back link.
        /// </summary>
        private List<FlowchartElement> nestedStructures = new List<FlowchartElement>();
        //// keep track of how deep the blocks are nested
        private int currentNestLevel;

        /// <summary>
        /// Connect all elements to the IDiagramConnector in DiagramEditor
        /// </summary>
        /// <param name="manager">DiagramEditor manager which provides OpenDiagramEditor.ElementManager class</param>
        /// <param name="elements">Enumerator for all flowchart elements</param>
        public override void Connect(ElementManager manager, IEnumerable<FlowchartElement> elements)
        {
            // Keeps nestedStructures[currentNestLevel] valid before any structure has been opened.
            this.nestedStructures.Add(null);
            foreach (FlowchartElement element in elements)
            {
                // The stack follows enumeration order, so an end block pops whichever structure
                // was opened most recently.
                switch (element.Descriptor.Type)
                {
                case BlockType.If:
                    this.AddNestedStructure(element);
                    // If: the branch contact goes to the ThenBlockID element and the continue
                    // contact to the ElseBlockID element. When a looked-up element is null,
                    // ConnectTwoElements makes no link.
                    ConnectTwoElements(manager, element, FindElementByBlockNumber(elements, FindBlockID(element.Block.Arguments, "ThenBlockID")), ConnectionType.BranchContactToInputContact);
                    ConnectTwoElements(manager, element, FindElementByBlockNumber(elements, FindBlockID(element.Block.Arguments, "ElseBlockID")), ConnectionType.ContinueContactToInputContact);
                    break;
                case BlockType.EndIf:
                    // EndIf closes the If without a back link, then continues to the next block.
                    this.RemoveNestedStructure();
                    this.ProcessNextElement(manager, elements, element);
                    break;
                case BlockType.For:
                    this.AddNestedStructure(element);
                    this.ConnectNextElement(manager, elements, element);
                    break;
                case BlockType.Next:
                    this.MakeNextConnection(manager, elements, element);
                    break;
                case BlockType.Repeat:
                    this.AddNestedStructure(element);
                    this.ConnectNextElement(manager, elements, element);
                    // Repeat also branches to the block after its EndBlockID; EndBlockID 12
                    // targets block 13.
                    ConnectTwoElements(manager, element, FindElementByBlockNumber(elements, FindBlockID(element.Block.Arguments, "EndBlockID") + 1), ConnectionType.BranchContactToInputContact);
                    break;
                case BlockType.EndR:
                    // EndR links back to the Repeat but makes no link to the next block.
                    this.MakeWendConnection(manager, element);
                    break;
                case BlockType.While:
                    this.AddNestedStructure(element);
                    this.ConnectNextElement(manager, elements, element);
                    break;
                case BlockType.EndWhile:
                    this.MakeLoopConnection(manager, elements, element);
                    break;
                case BlockType.Call:
                case BlockType.GoSubProgram:
                case BlockType.LblBranch:
                    // ConnectBranchElement adds the branch link, and the normal link to the
                    // following block is made as well.
                    this.ConnectBranchElement(manager, elements, element);
                    this.ProcessNextElement(manager, elements, element);
                    break;
                case BlockType.Label:
                    SetLabelName((LabelElement)element);
                    this.ProcessNextElement(manager, elements, element);
                    break;
                case BlockType.EndSubProgram:
                case BlockType.Return:
                    //// skip
                    break;
                default:
                    this.ProcessNextElement(manager, elements, element);
                    break;
                }
            }
        }

        private static void ConnectTwoElements(ElementManager manager, FlowchartElement fromElement, FlowchartElement destinationElement, ConnectionType type)
        {
            // A null destination makes no connector, and a null returned by MakeConnection is not
            // added to the manager.
            if (destinationElement != null)
            {
                IDiagramContact from = null;
                IDiagramContact to = null;
                switch (type)
                {
                case ConnectionType.BranchContactToInputContact:
                    from = fromElement.BranchContact;
                    to = destinationElement.InputContact;
                    break;
                case ConnectionType.ContinueContactToInputContact:
                    from = fromElement.ContinueContact;
                    to = destinationElement.InputContact;
                    break;
                default:
                    break;
                }

                var connector = from.MakeConnection(to);
                if (connector != null)
                {
                    manager.AddElement(connector as IDiagramElement);
                }
            }
        }

        private static int FindBlockID(ICollection<ICABlockArgument> arguments, string argName)
        {
            // Returns the value of the first argument with that name whose type is NUMBER, or -1
            // if none matches.
            foreach (ICABlockArgument argument in arguments)
            {
                if (argument.Descriptor.Name == argName && argument.Descriptor.Type == BlockArgumentType.NUMBER)
                {
                    return (int)argument.CurrentValue;
                }
            }

            return -1;
        }

        /// <summary>
        /// Makes no link when no element with BlockNumber + 1 exists, such as after the last
        /// block.
        /// </summary>
        private void ProcessNextElement(ElementManager manager, IEnumerable<FlowchartElement> elements, FlowchartElement currentElement)
        {
            FlowchartElement nextElement = FindElementByBlockNumber(elements, currentElement.BlockNumber + 1);
            if (nextElement == null)
            {
                return;
            }

            // When the next block is Else, the current element ends the Then branch. It is linked
            // to the element at the enclosing If's EndBlockID rather than the Else; outside an If
            // it gets no link.
            switch (nextElement.Descriptor.Type)
            {
            case BlockType.Else:
                FlowchartElement currentNestedStructure = this.nestedStructures[this.currentNestLevel];
                if (currentNestedStructure != null && currentNestedStructure.Descriptor.Type == BlockType.If)
                {
                    ConnectTwoElements(manager, currentElement, FindElementByBlockNumber(elements, FindBlockID(currentNestedStructure.Block.Arguments, "EndBlockID")), ConnectionType.ContinueContactToInputContact);
                }

                break;
            default:
                ConnectTwoElements(manager, currentElement, nextElement, ConnectionType.ContinueContactToInputContact);
                break;
            }
        }

        private void MakeWendConnection(ElementManager manager, FlowchartElement element)
        {
            // Only a Repeat on top of the stack gets the back link, but the stack is popped either
            // way.
            FlowchartElement currentNestedStructure = this.nestedStructures[this.currentNestLevel];
            if (currentNestedStructure != null && currentNestedStructure.Descriptor.Type == BlockType.Repeat)
            {
                ConnectTwoElements(manager, element, currentNestedStructure, ConnectionType.BranchContactToInputContact);
            }

            this.RemoveNestedStructure();
        }

        private void MakeNextConnection(ElementManager manager, IEnumerable<FlowchartElement> elements, FlowchartElement element)
        {
            // Same check as for Repeat, here for For; afterwards the flow continues to the
            // following block.
            FlowchartElement currentNestedStructure = this.nestedStructures[this.currentNestLevel];
            if (currentNestedStructure != null && currentNestedStructure.Descriptor.Type == BlockType.For)
            {
                ConnectTwoElements(manager, element, currentNestedStructure, ConnectionType.BranchContactToInputContact);
            }

            this.RemoveNestedStructure();
            this.ProcessNextElement(manager, elements, element);
        }

        private void MakeLoopConnection(ElementManager manager, IEnumerable<FlowchartElement> elements, FlowchartElement element)
        {
            // Same check as for Repeat, here for While; afterwards the flow continues to the
            // following block.
            FlowchartElement currentNestedStructure = this.nestedStructures[this.currentNestLevel];
            if (currentNestedStructure != null && currentNestedStructure.Descriptor.Type == BlockType.While)
            {
                ConnectTwoElements(manager, element, currentNestedStructure, ConnectionType.BranchContactToInputContact);
            }

            this.RemoveNestedStructure();
            this.ProcessNextElement(manager, elements, element);
        }

        private void AddNestedStructure(FlowchartElement element)
        {
            // Level and list grow together, so nestedStructures[currentNestLevel] is the element
            // just added.
            this.currentNestLevel++;
            this.nestedStructures.Add(element);
        }

        private void RemoveNestedStructure()
        {
            // Never pops the bottom null, so an unmatched end block at level 0 is ignored.
            if (this.currentNestLevel > 0)
            {
                this.nestedStructures.RemoveAt(this.currentNestLevel);
                this.currentNestLevel--;
            }
        }

        private static void SetLabelName(LabelElement element)
        {
            foreach (ICABlockArgument block in element.Block.Arguments)
            {
                // Each argument of type NO sets the label, so the last one wins. The number is
                // zero-padded to two digits: 5 gives Label05 and 123 gives Label123.
                if (block != null && block.Descriptor != null && block.Descriptor.Type == BlockArgumentType.NO)
                {
                    element.Label = string.Format(CultureInfo.InvariantCulture, "Label{0:00}", (int)block.CurrentValue);
                }
            }
        }

        /// <summary>
        /// Chooses which contact of the source element starts the link; both kinds end at the
        /// destination's input contact.
        /// </summary>
        private enum ConnectionType
        {
            ContinueContactToInputContact,
            BranchContactToInputContact
        }
    }
}
