namespace Omron.Drives.FunctionBlocks.Flowcharts
{
    using System;
    using System.Collections.Generic;
    using Omron.Common.DataModel;

    /// <summary>
    /// Utility functions for finding specific types of CAFlowchartParseElement's within a list
    /// </summary>
    public static class ParserUtilities
    {
        /// <summary>
        /// Finds the elements that can start a flowchart, placing those without any input first.
        /// </summary>
        /// <param name="elements">The elements to search.</param>
        /// <returns>The beginning elements.</returns>
        public static ICollection<ICAFlowchartParseElement> FindBeginningElements(IEnumerable<ICAFlowchartParseElement> elements)
        {
            var beginningsAndDependents = new List<ICAFlowchartParseElement>();
            var beginnings = new List<ICAFlowchartParseElement>();
            var dependentNotStrict = new List<ICAFlowchartParseElement>();

            // The result holds elements with no inputs at all first, then those with only
            // non-continuous inputs, each group in input order.
            foreach (var el in elements)
            {
                bool isRootCandidate = false;
                bool hasNoInputs = false;
                switch (el.Block.Descriptor.Type)
                {
                    case BlockType.Add:              // math
                    case BlockType.Binary:
                    case BlockType.Divide:
                    case BlockType.Greater:          //compare
                    case BlockType.GreaterOrEq:
                    case BlockType.Less:
                    case BlockType.LessOrEqual:
                    case BlockType.Noteq:
                    case BlockType.Equal:
                    case BlockType.If:               // branch
                    case BlockType.Endif:
                    case BlockType.Lin:              // timing
                    case BlockType.SetTime:
                    case BlockType.CheckTime:
                    case BlockType.Mod:              // flow
                    case BlockType.Multiply:
                    case BlockType.Not:
                    case BlockType.Root:
                    case BlockType.Sample:
                    case BlockType.Subtract:
                    case BlockType.Label:            // program
                    case BlockType.Time:
                    case BlockType.Entry:            // entry
                    case BlockType.SubroutineEntry:
                    case BlockType.ProgramBegin:
                    case BlockType.SubroutineBegin:

                        // A block becomes a candidate only when nothing feeds it continuously;
                        // inputs of other kinds are still allowed at this point.
                        isRootCandidate = (el.ContinuousInputs.Count == 0);
                        // Zero inputs of any kind marks a true root, which goes ahead of the
                        // dependent candidates.
                        hasNoInputs = (el.AllInputs.Count == 0);
                        break;
                    // Jumps and every block type not listed above never start a flowchart.
                    case BlockType.Jump:
                        isRootCandidate = false;
                        break;
                    default:
                        // Not a conditional, not a label, not a jump target
                        isRootCandidate = false;
                        break;
                }

                if (isRootCandidate)
                {
                    if (hasNoInputs)
                    {
                        // some candidates may be dependents also - we tag them initially as non-dependent and then
                        // do the dependency check afterwards. All real roots go to the front of the list
                        beginnings.Add(el);
                    }
                    else
                    {
                        // some dependents don't care if they break - we tag them so if we recognize an unlinked set
                        // we may use these to start to give more detail in our error message.
                        dependentNotStrict.Add(el);
                    }
                }
            }

            // Roots are copied before dependents so callers that take the first element get a
            // block with no inputs whenever one exists.
            foreach (var el in beginnings)
            {
                beginningsAndDependents.Add(el);
            }

            foreach (var el in dependentNotStrict)
            {
                beginningsAndDependents.Add(el);
            }

            return beginningsAndDependents;
        }

