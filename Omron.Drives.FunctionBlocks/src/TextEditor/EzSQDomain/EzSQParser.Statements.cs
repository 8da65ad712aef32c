/*
 * Builds CommonTree syntax trees from a token stream for single statements, SUB blocks and TIMER
 * commands. statement picks one of nineteen statement rules from one lookahead token. subprogram
 * calls statement repeatedly between SUB and ENDSUB, and timerstatement is one of the rules
 * statement dispatches to. All four rules share the inherited input stream, tree adaptor and
 * follow-set stack. Each records its first token, builds a tree under a nil or token root, records
 * its last consumed token, and on a RecognitionException reports it, resynchronises the stream and
 * returns an error node instead of throwing.
 */
namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain {
	using Antlr.Runtime;
	using IList 		= System.Collections.IList;
	using ArrayList 	= System.Collections.ArrayList;

	using IDictionary	= System.Collections.IDictionary;
	using Hashtable 	= System.Collections.Hashtable;


	using Antlr.Runtime.Tree;
	


public partial class  EzSQParser : Parser 
{
	/// <summary>
	/// Chooses the statement form from LA(1) alone, with no trial parse, then delegates to that
	/// rule. Each branch adds exactly one child to a nil root, so RulePostProcessing returns the
	/// sub-rule's tree itself and callers see no extra wrapper node.
	/// </summary>
	[GrammarRule("statement")]
	private AstParserRuleReturnScope<CommonTree, IToken> statement()
	{

		AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
		// Start is the first unconsumed token; together with Stop it bounds the token range the
		// returned tree covers.
		retval.Start = input.LT(1);

		CommonTree root_0 = null;

		// Only the holder for the chosen alternative is assigned in a call; the others stay null.
		AstParserRuleReturnScope<CommonTree, IToken> callstatement1 = null;
		AstParserRuleReturnScope<CommonTree, IToken> ontripstatement2 = null;
		AstParserRuleReturnScope<CommonTree, IToken> labelstatement3 = null;
		AstParserRuleReturnScope<CommonTree, IToken> gotostatement4 = null;
		AstParserRuleReturnScope<CommonTree, IToken> ifstatement5 = null;
		AstParserRuleReturnScope<CommonTree, IToken> selectstatement6 = null;
		AstParserRuleReturnScope<CommonTree, IToken> waitstatement7 = null;
		AstParserRuleReturnScope<CommonTree, IToken> whilestatement8 = null;
		AstParserRuleReturnScope<CommonTree, IToken> forstatement9 = null;
		AstParserRuleReturnScope<CommonTree, IToken> untilstatement10 = null;
		AstParserRuleReturnScope<CommonTree, IToken> incrementstatement11 = null;
		AstParserRuleReturnScope<CommonTree, IToken> emptystatement12 = null;
		AstParserRuleReturnScope<CommonTree, IToken> timerstatement13 = null;
		AstParserRuleReturnScope<CommonTree, IToken> delaystatement14 = null;
		AstParserRuleReturnScope<CommonTree, IToken> stopstatement15 = null;
		AstParserRuleReturnScope<CommonTree, IToken> rtcsetstatement16 = null;
		AstParserRuleReturnScope<CommonTree, IToken> epromwritestatement17 = null;
		AstParserRuleReturnScope<CommonTree, IToken> tripstatement18 = null;
		AstParserRuleReturnScope<CommonTree, IToken> assignmentstatement19 = null;


		try 
    	{
    		// EzSQ.g:114:5: ( callstatement | ontripstatement | labelstatement | gotostatement | ifstatement | selectstatement | waitstatement | whilestatement | forstatement | untilstatement | incrementstatement | emptystatement | timerstatement | delaystatement | stopstatement | rtcsetstatement | epromwritestatement | tripstatement | assignmentstatement )
			int alt8 = 19;
			// Each token type maps to one alternative, except DEC and INC, which both lead to
			// incrementstatement. For example, a line beginning with WHILE sets alt8 to 8 and
			// calls whilestatement, and a bare ENDLINE becomes an emptystatement.
			switch ( input.LA(1) ) 
			{
			case CALL:
				{
				alt8 = 1;
				}
				break;
			case ON:
				{
				alt8 = 2;
				}
				break;
			case LABELENTRY:
				{
				alt8 = 3;
				}
				break;
			case GOTO:
				{
				alt8 = 4;
				}
				break;
			// Token type 34 here, and 64 further down, are matched by number rather than by name;
			// they select ifstatement and stopstatement.
			case 34:
				{
				alt8 = 5;
				}
				break;
			case SELECT:
				{
				alt8 = 6;
				}
				break;
			case WAIT:
				{
				alt8 = 7;
				}
				break;
			case WHILE:
				{
				alt8 = 8;
				}
				break;
			case FOR:
				{
				alt8 = 9;
				}
				break;
			case UNTIL:
				{
				alt8 = 10;
				}
				break;
			case DEC:
			case INC:
				{
				alt8 = 11;
				}
				break;
			case ENDLINE:
				{
				alt8 = 12;
				}
				break;
			case TIMER:
				{
				alt8 = 13;
				}
				break;
			case DELAY:
				{
				alt8 = 14;
				}
				break;
			case 64:
				{
				alt8 = 15;
				}
				break;
			case RTCSET:
				{
				alt8 = 16;
				}
				break;
			case EEPWRT:
				{
				alt8 = 17;
				}
				break;
			case TRIP:
				{
				alt8 = 18;
				}
				break;
			// Every statement whose first token is IDENT goes to assignmentstatement; no second
			// token is examined.
			case IDENT:
				{
				alt8 = 19;
				}
				break;
			default:
				{
					// Any other first token fails the rule. The catch block below handles it, so
					// the caller receives an error node rather than an exception.
					NoViableAltException nvae = new NoViableAltException("", 6, 0, input, 1);
					throw nvae;
				}
			}

			switch (alt8) 
			{
			case 1 :
				// EzSQ.g:116:3: callstatement
				{
				// The nil root holds the one child added below and then collapses to that child
				// during post-processing.
				root_0 = (CommonTree)adaptor.Nil();

				// PushFollow records which tokens may follow this call, so error recovery inside
				// the sub-rule knows where to resynchronise; PopFollow removes the entry after the
				// sub-rule returns.
				PushFollow( Follow._callstatement_in_statement666 );
				callstatement1 = callstatement();
				PopFollow();

				adaptor.AddChild(root_0, callstatement1.Tree);

				}
				break;
			case 2 :
				// EzSQ.g:117:3: ontripstatement
				{
				root_0 = (CommonTree)adaptor.Nil();

				PushFollow( Follow._ontripstatement_in_statement672 );
				ontripstatement2 = ontripstatement();
				PopFollow();

				adaptor.AddChild(root_0, ontripstatement2.Tree);

				}
				break;
			case 3 :
				// EzSQ.g:118:3: labelstatement
				{
				root_0 = (CommonTree)adaptor.Nil();

				PushFollow( Follow._labelstatement_in_statement677 );
				labelstatement3 = labelstatement();
				PopFollow();

				adaptor.AddChild(root_0, labelstatement3.Tree);

				}
				break;
			case 4 :
				// EzSQ.g:119:3: gotostatement
				{
				root_0 = (CommonTree)adaptor.Nil();

				PushFollow( Follow._gotostatement_in_statement682 );
				gotostatement4 = gotostatement();
				PopFollow();

				adaptor.AddChild(root_0, gotostatement4.Tree);

				}
				break;
			case 5 :
				// EzSQ.g:120:3: ifstatement
				{
				root_0 = (CommonTree)adaptor.Nil();

				PushFollow( Follow._ifstatement_in_statement687 );
				ifstatement5 = ifstatement();
				PopFollow();

				adaptor.AddChild(root_0, ifstatement5.Tree);

				}
				break;
			case 6 :
				// EzSQ.g:121:3: selectstatement
				{
				root_0 = (CommonTree)adaptor.Nil();

				PushFollow( Follow._selectstatement_in_statement692 );
				selectstatement6 = selectstatement();
				PopFollow();

				adaptor.AddChild(root_0, selectstatement6.Tree);

				}
				break;
			case 7 :
				// EzSQ.g:122:3: waitstatement
				{
				root_0 = (CommonTree)adaptor.Nil();

				PushFollow( Follow._waitstatement_in_statement697 );
				waitstatement7 = waitstatement();
				PopFollow();

				adaptor.AddChild(root_0, waitstatement7.Tree);

				}
				break;
			case 8 :
				// EzSQ.g:123:3: whilestatement
				{
				root_0 = (CommonTree)adaptor.Nil();

				PushFollow( Follow._whilestatement_in_statement702 );
				whilestatement8 = whilestatement();
				PopFollow();

				adaptor.AddChild(root_0, whilestatement8.Tree);

				}
				break;
			case 9 :
				// EzSQ.g:124:3: forstatement
				{
				root_0 = (CommonTree)adaptor.Nil();

				PushFollow( Follow._forstatement_in_statement707 );
				forstatement9 = forstatement();
				PopFollow();

				adaptor.AddChild(root_0, forstatement9.Tree);

				}
				break;
			case 10 :
				// EzSQ.g:125:3: untilstatement
				{
				root_0 = (CommonTree)adaptor.Nil();

				PushFollow( Follow._untilstatement_in_statement712 );
				untilstatement10 = untilstatement();
				PopFollow();

				adaptor.AddChild(root_0, untilstatement10.Tree);

				}
				break;
			case 11 :
				// EzSQ.g:126:4: incrementstatement
				{
				root_0 = (CommonTree)adaptor.Nil();

				PushFollow( Follow._incrementstatement_in_statement717 );
				incrementstatement11 = incrementstatement();
				PopFollow();

				adaptor.AddChild(root_0, incrementstatement11.Tree);

				}
				break;
			case 12 :
				// EzSQ.g:127:4: emptystatement
				{
				root_0 = (CommonTree)adaptor.Nil();

				PushFollow( Follow._emptystatement_in_statement723 );
				emptystatement12 = emptystatement();
				PopFollow();

				adaptor.AddChild(root_0, emptystatement12.Tree);

				}
				break;
			case 13 :
				// EzSQ.g:128:3: timerstatement
				{
				root_0 = (CommonTree)adaptor.Nil();

				PushFollow( Follow._timerstatement_in_statement728 );
				timerstatement13 = timerstatement();
				PopFollow();

				adaptor.AddChild(root_0, timerstatement13.Tree);

				}
				break;
			case 14 :
				// EzSQ.g:129:3: delaystatement
				{
				root_0 = (CommonTree)adaptor.Nil();

				PushFollow( Follow._delaystatement_in_statement733 );
				delaystatement14 = delaystatement();
				PopFollow();

				adaptor.AddChild(root_0, delaystatement14.Tree);

				}
				break;
			case 15 :
				// EzSQ.g:130:3: stopstatement
				{
				root_0 = (CommonTree)adaptor.Nil();

				PushFollow( Follow._stopstatement_in_statement738 );
				stopstatement15 = stopstatement();
				PopFollow();

				adaptor.AddChild(root_0, stopstatement15.Tree);

				}
				break;
			case 16 :
				// EzSQ.g:131:3: rtcsetstatement
				{
				root_0 = (CommonTree)adaptor.Nil();

				PushFollow( Follow._rtcsetstatement_in_statement743 );
				rtcsetstatement16 = rtcsetstatement();
				PopFollow();

				adaptor.AddChild(root_0, rtcsetstatement16.Tree);

				}
				break;
			case 17 :
				// EzSQ.g:132:3: epromwritestatement
				{
				root_0 = (CommonTree)adaptor.Nil();

				PushFollow( Follow._epromwritestatement_in_statement748 );
				epromwritestatement17 = epromwritestatement();
				PopFollow();

				adaptor.AddChild(root_0, epromwritestatement17.Tree);

				}
				break;
			case 18 :
				// EzSQ.g:133:3: tripstatement
				{
				root_0 = (CommonTree)adaptor.Nil();

				PushFollow( Follow._tripstatement_in_statement753 );
				tripstatement18 = tripstatement();
				PopFollow();

				adaptor.AddChild(root_0, tripstatement18.Tree);

				}
				break;
			case 19 :
				// EzSQ.g:134:4: assignmentstatement
				{
				root_0 = (CommonTree)adaptor.Nil();

				PushFollow( Follow._assignmentstatement_in_statement758 );
				assignmentstatement19 = assignmentstatement();
				PopFollow();

				adaptor.AddChild(root_0, assignmentstatement19.Tree);

				}
				break;

			}
			// LT(-1) is the last token consumed, so Stop marks where the statement ended.
			retval.Stop = input.LT(-1);

			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			// Stores the start and stop token range on the tree node.
			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);
		}
    	catch (RecognitionException e) 
    	{
    		// ReportError emits the message, and Recover skips tokens until one in the follow set.
    		// The error node spans from Start to the last consumed token, which keeps the
    		// surrounding tree usable.
    		ReportError(e);
    		Recover(input, e);
			retval.Tree = (CommonTree)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), e);
        }
		return retval;
	}


	/// <summary>
	/// Matches SUB followed by an identifier and builds the two-node tree (SUB IDENT), with SUB as
	/// its root.
	/// </summary>
	[GrammarRule("subonly")]
	private AstParserRuleReturnScope<CommonTree, IToken> subonly()
	{

		AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
		retval.Start = input.LT(1);

		CommonTree root_0 = null;

		IToken _SUB_in_subonly768 = default(IToken);
		IToken IDENT20 = default(IToken);

		CommonTree _SUB_in_subonly768_tree = default(CommonTree);
		CommonTree _IDENT20_tree = default(CommonTree);

		try 
    	{
			// EzSQ.g:210:3: ( SUB IDENT )
			// EzSQ.g:211:3: SUB IDENT
			{
			root_0 = (CommonTree)adaptor.Nil();

			// Match consumes the expected token. If it cannot repair a mismatch, it raises a
			// RecognitionException, which the catch block turns into an error node.
			_SUB_in_subonly768 = (IToken)Match(input,SUB,Follow._SUB_in_subonly768); 
			_SUB_in_subonly768_tree = (CommonTree)adaptor.Create(_SUB_in_subonly768);
			// BecomeRoot makes the SUB node the parent of the empty nil root, so the identifier
			// added next hangs under SUB.
			root_0 = (CommonTree)adaptor.BecomeRoot(_SUB_in_subonly768_tree, root_0);

			IDENT20 = (IToken)Match(input,IDENT,Follow._IDENT_in_subonly771); 
			_IDENT20_tree = (CommonTree)adaptor.Create(IDENT20);
			adaptor.AddChild(root_0, _IDENT20_tree);


			}

			retval.Stop = input.LT(-1);

			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);
		}
    	catch (RecognitionException e) 
    	{
    		ReportError(e);
    		Recover(input, e);
			retval.Tree = (CommonTree)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), e);
        }
		return retval;
	}


	/// <summary>
	/// Parses an optionally labelled SUB block of zero or more statements closed by ENDSUB. The
	/// result is a SUB-rooted tree whose children are, in order: the label's tree if present, each
	/// statement's tree, and the ENDSUB token. For a label, one goto line and ENDSUB, that gives
	/// (SUB label goto ENDSUB).
	/// </summary>
	[GrammarRule("subprogram")]
	private AstParserRuleReturnScope<CommonTree, IToken> subprogram()
	{

		AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
		retval.Start = input.LT(1);

		CommonTree root_0 = null;

		IToken _SUB_in_subprogram792 = default(IToken);
		IToken _ENDSUB_in_subprogram808 = default(IToken);
		AstParserRuleReturnScope<CommonTree, IToken> labelstatement21 = null;
		AstParserRuleReturnScope<CommonTree, IToken> statement22 = null;

		CommonTree _SUB_in_subprogram792_tree = default(CommonTree);
		CommonTree _ENDSUB_in_subprogram808_tree = default(CommonTree);

		try 
    	{
			// EzSQ.g:216:3: ( ( labelstatement )? SUB ( statement )* ENDSUB )
			// EzSQ.g:217:2: ( labelstatement )? SUB ( statement )* ENDSUB
			{
			root_0 = (CommonTree)adaptor.Nil();

			// EzSQ.g:217:2: ( labelstatement )?
			int alt9 = 2;
			int LA9_0 = input.LA(1);

			// Only a LABELENTRY token starts the optional label; any other token skips straight to
			// matching SUB.
			if ( (LA9_0 == LABELENTRY) )
			{
				alt9 = 1;
			}
			switch (alt9) 
			{
			case 1 :
				// EzSQ.g:0:0: labelstatement
				{
				PushFollow( Follow._labelstatement_in_subprogram785 );
				labelstatement21 = labelstatement();
				PopFollow();

				// The label is added before the SUB node exists, so for now it sits under the nil
				// root.
				adaptor.AddChild(root_0, labelstatement21.Tree);

				}
				break;

			}

			_SUB_in_subprogram792 = (IToken)Match(input,SUB,Follow._SUB_in_subprogram792); 
			_SUB_in_subprogram792_tree = (CommonTree)adaptor.Create(_SUB_in_subprogram792);
			// BecomeRoot lifts SUB above the nil root and carries any label over as SUB's first
			// child. Doing this after parsing the label is what keeps the label inside the
			// subroutine tree.
			root_0 = (CommonTree)adaptor.BecomeRoot(_SUB_in_subprogram792_tree, root_0);

			// EzSQ.g:221:3: ( statement )*
			while (true) 
			{
			    int alt10 = 2;
			    int LA10_0 = input.LA(1);

			    // This test must accept the same first tokens as the switch in statement. It uses
			    // ranges over token type numbers, so renumbering the tokens or adding a statement
			    // form means updating both places. A token outside the set ends the loop, and
			    // ENDSUB is then required.
			    if ( (LA10_0 == CALL || LA10_0 == DEC || LA10_0 == DELAY || LA10_0 == EEPWRT || LA10_0 == ENDLINE || (LA10_0 >= FOR && LA10_0 <= GOTO) || (LA10_0 >= IDENT && LA10_0 <= INC) || LA10_0 == LABELENTRY || LA10_0 == ON || (LA10_0 >= RTCSET && LA10_0 <= SELECT) || LA10_0 == 64 || LA10_0 == TIMER || (LA10_0 >= TRIP && LA10_0 <= UNTIL) || LA10_0 == WAIT || LA10_0 == WHILE) )
			    {
			        alt10 = 1;
			    }

			    if (alt10 != 1)
			    {
			        // Zero statements is allowed: SUB directly followed by ENDSUB yields (SUB
			        // ENDSUB).
			        break;
			    }

				// EzSQ.g:0:0: statement
				PushFollow( Follow._statement_in_subprogram800 );
				statement22 = statement();
				PopFollow();

				adaptor.AddChild(root_0, statement22.Tree);
			}

			// ENDSUB is kept as the last child rather than dropped, so the tree shows where the
			// block closed.
			_ENDSUB_in_subprogram808 = (IToken)Match(input,ENDSUB,Follow._ENDSUB_in_subprogram808); 
			_ENDSUB_in_subprogram808_tree = (CommonTree)adaptor.Create(_ENDSUB_in_subprogram808);
			adaptor.AddChild(root_0, _ENDSUB_in_subprogram808_tree);


			}

			retval.Stop = input.LT(-1);

			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);
		}
    	catch (RecognitionException e) 
    	{
    		ReportError(e);
    		Recover(input, e);
			// If SUB or ENDSUB fails to match, the whole block becomes one error node, and the
			// statement trees already built under root_0 are discarded.
			retval.Tree = (CommonTree)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), e);
        }
		return retval;
	}
	/// <summary>
	/// Parses TIMER followed either by SET with one or two operands, or by OFF with one operand.
	/// TIMER is the root and the SET or OFF token is an ordinary child, so TIMER SET a b gives
	/// (TIMER SET a b) and TIMER OFF a gives (TIMER OFF a).
	/// </summary>
	[GrammarRule("timerstatement")]
	private AstParserRuleReturnScope<CommonTree, IToken> timerstatement()
	{

		AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
		retval.Start = input.LT(1);

		CommonTree root_0 = null;

		IToken _TIMER_in_timerstatement817 = default(IToken);
		IToken _SET_in_timerstatement821 = default(IToken);
		IToken _INTEGER_in_timerstatement831 = default(IToken);
		IToken _OFF_in_timerstatement838 = default(IToken);
		AstParserRuleReturnScope<CommonTree, IToken> parameter23 = null;
		AstParserRuleReturnScope<CommonTree, IToken> parameter24 = null;
		AstParserRuleReturnScope<CommonTree, IToken> parameter26 = null;

		CommonTree _TIMER_in_timerstatement817_tree = default(CommonTree);
		CommonTree _SET_in_timerstatement821_tree = default(CommonTree);
		CommonTree _INTEGER_in_timerstatement831_tree = default(CommonTree);
		CommonTree _OFF_in_timerstatement838_tree = default(CommonTree);

		try 
    	{
			// EzSQ.g:225:2: ( TIMER ( SET parameter ( ( parameter )=> parameter | INTEGER )? | OFF parameter ) )
			// EzSQ.g:226:3: TIMER ( SET parameter ( ( parameter )=> parameter | INTEGER )? | OFF parameter )
			{
			root_0 = (CommonTree)adaptor.Nil();

			_TIMER_in_timerstatement817 = (IToken)Match(input,TIMER,Follow._TIMER_in_timerstatement817); 
			_TIMER_in_timerstatement817_tree = (CommonTree)adaptor.Create(_TIMER_in_timerstatement817);
			root_0 = (CommonTree)adaptor.BecomeRoot(_TIMER_in_timerstatement817_tree, root_0);

			// EzSQ.g:227:2: ( SET parameter ( ( parameter )=> parameter | INTEGER )? | OFF parameter )
			int alt12 = 2;
			int LA12_0 = input.LA(1);

			// Only SET or OFF may follow TIMER; any other token throws NoViableAltException, which
			// is caught at the end of the rule.
			if ( (LA12_0 == SET) )
			{
				alt12 = 1;
			}
			else if ( (LA12_0 == OFF) )
			{
				alt12 = 2;
			}
			else 
			{
				NoViableAltException nvae = new NoViableAltException("", 11, 0, input, 1);

				throw nvae;
			}
			switch (alt12) 
			{
			case 1 :
				// EzSQ.g:228:2: SET parameter ( ( parameter )=> parameter | INTEGER )?
				{
				_SET_in_timerstatement821 = (IToken)Match(input,SET,Follow._SET_in_timerstatement821); 
				_SET_in_timerstatement821_tree = (CommonTree)adaptor.Create(_SET_in_timerstatement821);
				adaptor.AddChild(root_0, _SET_in_timerstatement821_tree);

				PushFollow( Follow._parameter_in_timerstatement823 );
				parameter23 = parameter();
				PopFollow();

				adaptor.AddChild(root_0, parameter23.Tree);
				// EzSQ.g:229:3: ( ( parameter )=> parameter | INTEGER )?
				int alt11 = 2;
				// Decides whether a second SET operand is present. An INTEGER always counts, so
				// TIMER SET x 5 takes 5 as the second operand without further checks. An IDENT
				// counts only when LA(2) falls in the listed set; otherwise the option is skipped
				// and the IDENT stays unconsumed for the next rule.
				int LA11_0 = input.LA(1);

				if ( (LA11_0 == IDENT) )
				{
					int LA11_1 = input.LA(2);

					// This two-token lookahead settles the ( parameter )=> choice without a trial
					// parse.
					if ( ((LA11_1 >= CALL && LA11_1 <= CASE) || LA11_1 == DEC || LA11_1 == DELAY || (LA11_1 >= EEPWRT && LA11_1 <= ENDSUB) || (LA11_1 >= FOR && LA11_1 <= GOTO) || (LA11_1 >= IDENT && LA11_1 <= INC) || (LA11_1 >= LABELENTRY && LA11_1 <= LOOP) || LA11_1 == 47 || LA11_1 == ON || (LA11_1 >= RTCSET && LA11_1 <= SELECT) || LA11_1 == 64 || LA11_1 == TIMER || (LA11_1 >= TRIP && LA11_1 <= UNTIL) || (LA11_1 >= WAIT && LA11_1 <= WHILE)) )
					{
						alt11 = 1;
					}
				}
				else if ( (LA11_0 == INTEGER) )
				{
					alt11 = 1;
				}
				switch (alt11) 
				{
				case 1 :
					{
					// Re-reads LA(1) to pick between the two forms accepted above. An IDENT goes
					// through parameter and contributes its subtree; an INTEGER is added as a bare
					// leaf token.
					int alt9 = 2;
					int LA9_0 = input.LA(1);

					if ( (LA9_0 == IDENT) )
					{
						alt9 = 1;
					}
					else if ( (LA9_0 == INTEGER) )
					{
						alt9 = 2;
					}
					else 
					{
						NoViableAltException nvae = new NoViableAltException("", 9, 0, input, 1);

						throw nvae;
					}
					switch (alt9) 
					{
					case 1 :
						// EzSQ.g:0:0: parameter
						{
						PushFollow( Follow._parameter_in_timerstatement827 );
						parameter24 = parameter();
						PopFollow();

						adaptor.AddChild(root_0, parameter24.Tree);

						}
						break;
					case 2 :
						// INTEGER
						{
						_INTEGER_in_timerstatement831 = (IToken)Match(input,INTEGER,Follow._INTEGER_in_timerstatement831); 
						_INTEGER_in_timerstatement831_tree = (CommonTree)adaptor.Create(_INTEGER_in_timerstatement831);
						adaptor.AddChild(root_0, _INTEGER_in_timerstatement831_tree);

						}
						break;

					}

					}
					break;

				}

				}
				break;
			case 2 :
				// EzSQ.g:233:3: OFF parameter
				{
				// OFF takes exactly one operand and has no optional second one.
				_OFF_in_timerstatement838 = (IToken)Match(input,OFF,Follow._OFF_in_timerstatement838); 
				_OFF_in_timerstatement838_tree = (CommonTree)adaptor.Create(_OFF_in_timerstatement838);
				adaptor.AddChild(root_0, _OFF_in_timerstatement838_tree);

				PushFollow( Follow._parameter_in_timerstatement840 );
				parameter26 = parameter();
				PopFollow();

				adaptor.AddChild(root_0, parameter26.Tree);

				}
				break;

			}


			}

			// Stop is taken only after the optional operand, so the recorded range includes it
			// when it was consumed.
			retval.Stop = input.LT(-1);

			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);
		}
    	catch (RecognitionException e) 
    	{
    		ReportError(e);
    		Recover(input, e);
			// On failure the returned tree is an error node; statement still adds it as a child
			// and returns normally, so parsing of the enclosing block continues.
			retval.Tree = (CommonTree)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), e);
        }
		return retval;
	}


}

}
