/*
 * Checks and links the blocks of an EzSQ flowchart program during compilation, as a BaseParser
 * subclass. PreprocessElement and PostprocessElement are called for each element as the base
 * parser walks a unit; they share a stack of open structures (If/Else, While, For, Until,
 * SelectCase). Each closing block pops its entry and writes resolved block numbers into the
 * opener's ElementId arguments whose role contains FB_H_DESTBLOCK1, 2 or 3. Select/Case linking
 * keeps extra state in two instance fields between calls. After the walk, AdditionalChecks
 * confirms that jumps only leave nesting levels, and CrossedVerifications checks subroutine calls
 * and nesting depth across the whole module.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Omron.Common.CXDrive.Resources;
using Omron.Common.DataModel;

namespace Omron.Drives.FunctionBlocks.Flowcharts
{
	public class EzSQParser : BaseParser
	{
		/// <summary>
		/// Descriptor index of an instruction that must be followed, ignoring Label blocks, by an
		/// instruction with the ChgParam index; PostprocessInstruction enforces this.
		/// </summary>
		private const string EepWrtId = "EepWrt";
		private const string ChgParamId = "ChgParam";
		/// <summary>
		/// Nesting depth limit used by ProcessIndentationLevel. Nesting is counted through called
		/// subroutines, so a 9th open level anywhere on a call path raises the warning.
		/// </summary>
		private const int MaxIdentLevel = 8;

		/// <summary>
		/// Last Case or CaseElse seen in the current Select; the next Case or the closing Break
		/// writes its own block number into this element's FB_H_DESTBLOCK1. Break resets it to
		/// null.
		/// </summary>
		private ICAFlowchartParseElement previousCase;
		/// <summary>
		/// Select element whose cases are being processed; CaseElse fills its FB_H_DESTBLOCK2 and
		/// Break fills its FB_H_DESTBLOCK1. Break resets it to null. Because these two fields hold
		/// state between calls, the Select/Case methods are instance methods, unlike the other
		/// handlers.
		/// </summary>
		private ICAFlowchartParseElement previousSelect;

		/// <summary>
		/// Units currently being followed by the recursive ProcessIndentationLevel, so a call cycle
		/// is not entered twice. It is per thread and created on first use, because a ThreadStatic
		/// field is only initialised on the first thread.
		/// </summary>
		[ThreadStatic]
		private static List<ICAProgramUnit> callPath;

		/// <summary>
		/// JumpMustLeadToLabel is read by PostprocessConnectedJump below; the other two flags are
		/// set here for BaseParser.
		/// </summary>
		public EzSQParser()
		{
			IsEntryAndExitRequired = true;
			JumpMustLeadToLabel = true;
			MainChartMustBeConnected = true;
		}

		#region ICAFlowchartParser

		/// <summary>
		/// Runs both module-wide checks in order: subroutine usage first, then nesting depth. Their
		/// errors are combined into one list. The callback supplies the element in a unit that each
		/// warning is attached to.
		/// </summary>
		public override ICollection<ICACompilationResult> CrossedVerifications(ICAModule module, GetFirstFlowchartElementDelegate callback)
		{
			List<ICACompilationResult> results = new List<ICACompilationResult>();

			PhaseResult phaseResult = ProcessSubroutines(module, callback);
			results.AddRange(phaseResult.Errors);

			phaseResult = ProcessIndentationLevel(module, callback);
			results.AddRange(phaseResult.Errors);

			return results;
		}

		#endregion

		#region BaseParser

		/// <summary>
		/// Runs before an element's postprocessing. On a non-first element, it rejects blocks that
		/// may only start a unit. It also handles the If and Select structures whose closing point
		/// is reached from inside the structure.
		/// </summary>
		protected override PhaseResult PreprocessElement(Stack<ParseStackEntry> structStack, ref ICAFlowchartParseElement current, 
			bool firstElement, int unitNumber)
		{
			BlockType type = current.Block.Descriptor.Type;
			PhaseResult results = new PhaseResult();

			if (!firstElement)
			{
				switch (type)
				{
					case BlockType.InstructionWithCatalog:
					case BlockType.CircuitSection:
						results.AddError(current, false, SeverityType.Critical, string.Format(StringResources.Culture, StringResources.FunctionBlocks_InvalidElementError, current.Block.Name), unitNumber);
						break;
				}
			}

			// The type checks below need an open structure; with an empty stack, only the
			// first-element check applies.
			if (structStack.Count == 0)
			{
				return results;
			}

			ParseStackEntry topStruct = structStack.Peek();
			switch (type)
			{
				// First arrival at an EndIf while the If entry is on top means the true path is
				// done. Args[0] is the If's ContinueElement (the false path) and Args[1] is the
				// join EndIf. The walk is redirected to the false path, and an Else entry is
				// pushed that expects to meet the same EndIf again.
				case BlockType.EndIf:
					if (topStruct.NoteType == BlockType.If)
					{
						structStack.Pop();
						current = topStruct.Args[0];
						ParseStackEntry entry = new ParseStackEntry();
						entry.NoteType = BlockType.Else;
						entry.Args.Add(topStruct.Args[1]);
						entry.StructStart = topStruct.StructStart;
						structStack.Push(entry);

						// The false path must open with an Else block, or run straight to the
						// EndIf when there is no else part.
						if (current.Block.Descriptor.Type != BlockType.Else && current.Block.Descriptor.Type != BlockType.EndIf)
						{
							results.AddError(topStruct.StructStart, false, SeverityType.Critical, StringResources.FunctionBlocks_ElseMissing, unitNumber);
						}
					}
					break;
				// Break closes a Select. Only the stack entry is dropped here;
				// PostprocessEndSelect wires the jump targets.
				case BlockType.Break:
					if (topStruct.NoteType == BlockType.SelectCase)
					{
						structStack.Pop(); 
					}
					break;
			}
			return results;
		}

		/// <summary>
		/// Dispatches on block type to a handler. Each handler may add errors and moves current to
		/// the next element to visit; null ends the walk. Unhandled types just follow their
		/// ContinueElement.
		/// </summary>
		protected override PhaseResult PostprocessElement(Stack<ParseStackEntry> structStack, ref ICAFlowchartParseElement current, 
			bool firstElement, int unitNumber)
		{
			BlockType curtype = current.Block.Descriptor.Type;
			switch (curtype)
			{
				case BlockType.If:
					return PostprocessIfs(structStack, ref current, unitNumber);
				case BlockType.EndIf:
					return PostprocessEndIfs(structStack, ref current, unitNumber);
				case BlockType.While:
					return PostprocessWhile(structStack, ref current, unitNumber);
				case BlockType.Wend:
					return PostprocessWend(structStack, ref current, unitNumber);
				case BlockType.For:
					return PostprocessFor(structStack, ref current, unitNumber);
				case BlockType.Next:
					return PostprocessNext(structStack, ref current, unitNumber);
				case BlockType.Until:
					return PostprocessUntil(structStack, ref current, unitNumber);
				case BlockType.Loop:
					return PostprocessLoop(structStack, ref current, unitNumber);
				case BlockType.Jump:
					return PostprocessJump(ref current, unitNumber);
				case BlockType.ConnectedJump:
				case BlockType.ConnectedJumpWithCatalog:
					return PostprocessConnectedJump(ref current, unitNumber); 
				case BlockType.SelectCase:
					return PostprocessSelectCase(structStack, ref current, unitNumber);
				case BlockType.Jumpop:
				case BlockType.JumpblockEnd:
					return PostprocessEnd(ref current);
				case BlockType.Call:
					return PostprocessCall(ref current, unitNumber);
				case BlockType.Else:
					return PostprocessElse(ref current, unitNumber);
				case BlockType.Case:
				case BlockType.CaseElse:
					return PostprocessCase(ref current, unitNumber);
				case BlockType.Break:
					return PostprocessEndSelect(ref current);
				case BlockType.Label:
					return PostprocessLabel(ref current, unitNumber);
				case BlockType.Instruction:
				case BlockType.InstructionWithCatalog:
				case BlockType.CircuitSection:
					return PostprocessInstruction(ref current, unitNumber);
			}
			current = current.ContinueElement;
			return new PhaseResult();
		}

		protected override PhaseResult AdditionalChecks(IEnumerable<ICAFlowchartParseElement> elements, int unitNumber)
		{
			return CheckJumpDestinations(elements, unitNumber);
		}

		#endregion

		#region Postprocessing

		/// <summary>
		/// Jumpop and JumpblockEnd end the path: setting current to null stops the walk after any
		/// labelled jump into this block is resolved.
		/// </summary>
		private static PhaseResult PostprocessEnd(ref ICAFlowchartParseElement current)
		{
			if (!string.IsNullOrEmpty(current.Block.Label) && current.Block.Descriptor.Type != BlockType.Label)
			{
				SetLabelDestinationNumber(current);
			}

			current = null;
			return new PhaseResult();
		}

		/// <summary>
		/// Besides the EepWrt pairing rule, this resolves labelled jumps into the instruction and
		/// steps to its continuation.
		/// </summary>
		private static PhaseResult PostprocessInstruction(ref ICAFlowchartParseElement current, int unitNumber)
		{
			PhaseResult results = new PhaseResult();

			if (current.Block.Descriptor.Index == EepWrtId && current.ContinueElement != null)
			{
				ICAFlowchartParseElement continueElement = current.ContinueElement;
				// Label blocks between the two instructions are skipped, so EepWrt, Label,
				// ChgParam still counts as a valid pair.
				while (continueElement != null && continueElement.Block.Descriptor.Type == BlockType.Label)
				{
					continueElement = continueElement.ContinueElement;
				}
				if (continueElement == null || continueElement.Block.Descriptor.Index != ChgParamId)
				{
					// On this error, the method returns without advancing current and without
					// resolving the label.
					results.AddError(current, false, SeverityType.Critical, StringResources.FunctionBlocks_EzSQParserEepWrtError, unitNumber);
					return results;
				}
			}

			if (!string.IsNullOrEmpty(current.Block.Label) && current.Block.Descriptor.Type != BlockType.Label)
			{
				SetLabelDestinationNumber(current);
			}

			current = current.ContinueElement;
			return results;
		}

		/// <summary>
		/// An Else directly followed by EndIf has an empty false branch and is reported.
		/// </summary>
		private static PhaseResult PostprocessElse(ref ICAFlowchartParseElement current, int unitNumber)
		{
			PhaseResult results = new PhaseResult();
			if (current.ContinueElement.Block.Descriptor.Type == BlockType.EndIf)
			{
				results.AddError(current, false, SeverityType.Critical, StringResources.FunctionBlocks_ElseMustHaveBlock, unitNumber);
			}
			current = current.ContinueElement;
			return results;
		}

		/// <summary>
		/// Opens an If. Both outgoing paths must meet at a common EndIf found by FindBranchJoin.
		/// The If entry records the false path and the join, and the walk continues down the first
		/// branch element (the true path).
		/// </summary>
		private static PhaseResult PostprocessIfs(Stack<ParseStackEntry> structStack, ref ICAFlowchartParseElement current, int unitNumber)
		{
			PhaseResult results = new PhaseResult();
			// A branch that starts at Else or EndIf is an empty true branch.
			foreach (var item in current.BranchElements)
			{
				if (item.Block.Descriptor.Type == BlockType.Else || item.Block.Descriptor.Type == BlockType.EndIf)
				{
					results.AddError(current, false, SeverityType.Critical, StringResources.FunctionBlocks_IfsMustHaveBlock, unitNumber);
				}
			}

			if (!string.IsNullOrEmpty(current.Block.Label) && current.Block.Descriptor.Type != BlockType.Label)
			{
				SetLabelDestinationNumber(current);
			}

			ICAFlowchartParseElement branch = FindBranchJoin(current);

			// A null join means no common unnumbered descendant was found, for example when one
			// side is missing or a path ends before the two sides meet.
			if (branch == null)
			{
				results.AddError(current, false, SeverityType.Critical, StringResources.FunctionBlocks_IfsJoinError, unitNumber);
			}
			else if (branch.Block.Descriptor.Type == BlockType.EndIf)
			{
				ParseStackEntry entry = new ParseStackEntry();
				entry.StructStart = current;
				entry.NoteType = BlockType.If;
				entry.Args.Add(current.ContinueElement);
				entry.Args.Add(branch);
				structStack.Push(entry);
				current = BaseParser.FirstOrDefault(current.BranchElements);
			}
			else
			{
				results.AddError(current, false, SeverityType.Critical, StringResources.FunctionBlocks_EndIfsMissing, unitNumber);
			}
			return results;
		}

		/// <summary>
		/// Second arrival at EndIf, after the false path. It pops the Else entry pushed by
		/// PreprocessElement and checks that this is the same EndIf that was found as the join. It
		/// then writes into the If: DESTBLOCK1 = first element of the true path, DESTBLOCK2 = first
		/// element of the false path, DESTBLOCK3 = this EndIf.
		/// </summary>
		private static PhaseResult PostprocessEndIfs(Stack<ParseStackEntry> structStack, ref ICAFlowchartParseElement current, int unitNumber)
		{
			PhaseResult results = new PhaseResult();
			ParseStackEntry st = null;

			if (structStack.Count > 0)
			{
				st = structStack.Pop();
			}

			if (st != null)
			{
				if (st.NoteType != BlockType.Else || st.Args[0] != current)
				{
					results.AddError(current, false, SeverityType.Critical, StringResources.FunctionBlocks_EndIfsError, unitNumber);
				}
				else
				{
					ICAFlowchartParseElement structCurrent = st.StructStart;
					IList<ICABlockArgument> jumpArgs = structCurrent.GetArgumentsByType(BlockArgumentType.ElementId);
					foreach (ICABlockArgument arg in jumpArgs)
					{
						if (arg.Descriptor.Role.Contains("FB_H_DESTBLOCK1"))
						{
							arg.CurrentValue = FirstOrDefault(structCurrent.BranchElements).BlockNumber;
						}
						else if (arg.Descriptor.Role.Contains("FB_H_DESTBLOCK2"))
						{
							arg.CurrentValue = structCurrent.ContinueElement.BlockNumber;
						}
						else if (arg.Descriptor.Role.Contains("FB_H_DESTBLOCK3"))
						{
							arg.CurrentValue = current.BlockNumber;
						}
					}
				}
				// current advances even when the entry did not match, so the walk goes on past a
				// mismatched EndIf. With an empty stack, current is left unchanged.
				current = current.ContinueElement;
			}
			return results;
		}

		/// <summary>
		/// A Label block takes its own block number as the value of its Label arguments. It also
		/// tells every jump that targets it. It is always reported with a deprecation warning.
		/// </summary>
		private static PhaseResult PostprocessLabel(ref ICAFlowchartParseElement current, int unitNumber)
		{
			IList<ICABlockArgument> labelArgs = current.GetArgumentsByType(BlockArgumentType.Label);
			foreach (ICABlockArgument arg in labelArgs)
			{
				arg.CurrentValue = current.BlockNumber;
			}

			SetLabelDestinationNumber(current);

			PhaseResult results = new PhaseResult();
			results.AddError(current, false, SeverityType.Warning, StringResources.FunctionBlocks_LabelDeprecatedWarning, unitNumber);
			current = current.ContinueElement;
			return results;
		}

		/// <summary>
		/// Resolves jumps into current. For each input element that lists current among both its
		/// Outputs and its BranchElements, current's block number is written into that element's
		/// FB_H_DESTBLOCK1, but only if the input is a ConnectedJump or ConnectedJumpWithCatalog.
		/// Inputs that reach current only through their continuation are left alone.
		/// </summary>
		private static void SetLabelDestinationNumber(ICAFlowchartParseElement current)
		{
			foreach (ICAFlowchartParseElement input in current.InputElements)
			{
				bool branch = false; 
				foreach (ICAFlowchartParseElement nextInput in input.Outputs)
				{
					if (nextInput == current)
					{
						if (input.BranchElements != null)
						{
							foreach (ICAFlowchartParseElement nextInputBranch in input.BranchElements)
							{
								if (nextInputBranch == current)
								{
									branch = true;
									break;
								}
							}

							if (branch)
							{
								break;
							}
						}
					}
				}

				if (branch)
				{
					if (input.Block.Descriptor.Type == BlockType.ConnectedJumpWithCatalog || 
					    input.Block.Descriptor.Type == BlockType.ConnectedJump)
					{
						IList<ICABlockArgument> jumpArgs = input.GetArgumentsByType(BlockArgumentType.ElementId);
						foreach (ICABlockArgument arg in jumpArgs)
						{
							if (arg.Descriptor.Role.Contains("FB_H_DESTBLOCK1"))
							{
								arg.CurrentValue = current.BlockNumber;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Opens a While loop. The body, after skipping labels, must not be empty. A Wend that
		/// feeds back into this While must still be at BlockNumber -1, meaning it is not yet
		/// visited in this walk. The walk then enters the body through ContinueElement.
		/// </summary>
		private static PhaseResult PostprocessWhile(Stack<ParseStackEntry> structStack,
			ref ICAFlowchartParseElement current, int unitNumber)
		{
			PhaseResult results = new PhaseResult();
			bool whileLoop = false;

			ICAFlowchartParseElement continueElement = current.ContinueElement;
			while (continueElement != null && continueElement.Block.Descriptor.Type == BlockType.Label)
			{
				continueElement = continueElement.ContinueElement;
			}

			if (continueElement == null || continueElement.Block.Descriptor.Type == BlockType.Wend)
			{ 
				// While statement is empty, or Wend is missing, error !
				results.AddError(current, false, SeverityType.Critical, StringResources.FunctionBlocks_EzSQParserLoopError, unitNumber);
				return results;
			}

			if (!string.IsNullOrEmpty(current.Block.Label) && current.Block.Descriptor.Type != BlockType.Label)
			{
				SetLabelDestinationNumber(current);
			}

			// The loop-back edge from Wend to While is what marks this as a well-formed loop.
			foreach (ICAFlowchartParseElement input in current.InputElements)
			{
				if (input.Block.Descriptor.Type == BlockType.Wend && input.BlockNumber == -1)
				{
					whileLoop = true;
					break;
				}
			}

			if (whileLoop)
			{
				ParseStackEntry entry = new ParseStackEntry();
				entry.StructStart = current;
				entry.NoteType = BlockType.While;
				structStack.Push(entry);
				current = current.ContinueElement;
			}
			else
			{
				results.AddError(current, false, SeverityType.Critical, StringResources.FunctionBlocks_WendMissing, unitNumber);
			}
			return results;
		}

		/// <summary>
		/// Closes a While. The Wend's branch must point back to the While on top of the stack. The
		/// While's FB_H_DESTBLOCK1 gets this Wend's number.
		/// </summary>
		private static PhaseResult PostprocessWend(Stack<ParseStackEntry> structStack, ref ICAFlowchartParseElement current, int unitNumber)
		{
			PhaseResult results = new PhaseResult();
			ICAFlowchartParseElement branch = FirstOrDefault(current.BranchElements);
			ParseStackEntry st = null;

			if (structStack.Count > 0)
			{
				st = structStack.Pop();
			}

			// The entry is popped before the check, so a mismatched Wend still removes whatever
			// structure was open.
			if ((st == null || st.NoteType != BlockType.While || branch != st.StructStart))
			{
				results.AddError(current, false, SeverityType.Critical, StringResources.FunctionBlocks_WendError, unitNumber);
			}
			else
			{
				ICAFlowchartParseElement structCurrent = st.StructStart;
				IList<ICABlockArgument> jumpArgs = structCurrent.GetArgumentsByType(BlockArgumentType.ElementId);
				foreach (ICABlockArgument arg in jumpArgs)
				{
					if (arg.Descriptor.Role.Contains("FB_H_DESTBLOCK1"))
					{
						arg.CurrentValue = current.BlockNumber;	
					}
				}

				// The walk resumes at the While's branch element, which is the loop exit, not at
				// the Wend's continuation.
				current = FirstOrDefault(st.StructStart.BranchElements); 
			}
			return results;
		}

		/// <summary>
		/// Opens a For loop. The checks follow the While pattern; additionally, any DirectValue
		/// argument whose role contains FB_H_STEP must not be zero.
		/// </summary>
		private static PhaseResult PostprocessFor(Stack<ParseStackEntry> structStack, ref ICAFlowchartParseElement current, int unitNumber)
		{
			PhaseResult results = new PhaseResult();
			bool forLoop = false;

			IList<ICABlockArgument> argList = current.GetArgumentsByType(BlockArgumentType.DirectValue);
			foreach (ICABlockArgument arg in argList)
			{
				// A step of 0.0 is reported but does not stop processing, so the loop structure is
				// still checked and pushed.
				if (arg.Descriptor.Role.Contains("FB_H_STEP") && arg.CurrentValue == 0.0)
				{
					results.AddError(current, false, SeverityType.Critical, string.Format(CultureInfo.CurrentUICulture, StringResources.FunctionBlocks_ArgumentCannotBeZeroError, arg.Descriptor.Name, current.Block.Name), unitNumber);
				}
			}

			ICAFlowchartParseElement continueElement = current.ContinueElement;
			while (continueElement != null && continueElement.Block.Descriptor.Type == BlockType.Label)
			{
				continueElement = continueElement.ContinueElement;
			}

			if (continueElement == null || continueElement.Block.Descriptor.Type == BlockType.Next)
			{
				// For statement is empty, or Next is missing, error !
				results.AddError(current, false, SeverityType.Critical, StringResources.FunctionBlocks_EzSQParserLoopError, unitNumber);
				return results;
			}

			if (!string.IsNullOrEmpty(current.Block.Label) && current.Block.Descriptor.Type != BlockType.Label)
			{
				SetLabelDestinationNumber(current);
			}

			foreach (ICAFlowchartParseElement input in current.InputElements)
			{
				if (input.Block.Descriptor.Type == BlockType.Next && input.BlockNumber == -1)
				{
					forLoop = true;
					break;
				}
			}

			if (forLoop)
			{
				ParseStackEntry entry = new ParseStackEntry();
				entry.StructStart = current;
				entry.NoteType = BlockType.For;
				structStack.Push(entry);
				current = current.ContinueElement;
			}
			else
			{
				results.AddError(current, false, SeverityType.Critical, StringResources.FunctionBlocks_NextMissing, unitNumber);
			}
			return results;
		}

		/// <summary>
		/// Closes a For. The Next must branch back to the For on top of the stack. The For's
		/// FB_H_DESTBLOCK1 gets this Next's number. Unlike Wend, the walk continues at the Next's
		/// own continuation.
		/// </summary>
		private static PhaseResult PostprocessNext(Stack<ParseStackEntry> structStack, ref ICAFlowchartParseElement current, int unitNumber)
		{
			PhaseResult results = new PhaseResult();
			ICAFlowchartParseElement branch = FirstOrDefault(current.BranchElements);
			ParseStackEntry st = null;

			if (structStack.Count > 0)
			{
				st = structStack.Pop();
			}

			if ((st == null || st.NoteType != BlockType.For || branch != st.StructStart))
			{
				results.AddError(current, false, SeverityType.Critical, StringResources.FunctionBlocks_NextError, unitNumber);
			}
			else
			{
				ICAFlowchartParseElement structCurrent = st.StructStart;
				IList<ICABlockArgument> jumpArgs = structCurrent.GetArgumentsByType(BlockArgumentType.ElementId);
				foreach (ICABlockArgument arg in jumpArgs)
				{
					if (arg.Descriptor.Role.Contains("FB_H_DESTBLOCK1"))
					{
						arg.CurrentValue = current.BlockNumber;
					}
				}

				current = current.ContinueElement;
			}
			return results;
		}

		/// <summary>
		/// Opens an Until loop. The body must not be empty, and an unvisited Loop block must feed
		/// back into this element.
		/// </summary>
		private static PhaseResult PostprocessUntil(Stack<ParseStackEntry> structStack, 
			ref ICAFlowchartParseElement current, int unitNumber)
		{
			PhaseResult results = new PhaseResult();
			bool until = false;

			ICAFlowchartParseElement continueElement = current.ContinueElement;
			while (continueElement != null && continueElement.Block.Descriptor.Type == BlockType.Label)
			{
				continueElement = continueElement.ContinueElement;
			}

			if (continueElement == null || continueElement.Block.Descriptor.Type == BlockType.Loop)
			{ 
				// Until loop is missing
				results.AddError(current, false, SeverityType.Critical, StringResources.FunctionBlocks_EzSQParserLoopError, unitNumber);
				return results;
			}

			if (!string.IsNullOrEmpty(current.Block.Label) && current.Block.Descriptor.Type != BlockType.Label)
			{
				SetLabelDestinationNumber(current);
			}

			foreach (ICAFlowchartParseElement input in current.InputElements)
			{
				if (input.Block.Descriptor.Type == BlockType.Loop && input.BlockNumber == -1)
				{
					until = true;
					break;
				}
			}

			if (until)
			{
				ParseStackEntry entry = new ParseStackEntry();
				entry.StructStart = current;
				entry.NoteType = BlockType.Until;
				structStack.Push(entry);
				current = current.ContinueElement;
			}
			else
			{
				results.AddError(current, false, SeverityType.Critical, StringResources.FunctionBlocks_UntilMissing, unitNumber);
			}
			return results;
		}

		/// <summary>
		/// Closes an Until. The Loop block must branch back to the Until on top of the stack. The
		/// Until's FB_H_DESTBLOCK1 gets this Loop's number, and the walk continues after the Loop.
		/// </summary>
		private static PhaseResult PostprocessLoop(Stack<ParseStackEntry> structStack, ref ICAFlowchartParseElement current, int unitNumber)
		{
			PhaseResult results = new PhaseResult();
			ICAFlowchartParseElement branch = FirstOrDefault(current.BranchElements);
			ParseStackEntry st = null;

			if (structStack.Count > 0)
			{
				st = structStack.Pop();
			}

			if ((st == null || st.NoteType != BlockType.Until || branch != st.StructStart))
			{
				results.AddError(current, false, SeverityType.Critical, StringResources.FunctionBlocks_UntilError, unitNumber);
			}
			else
			{
				ICAFlowchartParseElement structCurrent = st.StructStart;
				IList<ICABlockArgument> jumpArgs = structCurrent.GetArgumentsByType(BlockArgumentType.ElementId);
				foreach (ICABlockArgument arg in jumpArgs)
				{
					// Only this handler guards against a null descriptor or role before matching
					// the role name.
					if (arg.Descriptor != null && arg.Descriptor.Role != null && arg.Descriptor.Role.Contains("FB_H_DESTBLOCK1"))
					{
						arg.CurrentValue = current.BlockNumber;
					}
				}

				current = current.ContinueElement;
			}
			return results;
		}

		/// <summary>
		/// A Subroutine argument below zero means the call has no destination unit assigned.
		/// </summary>
		private static PhaseResult PostprocessCall(ref ICAFlowchartParseElement current, int unitNumber)
		{
			PhaseResult results = new PhaseResult();
			IList<ICABlockArgument> callArgs = current.GetArgumentsByType(BlockArgumentType.Subroutine);
			foreach (ICABlockArgument arg in callArgs)
			{
				if (arg.CurrentValue < 0)
				{
					results.AddError(current, false, SeverityType.Critical, StringResources.FunctionBlocks_CallDestinationMissing, unitNumber);
				}
			}

			if (!string.IsNullOrEmpty(current.Block.Label) && current.Block.Descriptor.Type != BlockType.Label)
			{
				SetLabelDestinationNumber(current);
			}

			current = current.ContinueElement;
			return results;
		}

		#endregion

		#region Helpers

		/// <summary>
		/// Finds where the two paths leaving an If meet again. Each side collects itself plus every
		/// unnumbered element reachable through ContinuousOutputs; the join is taken from the
		/// intersection. Example: If → A → EndIf and If → B → EndIf share only EndIf, and EndIf's
		/// inputs A and B are not shared, so EndIf is returned.
		/// </summary>
		private static ICAFlowchartParseElement FindBranchJoin(ICAFlowchartParseElement ifsElement)
		{
			ICAFlowchartParseElement continueOut = ifsElement.ContinueElement;
			if (continueOut == null)
			{
				return null;
			}

			ICAFlowchartParseElement branchOut = FirstOrDefault(ifsElement.BranchElements);
			if (branchOut == null)
			{
				return null;
			}

			SetCollection<ICAFlowchartParseElement> baseContinue = FindUnnumberedDescendants(continueOut);
			SetCollection<ICAFlowchartParseElement> baseBranch = FindUnnumberedDescendants(branchOut);
			baseContinue.Add(continueOut);
			baseBranch.Add(branchOut);
			SetCollection<ICAFlowchartParseElement> common = baseContinue.Intersect(baseBranch);
			// Returns the first common element with no inputs in the common set, which is the
			// earliest point where the paths meet rather than an element further downstream.
			foreach (ICAFlowchartParseElement elem in common)
			{
				SetCollection<ICAFlowchartParseElement> query = new SetCollection<ICAFlowchartParseElement>();
				query.Add(elem.InputElements);
				if (common.Intersect(query).Count == 0)
				{
					return elem;
				}
			}
			return null;
		}

		/// <summary>
		/// Breadth-first walk over ContinuousOutputs. It only collects and expands elements still
		/// at BlockNumber -1, so already numbered parts of the chart act as a boundary and loops do
		/// not cycle. top itself is not added; callers add it.
		/// </summary>
		private static SetCollection<ICAFlowchartParseElement> FindUnnumberedDescendants(ICAFlowchartParseElement top)
		{
			SetCollection<ICAFlowchartParseElement> result = new SetCollection<ICAFlowchartParseElement>();

			Queue<ICAFlowchartParseElement> queue = new Queue<ICAFlowchartParseElement>();
			queue.Enqueue(top);
			while (queue.Count > 0)
			{
				ICAFlowchartParseElement element = queue.Dequeue();
				if (element == null)
				{
					continue;
				}
				foreach (ICAFlowchartParseElement nextOut in element.ContinuousOutputs)
				{
					if (nextOut.BlockNumber == -1)
					{
						if (!result.Contains(nextOut))
						{
							result.Add(nextOut);
							queue.Enqueue(nextOut);
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Warns about each subroutine with no Call in the module targeting its unit number, and
		/// about a subroutine that calls itself directly. Indirect recursion through another unit
		/// is not detected here.
		/// </summary>
		private static PhaseResult ProcessSubroutines(ICAModule module, GetFirstFlowchartElementDelegate callback)
		{
			List<ICAAtomicBlock> callElements = GetCallElements(module);
			PhaseResult results = new PhaseResult();

			foreach (ICACompilationUnit unit in module.Units)
			{
				if (unit.IsSubroutine)
				{
					bool isCalled = false;
					foreach (ICAAtomicBlock call in callElements)
					{
						if (unit.UnitNumber == GetCallDestination(call))
						{
							isCalled = true;
							break;
						}
					}

					if (!isCalled)
					{
						results.AddError(callback(unit.UnitNumber), false, SeverityType.Warning, string.Format(StringResources.Culture, StringResources.FunctionBlocks_SubroutineNotCalledWarning, unit.Name), unit.UnitNumber);
						return results;
					}

					bool isRecursive = false;
					List<ICAAtomicBlock> subCalls = GetCallElements(unit);
					foreach (ICAAtomicBlock call in subCalls)
					{
						if (unit.UnitNumber == GetCallDestination(call))
						{
							isRecursive = true;
							break;
						}
					}
					if (isRecursive)
					{
						results.AddError(callback(unit.UnitNumber), false, SeverityType.Warning, string.Format(StringResources.Culture, StringResources.FunctionBlocks_RecursiveCallWarning, unit.Name), unit.UnitNumber);
					}
				}
			}
			return results;
		}

		/// <summary>
		/// Collects Call blocks from every unit of the module, subroutines included.
		/// </summary>
		private static List<ICAAtomicBlock> GetCallElements(ICAModule module)
		{
			List<ICAAtomicBlock> results = new List<ICAAtomicBlock>();
			foreach (ICACompilationUnit unit in module.Units)
			{
				results.AddRange(GetCallElements(unit));
			}
			return results;
		}

		/// <summary>
		/// Units that are not ICAProgramUnit yield an empty list.
		/// </summary>
		private static List<ICAAtomicBlock> GetCallElements(ICACompilationUnit unit)
		{
			List<ICAAtomicBlock> results = new List<ICAAtomicBlock>();
			ICAProgramUnit programUnit = unit as ICAProgramUnit;
			if (programUnit != null)
			{
				foreach (ICAAtomicBlock block in programUnit.Blocks)
				{
					if (block.Descriptor.Type == BlockType.Call)
					{
						results.Add(block);
					}
				}
			}
			return results;
		}

		/// <summary>
		/// Reads the first Subroutine-typed argument, cast to int, as the called unit number. A
		/// call without such an argument gives -1, which matches no unit.
		/// </summary>
		private static int GetCallDestination(ICAAtomicBlock call)
		{
			int destination = -1;
			foreach (ICABlockArgument arg in call.Arguments)
			{
				if (arg.Descriptor.Type == BlockArgumentType.Subroutine)
				{
					destination = (int)arg.CurrentValue;
					break;
				}
			}
			return destination;
		}

		/// <summary>
		/// Nesting depth is measured from each main (non-subroutine) unit only; subroutines are
		/// counted where they are called.
		/// </summary>
		private static PhaseResult ProcessIndentationLevel(ICAModule module, GetFirstFlowchartElementDelegate callback)
		{
			PhaseResult results = new PhaseResult();
			foreach (ICACompilationUnit unit in module.Units)
			{
				if (!unit.IsSubroutine)
				{
					ICAProgramUnit programUnit = unit as ICAProgramUnit;
					int level = 0;
					level = ProcessIndentationLevel(module, programUnit, level);
					// The recursive overload returns early once the limit is passed, so a result
					// above MaxIdentLevel means the limit was exceeded at some point, even if
					// later blocks would close levels again.
					if (level > MaxIdentLevel)
					{
						results.AddError(callback(unit.UnitNumber), false, SeverityType.Warning, string.Format(StringResources.Culture, StringResources.FunctionBlocks_EzSQMaxNestLevelReached, MaxIdentLevel), programUnit.UnitNumber);
					}
				}
			}
			return results;
		}

		/// <summary>
		/// Counts nesting by scanning blocks in block-number order: openers add one, closers
		/// subtract one. The current level is carried into called units. Example: two nested Ifs
		/// and then a call into a unit with seven nested loops reaches 9 inside the callee and
		/// returns 9.
		/// </summary>
		private static int ProcessIndentationLevel(ICAModule module, ICAProgramUnit programUnit, int level)
		{
			if (programUnit != null)
			{
				// The sort works on the unit's own block list, so the unit's blocks stay reordered
				// by block number afterward.
				List<ICABlock> blocks =  programUnit.Blocks as List<ICABlock>;
				blocks.Sort(delegate (ICABlock x, ICABlock y) { return (x as ICAAtomicBlock).BlockNumber.CompareTo((y as ICAAtomicBlock).BlockNumber); });

				foreach (ICAAtomicBlock block in blocks)
				{
					switch (block.Descriptor.Type)
					{
						case BlockType.While:
						case BlockType.Until:
						case BlockType.SelectCase:
						case BlockType.For:
						case BlockType.If:
						case BlockType.CircuitSection:
							level++;
							if (level > MaxIdentLevel)
							{
								return level;
							}
							break;
						case BlockType.EndIf:
						case BlockType.Next:
						case BlockType.Loop:
						case BlockType.Wend:
						// Jumpop and Break are counted as closers here, matching their treatment
						// in CheckJumpDestinations.
						case BlockType.Jumpop:
						case BlockType.Break:
							level--;
							break;
						case BlockType.Call:
							ICAProgramUnit callUnit = null;
							int destination = GetCallDestination(block);
							foreach (ICACompilationUnit unit in module.Units)
							{
								if (unit.UnitNumber == destination)
								{
									callUnit = unit as ICAProgramUnit;
									break;
								}
							}
							if (callUnit != null)
							{
								// Calls are followed into the called unit, carrying the current
								// depth, so nesting adds up across subroutine calls. A unit that
								// is already being followed on the current call path is not
								// entered again.
								if (callPath == null)
								{
									callPath = new List<ICAProgramUnit>();
								}
								// Re-entering a unit that is already on the call path would
								// recurse without end, so such a call adds no depth.
								if (callPath.Contains(callUnit))
								{
									break;
								}
								callPath.Add(callUnit);
								try
								{
									level = ProcessIndentationLevel(module, callUnit, level);
								}
								finally
								{
									// Removing the unit in finally keeps the per-thread path
									// balanced even if the nested scan throws.
									callPath.Remove(callUnit);
								}
								if (level > MaxIdentLevel)
								{
									return level;
								}
							}
							break;
					}
				}
			}
			return level;
		}

		/// <summary>
		/// Assigns each element a nesting address and then rejects jumps into a deeper or sibling
		/// structure. An address is the chain of "#nnnn" segments for the open structures enclosing
		/// the element. A jump is valid only if the target's address is a prefix of the jump's own
		/// address, so the target is at the same level or in an enclosing one.
		/// </summary>
		private static PhaseResult CheckJumpDestinations(IEnumerable<ICAFlowchartParseElement> elements, int unitNumber)
		{
			PhaseResult results = new PhaseResult();
			List<ICAFlowchartParseElement> nodes = new List<ICAFlowchartParseElement>(elements);
			// Addresses are built in block-number order, so the numbering must follow the textual
			// nesting.
			nodes.Sort(delegate (ICAFlowchartParseElement elx, ICAFlowchartParseElement ely) { return elx.BlockNumber.CompareTo(ely.BlockNumber); });
			Dictionary<int, string> addresses = new Dictionary<int, string>(nodes.Count);
			StringBuilder address = new StringBuilder();
			foreach (ICAFlowchartParseElement element in nodes)
			{
				switch (element.Block.Descriptor.Type)
				{
					case BlockType.While:
					case BlockType.Until:
					case BlockType.SelectCase:
					case BlockType.For:
					case BlockType.InstructionWithCatalog:
					case BlockType.CircuitSection:
					case BlockType.If:
						// An opener gets the address outside itself, then pushes its own segment
						// for the blocks inside it. Example: If 5 gets "", and an instruction 6
						// inside it gets "#0005".
						addresses.Add(element.BlockNumber, address.ToString());
						address.AppendFormat(CultureInfo.InvariantCulture, "#{0:0000}", element.BlockNumber);
						break;
					case BlockType.Case:
					case BlockType.CaseElse:
					case BlockType.Else:
						// Else and Case replace the last segment (one "#" plus four digits) with
						// their own. Their branch becomes a separate scope, so a jump from one
						// case into another case fails the prefix test. Example: Else 7 after If 5
						// turns "#0005" into "#0007".
						address.Remove(address.ToString().LastIndexOf('#'), 5);
						address.AppendFormat(CultureInfo.InvariantCulture, "#{0:0000}", element.BlockNumber);
						addresses.Add(element.BlockNumber, address.ToString());
						break;
					case BlockType.Wend:
					case BlockType.Loop:
					case BlockType.EndIf:
					case BlockType.Next:
					case BlockType.Jumpop:
					case BlockType.JumpblockEnd:
					case BlockType.Break:
						// Closers drop the last segment and take the outer address. EndIf 9 after
						// Else 7 gets "", so a jump from 6 ("#0005") to 9 passes, while a jump
						// from 9 to 6 is reported.
						address.Remove(address.ToString().LastIndexOf('#'), 5);
						addresses.Add(element.BlockNumber, address.ToString());
						break;
					default:
						addresses.Add(element.BlockNumber, address.ToString());
						break;
				}
			}

			foreach (ICAFlowchartParseElement element in nodes)
			{
				switch (element.Block.Descriptor.Type)
				{
					case BlockType.Jump:
					case BlockType.ConnectedJump:
					case BlockType.ConnectedJumpWithCatalog:
						// Each branch target of a jump is checked; the error is recorded with its
						// second argument set to true, unlike the other errors in this class.
						string fromAddress = addresses[element.BlockNumber];
						foreach (ICAFlowchartParseElement next in element.BranchElements)
						{
							string toAddress = addresses[next.BlockNumber];
							if (!fromAddress.StartsWith(toAddress, StringComparison.OrdinalIgnoreCase))
							{
								results.AddError(element, true, SeverityType.Critical, StringResources.FunctionBlocks_InvalidJumpError, unitNumber);
							}
						}
						break;
				}
			}
			return results;
		}


		#region SelectCase Helper Functions

		/// <summary>
		/// Opens a Select. The element is remembered as previousSelect for the Case handlers, and a
		/// SelectCase entry is pushed; PreprocessElement pops it at the Break. The element directly
		/// after the Select must be a Case or CaseElse.
		/// </summary>
		private PhaseResult PostprocessSelectCase(Stack<ParseStackEntry> structStack, ref 
			ICAFlowchartParseElement current, int unitNumber)
		{
			previousSelect = current;
			if (!string.IsNullOrEmpty(current.Block.Label) && current.Block.Descriptor.Type != BlockType.Label)
			{
				SetLabelDestinationNumber(current);
			}

			PhaseResult results = new PhaseResult();
			if (current.ContinueElement.Block.Descriptor.Type != BlockType.Case && 
				current.ContinueElement.Block.Descriptor.Type != BlockType.CaseElse)
			{
				results.AddError(current, false, SeverityType.Critical, StringResources.FunctionBlocks_SelectMustHaveBlock, unitNumber);
			}

			ParseStackEntry entry = new ParseStackEntry();
			entry.StructStart = current;
			entry.NoteType = BlockType.SelectCase;
			structStack.Push(entry);
			current = current.ContinueElement;
			return results;
		}

		/// <summary>
		/// Checks a connected jump's target and, when the target is not a Label block, writes the
		/// target's block number straight into the first ElementId argument. Targets that are Label
		/// blocks are resolved later by PostprocessLabel through SetLabelDestinationNumber.
		/// </summary>
		private PhaseResult PostprocessConnectedJump(ref ICAFlowchartParseElement current, int unitNumber)
		{
			if (!string.IsNullOrEmpty(current.Block.Label) && current.Block.Descriptor.Type != BlockType.Label)
			{
				SetLabelDestinationNumber(current);
			}

			ICAFlowchartParseElement jump = current;
			PhaseResult results = new PhaseResult();
			ICAFlowchartParseElement branchToElem = FirstOrDefault(current.BranchElements);
			if (branchToElem != null)
			{
				// When labels are required, a target with no label text that is also not a Label
				// block is reported.
				if (JumpMustLeadToLabel && string.IsNullOrEmpty(branchToElem.Block.Label) && branchToElem.Block.Descriptor.Type != BlockType.Label)
				{
					results.AddError(current, false, SeverityType.Critical, StringResources.FunctionBlocks_JumpToLabel, unitNumber);
				}

				// A jump whose target is also its own continuation is only a warning.
				if (jump.ContinueElement == branchToElem)
				{
					results.AddError(jump, false, SeverityType.Warning, StringResources.FunctionBlocks_BranchEqualToContinue, unitNumber);
				}

				if (JumpMustLeadToLabel && branchToElem.Block.Descriptor.Type != BlockType.Label)
				{
					IList<ICABlockArgument> jumpArgs = current.GetArgumentsByType(BlockArgumentType.ElementId);
					foreach (ICABlockArgument arg in jumpArgs)
					{
						if (arg.Descriptor.Type == BlockArgumentType.ElementId)
						{
							arg.CurrentValue = branchToElem.BlockNumber;
							break;
						}
					}
				}

				// The walk follows the continuation, not the jump target. With no branch target,
				// current is left unchanged and no error is added.
				current = jump.ContinueElement;
			}
			return results;
		}

		/// <summary>
		/// Each Case must contain at least one block before the next Case, CaseElse or Break. Cases
		/// form a chain: the previous case's FB_H_DESTBLOCK1 gets this case's number, so each case
		/// points to the next one.
		/// </summary>
		private PhaseResult PostprocessCase(ref ICAFlowchartParseElement current, int unitNumber)
		{
			PhaseResult results = new PhaseResult();
			if (current.ContinueElement.Block.Descriptor.Type == BlockType.Case || 
				current.ContinueElement.Block.Descriptor.Type == BlockType.CaseElse || 
				current.ContinueElement.Block.Descriptor.Type == BlockType.Break)
			{
				results.AddError(current, false, SeverityType.Critical, StringResources.FunctionBlocks_CaseMustHaveBlock, unitNumber);
			}

			if (previousCase != null)
			{
				IList<ICABlockArgument> caseArgs = previousCase.GetArgumentsByType(BlockArgumentType.ElementId);
				foreach (ICABlockArgument arg in caseArgs)
				{
					if (arg.Descriptor.Role.Contains("FB_H_DESTBLOCK1"))
					{
						arg.CurrentValue = current.Block.BlockNumber;
					}
				}
			}
			previousCase = current;
			// A CaseElse also becomes the Select's FB_H_DESTBLOCK2 target.
			if (current.Block.Descriptor.Type == BlockType.CaseElse && previousSelect != null)
			{
				IList<ICABlockArgument> caseArgs = previousSelect.GetArgumentsByType(BlockArgumentType.ElementId);
				foreach (ICABlockArgument arg in caseArgs)
				{
					if (arg.Descriptor.Role.Contains("FB_H_DESTBLOCK2"))
					{
						arg.CurrentValue = current.Block.BlockNumber;
					}
				}
			}
			current = current.ContinueElement;
			return results;
		}

		/// <summary>
		/// Break closes the Select. The Break's block number is written both into the last case's
		/// FB_H_DESTBLOCK1 and into the Select's FB_H_DESTBLOCK1. Both fields are then cleared so
		/// the next Select starts a fresh chain.
		/// </summary>
		private PhaseResult PostprocessEndSelect(ref ICAFlowchartParseElement current)
		{
			if (previousCase != null)
			{
				IList<ICABlockArgument> caseArgs = previousCase.GetArgumentsByType(BlockArgumentType.ElementId);
				foreach (ICABlockArgument arg in caseArgs)
				{
					if (arg.Descriptor.Role.Contains("FB_H_DESTBLOCK1"))
					{
						arg.CurrentValue = current.Block.BlockNumber;
					}
				}
			}
			previousCase = null;
			if (previousSelect != null)
			{
				IList<ICABlockArgument> caseArgs = previousSelect.GetArgumentsByType(BlockArgumentType.ElementId);
				foreach (ICABlockArgument arg in caseArgs)
				{
					if (arg.Descriptor.Role.Contains("FB_H_DESTBLOCK1"))
					{
						arg.CurrentValue = current.Block.BlockNumber;
					}
				}
			}
			previousSelect = null;
			current = current.ContinueElement;
			return new PhaseResult();
		}

		#endregion

		#endregion
	}
}
