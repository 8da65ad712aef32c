/*
 * Checks a flowchart's elements for errors and gives each reached element a block number. Parse
 * runs a fixed sequence of phases, each returning a PhaseResult; their errors are gathered in
 * order, and parsing stops at the first phase whose result reports ExitParse. After the basic
 * checks, it walks the graph from each beginning element and numbers the blocks using the
 * nextFreeBlockNumber counter, which carries over between Parse calls until Reset. Derived parsers
 * customise the walk and add checks through the virtual hooks for preprocessing, postprocessing,
 * jumps, additional checks and jump destinations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Omron.Common.CXDrive.Resources;
using Omron.Common.DataModel;

namespace Omron.Drives.FunctionBlocks.Flowcharts
{
    /// <summary>
    /// Parses flowchart tasks, subrountines and interrupts
    /// </summary>
    public class BaseParser : ICAFlowchartParser
    {
        /// <summary>
        /// When set, each beginning must be an Entry block (or a SubroutineEntry block in a
        /// subroutine), and CheckEndings reports elements that end the chart in the wrong way; when
        /// clear, beginnings are only checked against a list of terminating and jump block types.
        /// </summary>
        private bool entryAndExitRequired;
        /// <summary>
        /// Combined with the subroutine flag in CheckBeginnings: subroutines always need a single
        /// beginning, while a main chart needs one only when this is set.
        /// </summary>
        private bool mainChartMustBeConnected;
        /// <summary>
        /// Read only by PostprocessJump, which then rejects a jump whose destination has no label
        /// and is not a Connector block.
        /// </summary>
        private bool jumpMustLeadToLabel;
        /// <summary>
        /// Only Reset sets this back to zero, so charts parsed one after another without Reset get
        /// block numbers that continue from the previous chart; a fixed block number can also move
        /// it forward.
        /// </summary>
        private int nextFreeBlockNumber;

        /// <summary>
        /// Blocknumber to be used for thenext block that the parser assigns a blocknumber to
        /// </summary>
        public int NextFreeBlockNumber { get { return nextFreeBlockNumber; } set { nextFreeBlockNumber = value; } }

        /// <summary>
        /// Entry and exit blocks are required
        /// </summary>
        public bool IsEntryAndExitRequired { get { return entryAndExitRequired; } set { entryAndExitRequired = value; } }

        /// <summary>
        /// Flowchart needs to be connected top to bottom
        /// </summary>
        public bool MainChartMustBeConnected { get { return mainChartMustBeConnected; } set { mainChartMustBeConnected = value; } }

        /// <summary>
        /// Jumps need to lead to labels that are not on Jump blocks
        /// </summary>
        public bool JumpMustLeadToLabel { get { return jumpMustLeadToLabel; } set { jumpMustLeadToLabel = value; } }

        /// <summary>
        /// Parse a flowchart
        /// </summary>
        /// <param name="elements">Set of flowchart parse elements</param>
        /// <param name="subroutine">Whether the flowchart is a subroutine</param>
        /// <param name="mustBeEmpty">Whether there must not be any elements in the flowchart</param>
        /// <param name="unitNumber">Current unit number or -1 if not available.</param>
        /// <returns>Collection of parse errors</returns>
        public ICollection<ICACompilationResult> Parse(IEnumerable<ICAFlowchartParseElement> elements, bool subroutine,
                                                       bool mustBeEmpty, int unitNumber)
        {
            // Errors from every phase that runs are appended here in phase order.
            var collection = new List<ICACompilationResult>();

            // Clear all previous compile errors, just in case they have not been cleared earlier on.
            ClearElementErrors(elements);

            // Every element is set to the -1 "unnumbered" marker before the walk; WalkGraph uses
            // it to find elements reached twice, and CheckForUnnumberedElements uses it to find
            // elements the walk never reached.
            ClearBlockNumbers(elements);

            // Basic tests first

            PhaseResult result = CheckEmpty(elements, mustBeEmpty, unitNumber);
            collection.AddRange(result.Errors);
            // The same pattern follows every phase: keep its errors, then stop if the phase asked
            // to end the parse.
            if (result.ExitParse) return collection;

            // This runs before any phase that reads element.Block.Descriptor, so later phases can
            // read it without hitting a null block.
            result = CheckBlocksExist(elements, unitNumber);
            collection.AddRange(result.Errors);
            if (result.ExitParse) return collection;

            result = CheckCompleteness(elements, unitNumber);
            collection.AddRange(result.Errors);
            if (result.ExitParse) return collection;

            // Now for the building and detailed check

            ICollection<ICAFlowchartParseElement> beginnings = ParserUtilities.FindBeginningElements(elements);

            // All remaining phases use the same beginnings collection from FindBeginningElements.
            result = CheckBeginnings(elements, beginnings, subroutine, unitNumber);
            collection.AddRange(result.Errors);
            if (result.ExitParse) return collection;

            result = CheckEndings(elements, subroutine, unitNumber);
            collection.AddRange(result.Errors);
            if (result.ExitParse) return collection;

            result = CheckForUnlinkedElements(elements, beginnings, unitNumber);
            collection.AddRange(result.Errors);
            if (result.ExitParse) return collection;

            // The walk assigns block numbers and gives the jump hooks their destinations.
            result = WalkAllGraphs(beginnings, unitNumber);
            collection.AddRange(result.Errors);
            if (result.ExitParse) return collection;

            // This must run after the walk, because only the walk replaces the -1 markers.
            result = CheckForUnnumberedElements(elements, unitNumber);
            collection.AddRange(result.Errors);
            if (result.ExitParse) return collection;

            // The last phase, so its ExitParse flag is not checked; its errors are still added.
            result = AdditionalChecks(elements, unitNumber);
            collection.AddRange(result.Errors);

            return collection;
        }

        /// <summary>
        /// Parse crossed verifications in the flowchart
        /// </summary>
        /// <param name="module">Current module for Jump-to-Module</param>
        /// <param name="callback">Function for retrieving flowchart element</param>
        /// <returns>Collection of parse errors</returns>
        public virtual ICollection<ICACompilationResult> CrossedVerifications(ICAModule module,
            GetFirstFlowchartElementDelegate callback)
        {
            // The base parser has no cross-chart checks and always returns an empty list.
            var collection = new List<ICACompilationResult>();
            return collection;
        }

        /// <summary>
        /// Reset properties related to parsing
        /// </summary>
        public void Reset()
        {
            // Only the block number counter is reset; the flag properties keep their values.
            nextFreeBlockNumber = 0;
        }

        /// <summary>
        /// Get first element or default
        /// </summary>
        /// <param name="collection">Collection</param>
        /// <returns>First ICAFlowchartParseElement </returns>
        protected static ICAFlowchartParseElement FirstOrDefault(IEnumerable<ICAFlowchartParseElement> collection)
        {
            // Returns the first element, or null when the sequence is empty; PostprocessJump
            // depends on that null.
            IEnumerator<ICAFlowchartParseElement> enumToUse = collection.GetEnumerator();
            bool enumerationSucceeded = enumToUse.MoveNext();
            if (enumerationSucceeded)
            {
                return enumToUse.Current;
            }
            return null;
        }

        protected virtual PhaseResult PreprocessElement(Stack<ParseStackEntry> structStack,
                                                        ref ICAFlowchartParseElement current, bool firstElement,
                                                        int unitNumber)
        {
            // The default does nothing and leaves current unchanged.
            return new PhaseResult();
        }

        protected virtual PhaseResult PostprocessElement(Stack<ParseStackEntry> structStack,
                                                         ref ICAFlowchartParseElement current, bool firstElement,
                                                         int unitNumber)
        {
            // By default the walk follows ContinueElement; a null next element ends the loop in
            // WalkGraph.
            current = current.ContinueElement;
            return new PhaseResult();
        }

        protected virtual PhaseResult PostprocessJump(ref ICAFlowchartParseElement current, int unitNumber)
        {
            // The jump's destination is taken to be its first branch element.
            ICAFlowchartParseElement next = FirstOrDefault(current.BranchElements);

            var result = new PhaseResult();
            // An error is raised only if all four hold: a destination exists, the flag is set, the
            // destination has no label, and it is not a Connector block.
            if (next != null && jumpMustLeadToLabel && string.IsNullOrEmpty(next.Block.Label) &&
                next.Block.Descriptor.Type != BlockType.Connector)
            {
                result.AddError(current, false, SeverityType.Error, StringResources.FunctionBlocks_JumpToLabel,
                                unitNumber);
                return result;
            }

            // Setting current to null ends WalkGraph's loop, so the walk does not follow the jump.
            current = null;
            return result;
        }

        /// <summary>
        /// A hook for derived parsers; by default it returns no errors.
        /// </summary>
        protected virtual PhaseResult AdditionalChecks(IEnumerable<ICAFlowchartParseElement> elements, int unitNumber)
        {
            return new PhaseResult();
        }

        /// <summary>
        /// Called once for each beginning, only after every graph has been walked, so all reached
        /// blocks already have their final numbers.
        /// </summary>
        protected virtual void FillJumpDestinations(ICAFlowchartParseElement beginning)
        {
        }

        #region Basic tests

        private static void ClearElementErrors(IEnumerable<ICAFlowchartParseElement> elements)
        {
            foreach (ICAFlowchartParseElement element in elements)
            {
                element.ClearCompilationError();
            }
        }

        private static PhaseResult CheckBlocksExist(IEnumerable<ICAFlowchartParseElement> elements, int unitNumber)
        {
            var result = new PhaseResult();
            foreach (ICAFlowchartParseElement element in elements)
            {
                // A missing block or descriptor is reported here, before later phases read
                // Descriptor.Type.
                if (element.Block == null || element.Block.Descriptor == null)
                {
                    result.AddError(element, true, SeverityType.Error, StringResources.FunctionBlocks_InternalBlockError,
                                    unitNumber);
                }
            }
            return result;
        }

        private static PhaseResult CheckEmpty(IEnumerable<ICAFlowchartParseElement> elements, bool mustBeEmpty,
                                              int unitNumber)
        {
            var result = new PhaseResult();
            // When mustBeEmpty is set, every element gets one error; an empty sequence produces
            // none, so an empty chart passes.
            if (mustBeEmpty)
            {
                foreach (ICAFlowchartParseElement element in elements)
                {
                    result.AddError(element, true, SeverityType.Error,
                                    StringResources.FunctionBlocks_ParserNotEmptyTaskError, unitNumber);
                }
            }
            return result;
        }

        private static PhaseResult CheckCompleteness(IEnumerable<ICAFlowchartParseElement> elements, int unitNumber)
        {
            var result = new PhaseResult();
            foreach (ICAFlowchartParseElement element in elements)
            {
                // Test minimum connections
                string message = null;

                // Each element gets at most one message: missing inputs and outputs together give
                // InputsAndOutputsMissing, only inputs give InputsMissing, only outputs give
                // OutputsMissing, and none gives no error.
                bool inputsConnected = element.RequiredInputsAreConnected;
                bool outputsConnected = element.RequiredOutputsAreConnected;
                if (!inputsConnected)
                {
                    if (!outputsConnected)
                    {
                        message = StringResources.FunctionBlocks_InputsAndOutputsMissing;
                    }
                    else
                    {
                        message = StringResources.FunctionBlocks_InputsMissing;
                    }
                }
                else
                {
                    if (!outputsConnected)
                    {
                        message = StringResources.FunctionBlocks_OutputsMissing;
                    }
                }

                if (message != null)
                {
                    result.AddError(element, true, SeverityType.Error, message, unitNumber);
                }
            }
            return result;
        }

        private static PhaseResult CheckForUnlinkedElements(IEnumerable<ICAFlowchartParseElement> allElements,
                                                            IEnumerable<ICAFlowchartParseElement> beginnings,
                                                            int unitNumber)
        {
            var result = new PhaseResult();

            // Every element in the returned collection gets the same message.
            ICollection<ICAFlowchartParseElement> unlinked = ParserUtilities.GetUnlinkedElements(allElements, beginnings);
            if (unlinked.Count > 0)
            {
                string message = StringResources.FunctionBlocks_NoBeginning;

                // The more specific NoBeginningNoJump text is used only when the count that
                // includes jumps is zero.
                if (ParserUtilities.GetUnlinkedElementsIncludingJumps(allElements, beginnings) == 0)
                {
                    message = StringResources.FunctionBlocks_NoBeginningNoJump;
                }

                foreach (ICAFlowchartParseElement element in unlinked)
                {
                    result.AddError(element, true, SeverityType.Error, message, unitNumber);
                }
            }

            return result;
        }

        private static PhaseResult CheckForUnnumberedElements(IEnumerable<ICAFlowchartParseElement> allElements,
                                                              int unitNumber)
        {
            var result = new PhaseResult();
            foreach (ICAFlowchartParseElement element in allElements)
            {
                // Only the first element still marked -1 is reported, because the method returns
                // right after it, so this phase gives at most one error.
                if (element.BlockNumber == -1)
                {
                    string message = StringResources.FunctionBlocks_NotConnectedNoJump;
                    result.AddError(element, true, SeverityType.Error, message, unitNumber);
                    return result;
                }
            }

            return result;
        }

        #endregion

        #region Detailed tests

        private static void ClearBlockNumbers(IEnumerable<ICAFlowchartParseElement> elements)
        {
            foreach (ICAFlowchartParseElement element in elements)
            {
                // -1 is the marker for "not yet numbered in this parse".
                element.BlockNumber = -1;
            }
        }

        private PhaseResult CheckEndings(IEnumerable<ICAFlowchartParseElement> elements, bool subroutine, int unitNumber)
        {
            var result = new PhaseResult();

            // When the flag is clear, no ending checks run and the result is always empty.
            if (entryAndExitRequired)
            {
                foreach (ICAFlowchartParseElement element in elements)
                {
                    BlockType type = element.Block.Descriptor.Type;

                    bool subError = false;
                    bool exitError = false;

                    // In each case only one of subError and exitError can be true. For example, an
                    // End block in a subroutine gives EndSubMissing, a SubroutineExit in a main
                    // chart gives ExitMissing, and any other block with unlinked continuous
                    // outputs gives EndSubMissing in a subroutine or ExitMissing otherwise.
                    switch (type)
                    {
                        case BlockType.End:
                            {
                                subError = subroutine;
                                break;
                            }
                        case BlockType.SubroutineExit:
                            {
                                exitError = !subroutine;
                                break;
                            }
                        default:
                            {
                                if (element.HasUnlinkedContinuousOutputs())
                                {
                                    subError = subroutine;
                                    exitError = !subroutine;
                                }
                                break;
                            }
                    }

                    if (subError)
                    {
                        result.AddError(element, false, SeverityType.Error, StringResources.FunctionBlocks_EndSubMissing,
                                        unitNumber);
                    }
                    if (exitError)
                    {
                        result.AddError(element, false, SeverityType.Error, StringResources.FunctionBlocks_ExitMissing,
                                        unitNumber);
                    }
                }
            }

            return result;
        }

        private PhaseResult CheckBeginnings(IEnumerable<ICAFlowchartParseElement> allElements,
                                            ICollection<ICAFlowchartParseElement> beginnings, bool subroutine,
                                            int unitNumber)
        {
            var result = new PhaseResult();

            // Subroutines always need one connected chart; main charts need it only when
            // MainChartMustBeConnected is set.
            bool beginningsMustBeConnected = subroutine || mainChartMustBeConnected;

            // A single beginning, or none, skips this check.
            if (beginnings.Count > 1)
            {
                if (beginningsMustBeConnected)
                {
                    string message = StringResources.FunctionBlocks_UnconnectedError;
                    // Both texts start the same; Entry beginnings always get UnconnectedError,
                    // while other beginnings get NotConnectedNoJump when the count that includes
                    // jumps is zero.
                    string jumpMessage = StringResources.FunctionBlocks_UnconnectedError;

                    if (ParserUtilities.GetUnlinkedElementsIncludingJumps(allElements, beginnings) == 0)
                    {
                        jumpMessage = StringResources.FunctionBlocks_NotConnectedNoJump;
                    }

                    foreach (ICAFlowchartParseElement beginning in beginnings)
                    {
                        if (beginning.Block.Descriptor.Type == BlockType.Entry)
                        {
                            result.AddError(beginning, true, SeverityType.Error, message, unitNumber);
                        }
                        else
                        {
                            result.AddError(beginning, true, SeverityType.Error, jumpMessage, unitNumber);
                        }
                    }

                    // If these errors ended the parse, the per-beginning checks below are skipped.
                    if (result.ExitParse) return result;
                }
            }

            // Checks for each beginning

            foreach (ICAFlowchartParseElement beginning in beginnings)
            {
                string message = null;

                BlockType type = beginning.Block.Descriptor.Type;

                // For example, with the flag set, a main chart starting with a SubroutineEntry
                // block gets EntryMissing, and a subroutine starting with an Entry block gets
                // SubMissing.
                if (entryAndExitRequired)
                {
                    if (subroutine)
                    {
                        if (type != BlockType.SubroutineEntry)
                        {
                            message = StringResources.FunctionBlocks_SubMissing;
                        }
                    }
                    else
                    {
                        if (type != BlockType.Entry)
                        {
                            message = StringResources.FunctionBlocks_EntryMissing;
                        }
                    }
                }
                else
                {
                    // When entry and exit blocks are optional, a chart still may not start with
                    // one of these terminating or jump block types; other types pass.
                    switch (type)
                    {
                        case BlockType.End:
                        case BlockType.Exit:
                        case BlockType.Jump:
                        case BlockType.ReturnFromSubroutine:
                        case BlockType.ReturnFromSubroutineOfSpecifiedPriority:
                        case BlockType.UnknownBlockInterpretedAsExit:
                            {
                                message = StringResources.FunctionBlocks_BadBeginning;
                                break;
                            }
                    }
                }

                if (message != null)
                {
                    result.AddError(beginning, true, SeverityType.Error, message, unitNumber);
                }
            }

            return result;
        }

        /// <summary>
        /// Process all graphs connected to the beginnings
        /// </summary>
        /// <param name="beginnings">Beginnings</param>
        /// <param name="unitNumber">Current unit number or -1 if not available.</param>
        private PhaseResult WalkAllGraphs(IEnumerable<ICAFlowchartParseElement> beginnings, int unitNumber)
        {
            var result = new PhaseResult();

            // Beginnings are walked in ascending FixedBlockNumber order, so charts with no fixed
            // number (zero or less) are numbered first, and a fixed number is used when the
            // counter has not yet passed it. The loop keeps going whatever one walk returns.
            foreach (
                ICAFlowchartParseElement beginning in beginnings.OrderBy(b => b.FixedBlockNumber))
            {
                PhaseResult walkResult = WalkGraph(beginning, unitNumber);
                result.Append(walkResult);
            }


            // Cross-reference jumps to blocks once all blocks have valid numbers.
            foreach (ICAFlowchartParseElement beginning in beginnings.OrderBy(b => b.FixedBlockNumber))
            {
                // This second pass runs after every walk, so a jump may point to a block in a
                // graph that was numbered later.
                FillJumpDestinations(beginning);
            }

            return result;
        }

        private PhaseResult WalkGraph(ICAFlowchartParseElement beginning, int unitNumber)
        {
            // Pre- and postprocessing hooks push and pop structure starts here; whatever is still
            // on the stack after the walk is an open structure.
            var structureStack = new Stack<ParseStackEntry>();
            ICAFlowchartParseElement current = beginning;

            var result = new PhaseResult();

            // Only for the first element
            bool firstElement = true;

            while (current != null)
            {
                // The hook may replace current through ref before it is numbered.
                PhaseResult preProcessResult = PreprocessElement(structureStack, ref current, firstElement, unitNumber);
                result.Append(preProcessResult);
                if (result.ExitParse) return result;

                // An element that already has a number was reached twice in this parse, so the
                // walk reports a control flow error and stops.
                if (current.BlockNumber != -1)
                {
                    string message = StringResources.FunctionBlocks_ControlFlowError;

                    result.AddError(current, true, SeverityType.Error, message,
                                    unitNumber);

                    return result;
                }

                // For example, with the counter at 5: an element with no fixed number gets 5 and
                // the counter moves to 6; one fixed at 3 gets an error and is given 5; one fixed
                // at 9 gets 9 and the counter moves to 10, leaving 5–8 unused.
                int freeBlockNumber = nextFreeBlockNumber;

                if (current.FixedBlockNumber <= 0)
                {
                    current.BlockNumber = freeBlockNumber;
                    nextFreeBlockNumber++;
                }
                else
                {
                    if (current.FixedBlockNumber < freeBlockNumber)
                    {
                        // This block number is already used! Re-allocate blocknumber
                        result.AddError(current, false, SeverityType.Error,
                                        StringResources.FunctionBlocks_SelectedBlockNumberNotAvailable, unitNumber);
                        current.BlockNumber = freeBlockNumber;
                        nextFreeBlockNumber++;
                    }
                    else
                    {
                        current.BlockNumber = current.FixedBlockNumber;
                        nextFreeBlockNumber = current.FixedBlockNumber + 1;
                    }
                }

                // The postprocess hook chooses the next element through ref; null ends the loop.
                PhaseResult postProcessResult = PostprocessElement(structureStack, ref current, false, unitNumber);
                result.Append(postProcessResult);
                if (result.ExitParse) return result;

                // Only for the first loop
                firstElement = false;
            }

            // Check open loops/structures
            while (structureStack.Count > 0)
            {
                // Each unclosed structure is reported at the element where it began, and the stack
                // is emptied.
                ParseStackEntry current2 = structureStack.Pop();
                string message = StringResources.FunctionBlocks_OpenStructure;
                result.AddError(current2.StructStart, true, SeverityType.Error, message, unitNumber);
            }

            return result;
        }

        #endregion
    }
}
