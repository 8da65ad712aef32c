namespace Omron.Controls.Flowchart
{
    using System;
    using System.Collections.Generic;
    using Omron.Common.DataModel;
    using Omron.Controls.DiagramEditor.Interfaces;
    using Omron.Controls.Flowchart.Elements;

    /// <summary>
    /// Creates the flowchart element that shows a block, chosen by the block type, and the groups
    /// of elements (For/Next, While/Wend, Until/Loop, If/Else/EndIf, Select Case) that the toolbox
    /// offers as one item.
    /// </summary>
    public class FlowchartElementFactory
    {
        private readonly List<ICABlockDescriptor> descriptors = new List<ICABlockDescriptor>();

        /// <summary>
        /// Gets the descriptors in which <see cref="CreateCompositeElement"/> looks for the other
        /// blocks of a group.
        /// </summary>
        public ICollection<ICABlockDescriptor> Descriptors
        {
            get { return descriptors; }
        }

        /// <summary>
        /// Gets every element type the factory creates, for the XML serializer.
        /// </summary>
        public static Type[] GetElementTypes()
        {
            return new Type[]
            {
                typeof(EntryElement),
                typeof(ExitElement),
                typeof(StatementElement),
                typeof(NoLabelStatementElement),
                typeof(TextStatementElement),
                typeof(LabelElement),
                typeof(CallElement),
                typeof(JumpElement),
                typeof(WendElement),
                typeof(ConditionElement),
                typeof(IfsElement),
                typeof(WhileElement),
                typeof(NextElement),
                typeof(LoopElement),
                typeof(HexagonStatement)
            };
        }

        /// <summary>
        /// Creates an element showing a new block of the given descriptor.
        /// </summary>
        /// <returns>The element, or null without a descriptor.</returns>
        public static FlowchartElement CreateFlowchartElement(ICABlockDescriptor descriptor)
        {
            if (descriptor == null)
            {
                return null;
            }

            return CreateFlowchartElement(new FlowchartBlock(descriptor));
        }

        /// <summary>
        /// Creates an element showing the given block.
        /// </summary>
        /// <returns>The element, or null without a block.</returns>
        public static FlowchartElement CreateFlowchartElement(FlowchartBlock block)
        {
            if (block == null)
            {
                return null;
            }

            FlowchartElement element = CreateElementFor(block.Descriptor == null ? (BlockType?)null : block.Descriptor.Type);
            element.Block = block;
            return element;
        }

        /// <summary>
        /// Creates the group that a structure's opening block stands for, with a new block for
        /// each member: For/Next, While/Wend, Until/Loop, If/Else/EndIf and
        /// SelectCase/Case/CaseElse/Break. The other members are looked up in
        /// <see cref="Descriptors"/> among those of the same series.
        /// </summary>
        /// <returns>The group, or null when the block opens no structure or a member is missing.</returns>
        public IDiagramElement CreateCompositeElement(ICABlockDescriptor descriptor)
        {
            if (descriptor == null)
            {
                return null;
            }

            switch (descriptor.Type)
            {
                case BlockType.For:
                    {
                        ICABlockDescriptor next = FindPartner(descriptor, BlockType.Next);
                        return next == null ? null : new ForNextGroup(CreateFlowchartElement(descriptor), CreateFlowchartElement(next));
                    }

                case BlockType.While:
                    {
                        ICABlockDescriptor wend = FindPartner(descriptor, BlockType.Wend, BlockType.WEnd, BlockType.EndWhile);
                        return wend == null ? null : new WhileWendGroup(CreateFlowchartElement(descriptor), CreateFlowchartElement(wend));
                    }

                case BlockType.Until:
                    {
                        ICABlockDescriptor loop = FindPartner(descriptor, BlockType.Loop);
                        return loop == null ? null : new UntilLoopGroup(CreateFlowchartElement(descriptor), CreateFlowchartElement(loop));
                    }

                case BlockType.If:
                    {
                        ICABlockDescriptor elseDescriptor = FindPartner(descriptor, BlockType.Else);
                        ICABlockDescriptor endIf = FindPartner(descriptor, BlockType.EndIf);
                        if (elseDescriptor == null || endIf == null)
                        {
                            return null;
                        }

                        return new IfsGroup(CreateFlowchartElement(descriptor), CreateFlowchartElement(elseDescriptor), CreateFlowchartElement(endIf));
                    }

                case BlockType.SelectCase:
                    {
                        ICABlockDescriptor caseDescriptor = FindPartner(descriptor, BlockType.Case);
                        ICABlockDescriptor caseElse = FindPartner(descriptor, BlockType.CaseElse);
                        ICABlockDescriptor endSelect = FindPartner(descriptor, BlockType.Break);
                        if (caseDescriptor == null || caseElse == null || endSelect == null)
                        {
                            return null;
                        }

                        return new SelectCaseGroup(CreateFlowchartElement(descriptor), CreateFlowchartElement(caseDescriptor),
                            CreateFlowchartElement(caseElse), CreateFlowchartElement(endSelect));
                    }

                default:
                    return null;
            }
        }

        private ICABlockDescriptor FindPartner(ICABlockDescriptor opening, params BlockType[] types)
        {
            foreach (BlockType type in types)
            {
                foreach (ICABlockDescriptor candidate in descriptors)
                {
                    if (candidate != null && candidate.Type == type && candidate.SeriesName == opening.SeriesName)
                    {
                        return candidate;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// The element class by block type: entries and exits are ovals, loop heads hexagons,
        /// tests branch elements, jumps and loop ends jump elements, everything else a statement.
        /// </summary>
        private static FlowchartElement CreateElementFor(BlockType? type)
        {
            switch (type)
            {
                case BlockType.Entry:
                case BlockType.ProgramBegin:
                case BlockType.SubroutineBegin:
                case BlockType.SubroutineEntry:
                case BlockType.SubEntryBlock:
                    return new EntryElement();

                case BlockType.End:
                case BlockType.Exit:
                case BlockType.EndProgram:
                case BlockType.EndSubProgram:
                case BlockType.EndSubroutine:
                case BlockType.SubroutineExit:
                case BlockType.Return:
                case BlockType.ReturnBlock:
                case BlockType.ReturnFromSubroutine:
                case BlockType.ReturnFromSubroutineOfSpecifiedPriority:
                case BlockType.UnknownBlockInterpretedAsExit:
                case BlockType.Jumpop:
                case BlockType.JumpblockEnd:
                    return new ExitElement();

                case BlockType.If:
                    return new IfsElement();

                case BlockType.ConnectedJump:
                case BlockType.ConnectedJumpWithCatalog:
                case BlockType.LblBranch:
                case BlockType.Binary:
                case BlockType.Equal:
                case BlockType.Noteq:
                case BlockType.Greater:
                case BlockType.GreaterOrEq:
                case BlockType.Less:
                case BlockType.LessOrEqual:
                case BlockType.CheckTime:
                    return new ConditionElement();

                case BlockType.While:
                case BlockType.Repeat:
                    return new WhileElement();

                case BlockType.Wend:
                case BlockType.WEnd:
                case BlockType.EndR:
                    return new WendElement();

                case BlockType.For:
                case BlockType.Until:
                    return new HexagonStatement();

                case BlockType.Next:
                case BlockType.EndWhile:
                    return new NextElement();

                case BlockType.Loop:
                    return new LoopElement();

                case BlockType.Jump:
                    return new JumpElement();

                case BlockType.Label:
                    return new LabelElement();

                case BlockType.Call:
                case BlockType.GoSubProgram:
                    return new CallElement();

                case BlockType.CommandAlias:
                    return new TextStatementElement();

                case BlockType.Index:
                case BlockType.IndexLoop:
                case BlockType.Jog:
                case BlockType.Move:
                case BlockType.OptionStatement:
                    return new NoLabelStatementElement();

                default:
                    return new StatementElement();
            }
        }
    }
}