        /// <summary>
        /// Finds the elements that have no inputs of any kind.
        /// </summary>
        /// <param name="elements">The elements to search.</param>
        /// <returns>The beginning elements.</returns>
        public static ICollection<ICAFlowchartParseElement> FindBeginningElementsAll(IEnumerable<ICAFlowchartParseElement> elements)
        {
            var beginningsAndDependents = new List<ICAFlowchartParseElement>();
            foreach (var el in elements)
            {
                bool isRootCandidate = false;
                bool hasNoInputs = false;
                switch (el.Block.Descriptor.Type)
                {
                    case BlockType.Add:              // math
                    case BlockType.Binary:
                    case BlockType.Divide:
                    case BlockType.Greater:          //compare
                    case BlockType.GreaterOrEq:
                    case BlockType.Less:
                    case BlockType.LessOrEqual:
                    case BlockType.Noteq:
                    case BlockType.Equal:
                    case BlockType.If:               // branch
                    case BlockType.Endif:
                    case BlockType.Lin:              // timing
                    case BlockType.SetTime:
                    case BlockType.CheckTime:
                    case BlockType.Mod:              // flow
                    case BlockType.Multiply:
                    case BlockType.Not:
                    case BlockType.Root:
                    case BlockType.Sample:
                    case BlockType.Subtract:
                    case BlockType.Label:            // program
                    case BlockType.Time:

                        // Unlike the method above, every listed type is a candidate here; only the
                        // input count filters.
                        isRootCandidate = true;
                        hasNoInputs = (el.AllInputs.Count == 0);
                        break;
                    case BlockType.Jump:
                        isRootCandidate = false;
                        break;
                    default:
                        // Not a conditional, not a label, not a jump target
                        isRootCandidate = false;
                        break;
                }

                if (isRootCandidate)
                {
                    if (hasNoInputs)
                    {
                        // Elements that have any input, continuous or not, are left out, so an
                        // empty list means every block is fed from somewhere.
                        beginningsAndDependents.Add(el);
                    }
                }
            }

            return beginningsAndDependents;
        }

        /// <summary>
        /// Gets the elements that can't be reached from the beginnings following continuous outputs.
        /// </summary>
        /// <param name="allElements">All the elements.</param>
        /// <param name="beginnings">The beginning elements.</param>
        /// <returns>The unlinked elements.</returns>
        public static ICollection<ICAFlowchartParseElement> GetUnlinkedElements(IEnumerable<ICAFlowchartParseElement> allElements, IEnumerable<ICAFlowchartParseElement> beginnings)
        {
            var linkedElements = new Dictionary<ICAFlowchartParseElement, bool>();
            var unlinkedElements = new List<ICAFlowchartParseElement>();

            foreach (var elem in allElements)
            {
                // Dictionary.Add throws on a duplicate, so each element may appear only once in
                // allElements.
                linkedElements.Add(elem, false);
            }

            // Breadth-first walk; a beginning or output missing from allElements makes the indexer
            // throw KeyNotFoundException.
            var queue = new Queue<ICAFlowchartParseElement>(beginnings);
            while (queue.Count > 0)
            {
                var elemItr = queue.Dequeue();
                // The visited flag is set before enqueuing outputs, so cycles in the chart end
                // instead of looping forever.
                if (!linkedElements[elemItr])
                {
                    linkedElements[elemItr] = true;
                    // Only continuous outputs are followed, so blocks reached solely through jumps
                    // count as unlinked here.
                    foreach (var elem in elemItr.ContinuousOutputs)
                    {
                        queue.Enqueue(elem);
                    }
                }
            }

            foreach (var kv in linkedElements)
            {
                if (!kv.Value)
                {
                    unlinkedElements.Add(kv.Key);
                }
            }

            return unlinkedElements;
        }

        /// <summary>
        /// Counts the elements that can't be reached from the beginnings following all outputs, jumps included.
        /// </summary>
        /// <param name="allElements">All the elements.</param>
        /// <param name="beginnings">The beginning elements.</param>
        /// <returns>The number of unlinked elements.</returns>
        public static int GetUnlinkedElementsIncludingJumps(IEnumerable<ICAFlowchartParseElement> allElements, IEnumerable<ICAFlowchartParseElement> beginnings)
        {
            var linkedElements = new Dictionary<ICAFlowchartParseElement, bool>();
            int countOfUnlinkedElements = 0;

            foreach (var elem in allElements)
            {
                linkedElements.Add(elem, false);
            }

            var queue = new Queue<ICAFlowchartParseElement>(beginnings);
            while (queue.Count > 0)
            {
                var elemItr = queue.Dequeue();
                if (!linkedElements[elemItr])
                {
                    linkedElements[elemItr] = true;
                    // All outputs, jumps included, are followed, so this count is never larger
                    // than the one from GetUnlinkedElements for the same input.
                    foreach (var elem in elemItr.Outputs)
                    {
                        queue.Enqueue(elem);
                    }
                }
            }

            foreach (var kv in linkedElements)
            {
                if (!kv.Value)
                {
                    countOfUnlinkedElements++;
                }
            }

            return countOfUnlinkedElements;
        }
    }
}
