/*
 * Parses the command statements of the text language and builds one tree per statement, with the
 * command keyword as root and its operands as children. Each rule starts a nil tree, matches
 * tokens with Match or a set test, and calls parameter or expression between PushFollow and
 * PopFollow. Each rule then sets its token span and returns the tree. A RecognitionException is
 * reported and recovered from, and the tree becomes an error node. EzSQStatementFactory later
 * switches on the root node type of each tree and reads its children as operands.
 */
namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
using Antlr.Runtime;
using Antlr.Runtime.Tree;

public partial class EzSQParser : Parser
{
	/// <summary>
	/// Builds ^(DELAY ON|OFF parameter parameter parameter|INTEGER): the switch, the parameter, the timer and the time.
	/// </summary>
	[GrammarRule("delaystatement")]
	private AstParserRuleReturnScope<CommonTree, IToken> delaystatement()
	{
		AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
		// Start and Stop bound the tree through SetTokenBoundaries. EzSQStatementFactory reads
		// those token indexes as StartIndex and StopIndex.
		retval.Start = input.LT(1);

		CommonTree root_0 = null;

		IToken DELAY40 = null;
		IToken set41 = null;
		IToken INTEGER45 = null;

		CommonTree DELAY40_tree = null;
		CommonTree INTEGER45_tree = null;

		AstParserRuleReturnScope<CommonTree, IToken> parameter42 = null;
		AstParserRuleReturnScope<CommonTree, IToken> parameter43 = null;
		AstParserRuleReturnScope<CommonTree, IToken> parameter44 = null;

		try
		{
			// DELAY^ ( ON | OFF ) parameter parameter ( parameter | INTEGER )
			{
			// Every rule starts from a nil node so that a node later made root by BecomeRoot takes
			// over whatever was already added, and whatever follows.
			root_0 = (CommonTree)adaptor.Nil();

			DELAY40=(IToken)Match(input,DELAY,Follow._DELAY_in_delaystatement852); 
			DELAY40_tree = (CommonTree)adaptor.Create(DELAY40);
			root_0 = (CommonTree)adaptor.BecomeRoot(DELAY40_tree, root_0);

			// The token is read before Consume so the ON or OFF child node is built from it. Only
			// the token type is checked.
			set41 = (IToken)input.LT(1);
			if ( input.LA(1) == OFF || input.LA(1) == ON )
			{
				input.Consume();
				adaptor.AddChild(root_0, (CommonTree)adaptor.Create(set41));
				// Clearing errorRecovery after a good match lets the runtime report the next error
				// again instead of staying in recovery mode.
				state.errorRecovery = false;
			}
			else
			{
				// No expected set is passed. The exception reaches the catch below like any other
				// RecognitionException.
				MismatchedSetException mse = new MismatchedSetException(null,input);
				throw mse;
			}

			// PushFollow and PopFollow bracket each sub-rule call so the follow stack, which the
			// runtime uses for recovery, matches the call depth.
			PushFollow(Follow._parameter_in_delaystatement863);
			parameter42 = parameter();
			PopFollow();

			adaptor.AddChild(root_0, parameter42.Tree);

			PushFollow(Follow._parameter_in_delaystatement865);
			parameter43 = parameter();
			PopFollow();

			adaptor.AddChild(root_0, parameter43.Tree);

			// One token of lookahead decides the last operand: IDENT goes to parameter, INTEGER is
			// taken as a literal, and anything else throws for decision 20. For example, a
			// trailing 100 becomes an INTEGER child, while a trailing IDENT becomes a parameter
			// tree.
			int alt20 = 2;
			int LA20_0 = input.LA(1);

			if ( (LA20_0 == IDENT) )
			{
				alt20 = 1;
			}
			else if ( (LA20_0 == INTEGER) )
			{
				alt20 = 2;
			}
			else
			{
				NoViableAltException nvae_d20s0 =
					new NoViableAltException("", 20, 0, input, 1);

				throw nvae_d20s0;
			}
			switch (alt20)
			{
			case 1:
				{
				PushFollow(Follow._parameter_in_delaystatement869);
				parameter44 = parameter();
				PopFollow();

				adaptor.AddChild(root_0, parameter44.Tree);

				}
				break;
			case 2:
				{
				INTEGER45=(IToken)Match(input,INTEGER,Follow._INTEGER_in_delaystatement873); 
				INTEGER45_tree = (CommonTree)adaptor.Create(INTEGER45);
				adaptor.AddChild(root_0, INTEGER45_tree);

				}
				break;

			}

			}
			// LT(-1) is the last token consumed, so the rule's span ends on its last operand.
			retval.Stop = input.LT(-1);

			// RulePostProcessing drops the nil wrapper, leaving DELAY as the returned root.
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);
		}
		catch (RecognitionException re)
		{
			// The error is reported, Recover skips input, and the tree becomes an error node
			// spanning from Start to the last consumed token. The caller gets that node instead of
			// the RecognitionException.
			ReportError(re);
			Recover(input,re);
			retval.Tree = (CommonTree)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), re);
		}
		return retval;
	}

	/// <summary>
	/// Builds a single EEPWRT node with no children.
	/// </summary>
	[GrammarRule("epromwritestatement")]
	private AstParserRuleReturnScope<CommonTree, IToken> epromwritestatement()
	{
		AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
		retval.Start = input.LT(1);

		CommonTree root_0 = null;

		IToken EEPWRT46 = null;

		CommonTree EEPWRT46_tree = null;

		try
		{
			// EEPWRT^
			{
			root_0 = (CommonTree)adaptor.Nil();

			// Nothing follows EEPWRT, so the node is a leaf and its span is this one token.
			EEPWRT46=(IToken)Match(input,EEPWRT,Follow._EEPWRT_in_epromwritestatement883); 
			EEPWRT46_tree = (CommonTree)adaptor.Create(EEPWRT46);
			root_0 = (CommonTree)adaptor.BecomeRoot(EEPWRT46_tree, root_0);

			}
			retval.Stop = input.LT(-1);

			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);
		}
		catch (RecognitionException re)
		{
			ReportError(re);
			Recover(input,re);
			retval.Tree = (CommonTree)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), re);
		}
		return retval;
	}

	/// <summary>
	/// Builds ^(RTCSET ON|OFF parameter).
	/// </summary>
	[GrammarRule("rtcsetstatement")]
	private AstParserRuleReturnScope<CommonTree, IToken> rtcsetstatement()
	{
		AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
		retval.Start = input.LT(1);

		CommonTree root_0 = null;

		IToken RTCSET47 = null;
		IToken set48 = null;

		CommonTree RTCSET47_tree = null;

		AstParserRuleReturnScope<CommonTree, IToken> parameter49 = null;

		try
		{
			// RTCSET^ ( ON | OFF ) parameter
			{
			root_0 = (CommonTree)adaptor.Nil();

			RTCSET47=(IToken)Match(input,RTCSET,Follow._RTCSET_in_rtcsetstatement895); 
			RTCSET47_tree = (CommonTree)adaptor.Create(RTCSET47);
			root_0 = (CommonTree)adaptor.BecomeRoot(RTCSET47_tree, root_0);

			// As in delaystatement, ON or OFF becomes the first child rather than the root.
			set48 = (IToken)input.LT(1);
			if ( input.LA(1) == OFF || input.LA(1) == ON )
			{
				input.Consume();
				adaptor.AddChild(root_0, (CommonTree)adaptor.Create(set48));
				state.errorRecovery = false;
			}
			else
			{
				MismatchedSetException mse = new MismatchedSetException(null,input);
				throw mse;
			}

			PushFollow(Follow._parameter_in_rtcsetstatement906);
			parameter49 = parameter();
			PopFollow();

			adaptor.AddChild(root_0, parameter49.Tree);

			}
			retval.Stop = input.LT(-1);

			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);
		}
		catch (RecognitionException re)
		{
			ReportError(re);
			Recover(input,re);
			retval.Tree = (CommonTree)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), re);
		}
		return retval;
	}

	/// <summary>
	/// Matches a line end and adds nothing to the tree, so empty lines leave no node.
	/// </summary>
	[GrammarRule("emptystatement")]
	private AstParserRuleReturnScope<CommonTree, IToken> emptystatement()
	{
		AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
		retval.Start = input.LT(1);

		CommonTree root_0 = null;

		IToken ENDLINE50 = null;

		try
		{
			// ENDLINE!
			{
			root_0 = (CommonTree)adaptor.Nil();

			// ENDLINE is consumed but given no node, so root_0 stays a nil node with no children.
			// RulePostProcessing turns such a node into null, and the caller's AddChild then adds
			// nothing.
			ENDLINE50=(IToken)Match(input,ENDLINE,Follow._ENDLINE_in_emptystatement914); 

			}
			retval.Stop = input.LT(-1);

			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);
		}
		catch (RecognitionException re)
		{
			ReportError(re);
			Recover(input,re);
			retval.Tree = (CommonTree)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), re);
		}
		return retval;
	}

	/// <summary>
	/// Builds ^(ASSIGN parameter expression): the target is the first child and the value or operator tree the second.
	/// </summary>
	[GrammarRule("assignmentstatement")]
	private AstParserRuleReturnScope<CommonTree, IToken> assignmentstatement()
	{
		AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
		retval.Start = input.LT(1);

		CommonTree root_0 = null;

		IToken ASSIGN52 = null;
		IToken ENDLINE54 = null;

		CommonTree ASSIGN52_tree = null;

		AstParserRuleReturnScope<CommonTree, IToken> parameter51 = null;
		AstParserRuleReturnScope<CommonTree, IToken> expression53 = null;

		try
		{
			// parameter ASSIGN^ expression ENDLINE!
			{
			root_0 = (CommonTree)adaptor.Nil();

			PushFollow(Follow._parameter_in_assignmentstatement925);
			parameter51 = parameter();
			PopFollow();

			// The parameter is added first under the nil root. BecomeRoot on ASSIGN then makes it
			// ASSIGN's first child.
			adaptor.AddChild(root_0, parameter51.Tree);

			ASSIGN52=(IToken)Match(input,ASSIGN,Follow._ASSIGN_in_assignmentstatement927); 
			ASSIGN52_tree = (CommonTree)adaptor.Create(ASSIGN52);
			root_0 = (CommonTree)adaptor.BecomeRoot(ASSIGN52_tree, root_0);

			PushFollow(Follow._expression_in_assignmentstatement929);
			expression53 = expression();
			PopFollow();

			// EzSQStatementFactory checks whether this child's root is ABS to choose between
			// AbsStatement and AssignStatement.
			adaptor.AddChild(root_0, expression53.Tree);

			// The line end must be present and is consumed without a node, so Stop lands on it.
			ENDLINE54=(IToken)Match(input,ENDLINE,Follow._ENDLINE_in_assignmentstatement931); 

			}
			retval.Stop = input.LT(-1);

			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);
		}
		catch (RecognitionException re)
		{
			ReportError(re);
			Recover(input,re);
			retval.Tree = (CommonTree)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), re);
		}
		return retval;
	}

	/// <summary>
	/// Matches ON TRIP GOTO IDENT and rewrites it to ^(ONTRIP IDENT), so the label is the only child.
	/// </summary>
	[GrammarRule("ontripstatement")]
	private AstParserRuleReturnScope<CommonTree, IToken> ontripstatement()
	{
		AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
		retval.Start = input.LT(1);

		CommonTree root_0 = null;

		IToken ON55 = null;
		IToken TRIP56 = null;
		IToken GOTO57 = null;
		IToken IDENT58 = null;

		RewriteRuleTokenStream stream_IDENT = new RewriteRuleTokenStream(adaptor,"token IDENT");
		try
		{
			// ON TRIP GOTO IDENT -> ^( ONTRIP IDENT )
			{
			// ON, TRIP and GOTO are matched only to check their order and none reaches the tree.
			// Only IDENT is kept, in stream_IDENT, for the rewrite.
			ON55=(IToken)Match(input,ON,Follow._ON_in_ontripstatement951); 
			TRIP56=(IToken)Match(input,TRIP,Follow._TRIP_in_ontripstatement953); 
			GOTO57=(IToken)Match(input,GOTO,Follow._GOTO_in_ontripstatement955); 
			IDENT58=(IToken)Match(input,IDENT,Follow._IDENT_in_ontripstatement957); 
			stream_IDENT.Add(IDENT58);

			// AST REWRITE
			retval.Tree = root_0;
			root_0 = (CommonTree)adaptor.Nil();
			{
				CommonTree root_1 = (CommonTree)adaptor.Nil();
				// ONTRIP is made from a type and a text alone, not from an input token, so its
				// span comes from SetTokenBoundaries below.
				root_1 = (CommonTree)adaptor.BecomeRoot((CommonTree)adaptor.Create(ONTRIP, "ONTRIP"), root_1);

				// NextNode builds the child from the one IDENT held in the stream.
				adaptor.AddChild(root_1, stream_IDENT.NextNode());

				adaptor.AddChild(root_0, root_1);
			}

			retval.Tree = root_0;
			}
			retval.Stop = input.LT(-1);

			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);
		}
		catch (RecognitionException re)
		{
			ReportError(re);
			Recover(input,re);
			retval.Tree = (CommonTree)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), re);
		}
		return retval;
	}

	/// <summary>
	/// Builds ^(TRIP parameter|INTEGER).
	/// </summary>
	[GrammarRule("tripstatement")]
	private AstParserRuleReturnScope<CommonTree, IToken> tripstatement()
	{
		AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
		retval.Start = input.LT(1);

		CommonTree root_0 = null;

		IToken TRIP59 = null;
		IToken INTEGER61 = null;

		CommonTree TRIP59_tree = null;
		CommonTree INTEGER61_tree = null;

		AstParserRuleReturnScope<CommonTree, IToken> parameter60 = null;

		try
		{
			// TRIP^ ( parameter | INTEGER )
			{
			root_0 = (CommonTree)adaptor.Nil();

			TRIP59=(IToken)Match(input,TRIP,Follow._TRIP_in_tripstatement978); 
			TRIP59_tree = (CommonTree)adaptor.Create(TRIP59);
			root_0 = (CommonTree)adaptor.BecomeRoot(TRIP59_tree, root_0);

			// This is the same one-token choice as in delaystatement, here decision 21. For
			// example, "trip 5" gives ^(TRIP 5) with an INTEGER child, and an IDENT gives a
			// parameter tree.
			int alt21 = 2;
			int LA21_0 = input.LA(1);

			if ( (LA21_0 == IDENT) )
			{
				alt21 = 1;
			}
			else if ( (LA21_0 == INTEGER) )
			{
				alt21 = 2;
			}
			else
			{
				NoViableAltException nvae_d21s0 =
					new NoViableAltException("", 21, 0, input, 1);

				throw nvae_d21s0;
			}
			switch (alt21)
			{
			case 1:
				{
				PushFollow(Follow._parameter_in_tripstatement982);
				parameter60 = parameter();
				PopFollow();

				adaptor.AddChild(root_0, parameter60.Tree);

				}
				break;
			case 2:
				{
				INTEGER61=(IToken)Match(input,INTEGER,Follow._INTEGER_in_tripstatement986); 
				INTEGER61_tree = (CommonTree)adaptor.Create(INTEGER61);
				adaptor.AddChild(root_0, INTEGER61_tree);

				}
				break;

			}

			}
			retval.Stop = input.LT(-1);

			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);
		}
		catch (RecognitionException re)
		{
			ReportError(re);
			Recover(input,re);
			retval.Tree = (CommonTree)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), re);
		}
		return retval;
	}

	/// <summary>
	/// Builds ^(WAIT expression): a single value waits a time, an operator tree a condition.
	/// </summary>
	[GrammarRule("waitstatement")]
	private AstParserRuleReturnScope<CommonTree, IToken> waitstatement()
	{
		AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
		retval.Start = input.LT(1);

		CommonTree root_0 = null;

		IToken WAIT62 = null;

		CommonTree WAIT62_tree = null;

		AstParserRuleReturnScope<CommonTree, IToken> expression63 = null;

		try
		{
			// WAIT^ expression
			{
			root_0 = (CommonTree)adaptor.Nil();

			WAIT62=(IToken)Match(input,WAIT,Follow._WAIT_in_waitstatement999); 
			WAIT62_tree = (CommonTree)adaptor.Create(WAIT62);
			root_0 = (CommonTree)adaptor.BecomeRoot(WAIT62_tree, root_0);

			PushFollow(Follow._expression_in_waitstatement1003);
			expression63 = expression();
			PopFollow();

			// WAIT has no statement children, so EzSQStatementFactory leaves this expression child
			// to WaitStatement.ParseArguments.
			adaptor.AddChild(root_0, expression63.Tree);

			}
			retval.Stop = input.LT(-1);

			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);
		}
		catch (RecognitionException re)
		{
			ReportError(re);
			Recover(input,re);
			retval.Tree = (CommonTree)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), re);
		}
		return retval;
	}

	/// <summary>
	/// Builds ^(INC parameter) or ^(DEC parameter).
	/// </summary>
	[GrammarRule("incrementstatement")]
	private AstParserRuleReturnScope<CommonTree, IToken> incrementstatement()
	{
		AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
		retval.Start = input.LT(1);

		CommonTree root_0 = null;

		IToken set64 = null;

		AstParserRuleReturnScope<CommonTree, IToken> parameter65 = null;

		try
		{
			// ( INC | DEC )^ parameter
			{
			root_0 = (CommonTree)adaptor.Nil();

			set64 = (IToken)input.LT(1);
			// Unlike the ON/OFF set in delaystatement, the INC or DEC token becomes the root here.
			// The root's type is what EzSQStatementFactory switches on to tell the two apart.
			if ( input.LA(1) == DEC || input.LA(1) == INC )
			{
				input.Consume();
				root_0 = (CommonTree)adaptor.BecomeRoot((CommonTree)adaptor.Create(set64), root_0);
				state.errorRecovery = false;
			}
			else
			{
				MismatchedSetException mse = new MismatchedSetException(null,input);
				throw mse;
			}

			PushFollow(Follow._parameter_in_incrementstatement1026);
			parameter65 = parameter();
			PopFollow();

			adaptor.AddChild(root_0, parameter65.Tree);

			}
			retval.Stop = input.LT(-1);

			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);
		}
		catch (RecognitionException re)
		{
			ReportError(re);
			Recover(input,re);
			retval.Tree = (CommonTree)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), re);
		}
		return retval;
	}
}
}
