/*
 * Parses the loop and branch constructs of the EzSQ language (UNTIL…LOOP, WHILE…WEND, FOR…NEXT and
 * SELECT with its CASE arms) into CommonTree nodes using the ANTLR runtime's tree adaptor. Each
 * rule records its first token, matches keywords and sub-rules in order, and attaches their trees
 * to a root built from the opening keyword. The rules call the shared statement and expression
 * rules, so loop bodies can nest any statement, including other loops. On a RecognitionException a
 * rule reports it, resynchronises the input and returns an error node covering the tokens it
 * consumed, so the caller always gets a tree.
 */
using System.Collections.Generic;
using Antlr.Runtime;
using Hashtable = System.Collections.Hashtable;

using ArrayList = System.Collections.IList;
using Antlr.Runtime.Tree;
using System.CodeDom.Compiler;

namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
	public partial class EzSQParser : Parser
	{
		/// <summary>
		/// Parses UNTIL, optional blank lines, a numerical condition, any number of statements and
		/// the closing LOOP. The result has UNTIL as its root, then the condition, each statement
		/// in source order and the LOOP token as children. For example, UNTIL x ENDLINE y ENDLINE
		/// LOOP gives (UNTIL x … LOOP), with the ENDLINE statement subtrees in between.
		/// </summary>
		[GrammarRule("untilstatement")]
		private AstParserRuleReturnScope<CommonTree,IToken> untilstatement()
		{
			AstParserRuleReturnScope<CommonTree,IToken> retval = new AstParserRuleReturnScope<CommonTree,IToken>();
			// Captured before anything is consumed, so both the token boundaries and an error node
			// can span from this token.
			retval.Start = input.LT(1);

			CommonTree root_0 = null;

			IToken tk = null;
			IToken tk1 = null;
			AstParserRuleReturnScope<CommonTree,IToken> numericalexpression88 = null;
			AstParserRuleReturnScope<CommonTree,IToken> statement89 = null;

			CommonTree tk_tree = null;
			CommonTree tk1_tree = null;


			try
			{
				// UNTIL ( ENDLINE )* numericalexpression ( statement )* LOOP 

				{
				// An empty nil node collects children until a keyword is promoted to root with
				// BecomeRoot.
				root_0 = (CommonTree)adaptor.Nil();


				tk=(IToken)Match(input,UNTIL,Follow._UNTIL_in_untilstatement1227); 
				tk_tree = (CommonTree)adaptor.Create(tk);
				root_0 = (CommonTree)adaptor.BecomeRoot(tk_tree, root_0);


				// ( ENDLINE )*
				while (true)
				{
					int alt18=2;
					int LA18_0 = input.LA(1);

					// A single token of lookahead decides the loop: an ENDLINE is consumed, and
					// any other token leaves the loop and goes on to the condition.
					if ( (LA18_0==ENDLINE) )
					{
						alt18 = 1;
					}


					switch (alt18) 
					{
					case 1:
						// ENDLINE
						{
						// Line breaks before the condition are matched but not added to the tree,
						// so they leave no node.
						tk1=(IToken)Match(input,ENDLINE,Follow._ENDLINE_in_untilstatement1231); 

						}
						break;

					default:
						goto loop18;
					}
				}
				loop18:
					;

				// PushFollow and PopFollow must stay paired around every sub-rule call; the follow
				// set on the stack is what error recovery uses to resynchronise inside the
				// sub-rule.
				PushFollow(Follow._numericalexpression_in_untilstatement1236);
				numericalexpression88 = numericalexpression();
				PopFollow();

				adaptor.AddChild(root_0, numericalexpression88.Tree);

				// ( statement )*
				for ( ; ; )
				{
					int alt19=2;
					int LA19_0 = input.LA(1);

					// This is the set of tokens that can start a statement, and the same test
					// appears in every body loop in this file, so a change to what begins a
					// statement must be made in each copy. ENDLINE is in the set, so blank lines
					// in the body are parsed as statements rather than skipped. Any token outside
					// the set ends the body.
					if ( (LA19_0==10||LA19_0==13||LA19_0==15||LA19_0==18||LA19_0==ENDLINE||(LA19_0>=FOR && LA19_0<=GOTO)||(LA19_0>=IDENT && LA19_0<=INC)||LA19_0==38||LA19_0==51||(LA19_0>=RTCSET && LA19_0<=SELECT)||LA19_0==64||LA19_0==69||(LA19_0>=TRIP && LA19_0<=UNTIL)||LA19_0==WAIT||LA19_0==WHILE) )
					{
						alt19 = 1;
					}


					switch (alt19) 
					{
					case 1:
						// statement
						{
						PushFollow(Follow._statement_in_untilstatement1239);
						statement89 = statement();
						PopFollow();

						adaptor.AddChild(root_0, statement89.Tree);

						}
						break;

					default:
						goto loop19;
					}
				}

				loop19:
					;


				// LOOP is kept as the last child rather than discarded, so tree consumers see the
				// closing keyword as well.
				tk1=(IToken)Match(input,LOOP,Follow._LOOP_in_untilstatement1244); 
				tk1_tree = (CommonTree)adaptor.Create(tk1);
				adaptor.AddChild(root_0, tk1_tree);


				}

				// LT(-1) is the last token consumed, so Start and Stop bound exactly the tokens
				// this rule took.
				retval.Stop = input.LT(-1);

				// Post-processing collapses the nil root where needed, and the boundaries let
				// later code map the tree back to the source tokens.
				retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
				adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);

			}

			catch (RecognitionException e) 
			{
				// Recover skips tokens to resynchronise, then the error node replaces the partial
				// tree so callers still receive a non-null result.
				ReportError(e);
				Recover(input,e);
				retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), e);

			}

			return retval;
		}		// $ANTLR end "untilstatement"

		/// <summary>
		/// Parses SELECT, a parameter, optional blank lines, one or more CASE arms, an optional
		/// CASE ELSE arm and ENDSELECT, with SELECT as the root and the other parts as children in
		/// order.
		/// </summary>
		[GrammarRule("selectstatement")]
		private AstParserRuleReturnScope<CommonTree,IToken> selectstatement()
		{
			AstParserRuleReturnScope<CommonTree,IToken> retval = new AstParserRuleReturnScope<CommonTree,IToken>();
			retval.Start = input.LT(1);

			CommonTree root_0 = null;

			IToken tk = null;
			IToken tk1 = null;
			AstParserRuleReturnScope<CommonTree,IToken> parameter95 = null;
			AstParserRuleReturnScope<CommonTree,IToken> casestatement96 = null;
			AstParserRuleReturnScope<CommonTree,IToken> caseelsestatement97 = null;

			CommonTree tk_tree = null;
			CommonTree tk1_tree = null;


			try
			{
				// SELECT parameter ( ENDLINE )* ( casestatement )+ ( caseelsestatement )? ENDSELECT 

				{
				root_0 = (CommonTree)adaptor.Nil();


				tk=(IToken)Match(input,SELECT,Follow._SELECT_in_selectstatement1252); 
				tk_tree = (CommonTree)adaptor.Create(tk);
				root_0 = (CommonTree)adaptor.BecomeRoot(tk_tree, root_0);


				PushFollow(Follow._parameter_in_selectstatement1255);
				parameter95 = parameter();
				PopFollow();

				// The selector parameter is the first child, ahead of every case arm.
				adaptor.AddChild(root_0, parameter95.Tree);

				// ( ENDLINE )*
				for ( ; ; )
				{
					int alt20=2;
					int LA20_0 = input.LA(1);

					if ( (LA20_0==ENDLINE) )
					{
						alt20 = 1;
					}


					switch (alt20) 
					{
					case 1:
						// ENDLINE
						{
						// Blank lines after the selector are consumed without adding nodes.
						tk1=(IToken)Match(input,ENDLINE,Follow._ENDLINE_in_selectstatement1261); 

						}
						break;

					default:
						goto loop20;
					}
				}

				loop20:
					;

				// ( casestatement )+
				int cnt21=0;
				for ( ; ; )
				{
					int alt21=2;
					int LA21_0 = input.LA(1);

					// CASE alone cannot choose between an ordinary arm and the else arm, so a
					// second token is read. For CASE 3 or CASE name the arm loop continues; for
					// CASE ELSE it exits and the optional else branch below takes over.
					if ( (LA21_0==CASE) )
					{
						int LA21_2 = input.LA(2);

						if ( (LA21_2==IDENT||LA21_2==INTEGER) )
						{
							alt21 = 1;
						}


					}


					switch (alt21) 
					{
					case 1:
						// casestatement
						{
						PushFollow(Follow._casestatement_in_selectstatement1270);
						casestatement96 = casestatement();
						PopFollow();

						adaptor.AddChild(root_0, casestatement96.Tree);

						}
						break;

					default:
						// With no arm parsed yet, the early exit is reported as a
						// RecognitionException, so a SELECT without any CASE arm becomes an error
						// node.
						if ( cnt21 >= 1 ) goto loop21;

						EarlyExitException eee21 = new EarlyExitException( 24, input );
						throw eee21;
					}
					cnt21++;
				}
				loop21:
					;

				// ( caseelsestatement )?
				int alt22=2;
				int LA22_0 = input.LA(1);

				// Only CASE is checked here; after the arm loop, any CASE left is one that wasn't
				// followed by INTEGER or IDENT, and caseelsestatement then requires ELSE.
				if ( (LA22_0==CASE) )
				{
					alt22 = 1;
				}
				switch (alt22) 
				{
				case 1:
					// caseelsestatement
					{
					PushFollow(Follow._caseelsestatement_in_selectstatement1277);
					caseelsestatement97 = caseelsestatement();
					PopFollow();

					adaptor.AddChild(root_0, caseelsestatement97.Tree);

					}
					break;

				}


				// ENDSELECT is added as the final child, after the else arm if there is one.
				tk1=(IToken)Match(input,ENDSELECT,Follow._ENDSELECT_in_selectstatement1283); 
				tk1_tree = (CommonTree)adaptor.Create(tk1);
				adaptor.AddChild(root_0, tk1_tree);


				}

				retval.Stop = input.LT(-1);

				retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
				adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);

			}

			catch (RecognitionException e) 
			{
				ReportError(e);
				Recover(input,e);
				retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), e);

			}

			return retval;
		}		// $ANTLR end "selectstatement"

		/// <summary>
		/// Parses CASE, an INTEGER literal or a parameter, a line break and one or more statements.
		/// CASE is the root, the value is the first child and the statements follow.
		/// </summary>
		[GrammarRule("casestatement")]
		private AstParserRuleReturnScope<CommonTree,IToken> casestatement()
		{
			AstParserRuleReturnScope<CommonTree,IToken> retval = new AstParserRuleReturnScope<CommonTree,IToken>();
			retval.Start = input.LT(1);

			CommonTree root_0 = null;

			IToken tk = null;
			IToken tk1 = null;
			AstParserRuleReturnScope<CommonTree,IToken> parameter98 = null;
			AstParserRuleReturnScope<CommonTree,IToken> statement99 = null;

			CommonTree tk_tree = null;
			CommonTree tk1_tree = null;


			try
			{
				// CASE ( INTEGER | parameter ) ENDLINE ( statement )+ 

				{
				root_0 = (CommonTree)adaptor.Nil();


				tk=(IToken)Match(input,CASE,Follow._CASE_in_casestatement1296); 
				tk_tree = (CommonTree)adaptor.Create(tk);
				root_0 = (CommonTree)adaptor.BecomeRoot(tk_tree, root_0);


				// ( INTEGER | parameter )
				int alt23=2;
				int LA23_0 = input.LA(1);

				// INTEGER is matched as a bare token, while IDENT goes through the parameter rule;
				// any other token here has no viable alternative.
				if ( (LA23_0==INTEGER) )
				{
					alt23 = 1;
				}
				else if ( (LA23_0==IDENT) )
				{
					alt23 = 2;
				}
				else 
				{
					// Thrown at once rather than guessed, so the catch below produces an error
					// node for the whole arm.
					NoViableAltException nvae_d23s0 =
						new NoViableAltException("", 26, 0, input, 1);

					throw nvae_d23s0;
				}
				switch (alt23) 
				{
				case 1:
					// INTEGER
					{
					tk1=(IToken)Match(input,INTEGER,Follow._INTEGER_in_casestatement1300); 
					tk1_tree = (CommonTree)adaptor.Create(tk1);
					adaptor.AddChild(root_0, tk1_tree);


					}
					break;
				case 2:
					// parameter
					{
					PushFollow(Follow._parameter_in_casestatement1304);
					parameter98 = parameter();
					PopFollow();

					adaptor.AddChild(root_0, parameter98.Tree);

					}
					break;

				}


				// The line break after the value is required but not kept in the tree; this reuses
				// tk, whose tree node was already built from CASE.
				tk=(IToken)Match(input,ENDLINE,Follow._ENDLINE_in_casestatement1307); 


				// ( statement )+
				int cnt24=0;
				for ( ; ; )
				{
					int alt24=2;
					int LA24_0 = input.LA(1);

					// Because ENDLINE counts as a statement start, an arm holding only a blank
					// line still meets the one-statement minimum.
					if ( (LA24_0==10||LA24_0==13||LA24_0==15||LA24_0==18||LA24_0==ENDLINE||(LA24_0>=FOR && LA24_0<=GOTO)||(LA24_0>=IDENT && LA24_0<=INC)||LA24_0==38||LA24_0==51||(LA24_0>=RTCSET && LA24_0<=SELECT)||LA24_0==64||LA24_0==69||(LA24_0>=TRIP && LA24_0<=UNTIL)||LA24_0==WAIT||LA24_0==WHILE) )
					{
						alt24 = 1;
					}


					switch (alt24) 
					{
					case 1:
						// statement
						{
						PushFollow(Follow._statement_in_casestatement1313);
						statement99 = statement();
						PopFollow();

						adaptor.AddChild(root_0, statement99.Tree);

						}
						break;

					default:
						// Zero statements after the value ends in an EarlyExitException, handled
						// by the catch as a recognition error.
						if ( cnt24 >= 1 ) goto loop24;

						EarlyExitException eee24 = new EarlyExitException( 27, input );
						throw eee24;
					}
					cnt24++;
				}

				loop24:
					;


				}

				retval.Stop = input.LT(-1);

				retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
				adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);

			}

			catch (RecognitionException e) 
			{
				ReportError(e);
				Recover(input,e);
				retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), e);

			}

			return retval;
		}		// $ANTLR end "casestatement"

		/// <summary>
		/// Parses CASE ELSE, a line break and one or more statements, then rewrites the result to a
		/// tree rooted at an imaginary CASEELSE token. The CASE, ELSE and ENDLINE tokens are
		/// collected but do not appear in the output; only the statements become children.
		/// </summary>
		[GrammarRule("caseelsestatement")]
		private AstParserRuleReturnScope<CommonTree,IToken> caseelsestatement()
		{
			AstParserRuleReturnScope<CommonTree,IToken> retval = new AstParserRuleReturnScope<CommonTree,IToken>();
			retval.Start = input.LT(1);

			CommonTree root_0 = null;

			IToken tk = null;
			IToken tk1 = null;
			IToken tk2 = null;
			AstParserRuleReturnScope<CommonTree,IToken> statement100 = null;

			// The rewrite draws tree elements from these streams, not from the nil root the other
			// rules build up directly.
			RewriteRuleTokenStream stream_CASE = new RewriteRuleTokenStream(adaptor,"token CASE");
			RewriteRuleTokenStream stream_ELSE = new RewriteRuleTokenStream(adaptor,"token ELSE");
			RewriteRuleTokenStream stream_ENDLINE = new RewriteRuleTokenStream(adaptor,"token ENDLINE");
			RewriteRuleSubtreeStream stream_statement = new RewriteRuleSubtreeStream(adaptor,"rule statement");
			try 
			{
				// CASE ELSE ENDLINE ( statement )+ -> ^( CASEELSE ( statement )+ )
				{
				tk=(IToken)Match(input,CASE,Follow._CASE_in_caseelsestatement1326); 
				stream_CASE.Add(tk);

				tk1=(IToken)Match(input,ELSE,Follow._ELSE_in_caseelsestatement1328); 
				stream_ELSE.Add(tk1);

				tk2=(IToken)Match(input,ENDLINE,Follow._ENDLINE_in_caseelsestatement1330); 
				stream_ENDLINE.Add(tk2);

				// ( statement )+
				int cnt25=0;
				for ( ; ; )
				{
					int alt25=2;
					int LA25_0 = input.LA(1);

					if ( (LA25_0==10||LA25_0==13||LA25_0==15||LA25_0==18||LA25_0==ENDLINE||(LA25_0>=FOR && LA25_0<=GOTO)||(LA25_0>=IDENT && LA25_0<=INC)||LA25_0==38||LA25_0==51||(LA25_0>=RTCSET && LA25_0<=SELECT)||LA25_0==64||LA25_0==69||(LA25_0>=TRIP && LA25_0<=UNTIL)||LA25_0==WAIT||LA25_0==WHILE) )
					{
						alt25 = 1;
					}


					switch (alt25) 
					{
					case 1:
						// statement
						{
						PushFollow(Follow._statement_in_caseelsestatement1333);
						statement100 = statement();
						PopFollow();

						// Statement trees are buffered in the stream instead of being attached, so
						// they can be placed under CASEELSE during the rewrite.
						stream_statement.Add(statement100.Tree);

						}
						break;

					default:
						if ( cnt25 >= 1 ) goto loop25;

						EarlyExitException eee25 = new EarlyExitException( 28, input );
						throw eee25;
					}
					cnt25++;
				}

				loop25:
					;



				// AST REWRITE
				// elements:          statement
				// rule labels:       retval
				retval.Tree = root_0;
				RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

				// A fresh nil root replaces the matched-token tree, so the output contains only
				// the rewritten shape.
				root_0 = (CommonTree)adaptor.Nil();
				// -> ^( CASEELSE ( statement )+ )
				{
					{
					CommonTree root_1 = (CommonTree)adaptor.Nil();
					// CASEELSE is created as a new node that comes from no source token, so it has
					// no text position of its own; SetTokenBoundaries below gives the tree the
					// rule's token span.
					root_1 = (CommonTree)adaptor.BecomeRoot((CommonTree)adaptor.Create(CASEELSE, "CASEELSE"), root_1);

					// The rewrite requires at least one statement; an empty stream aborts it with
					// RewriteEarlyExitException.
					if ( !(stream_statement.HasNext) ) {
						throw new RewriteEarlyExitException();
					}
					while ( stream_statement.HasNext )
					{
						adaptor.AddChild(root_1, stream_statement.NextTree());

					}
					// Reset rewinds the stream once all statements have been taken from it.
					stream_statement.Reset();

					adaptor.AddChild(root_0, root_1);
					}

				}

				retval.Tree = root_0;
				}

				retval.Stop = input.LT(-1);

				retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
				adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);

			}

			catch (RecognitionException e) 
			{
				ReportError(e);
				Recover(input,e);
				retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), e);

			}
			catch (RewriteEarlyExitException)
			{

				// A failed rewrite is turned into a plain RecognitionException at the current
				// input, so it is reported and recovered from like a parse error.
				ReportError( new RecognitionException(input));
				Recover(input, new RecognitionException(input) );
				retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), new RecognitionException(input));

			}
			return retval;
		}		// $ANTLR end "caseelsestatement"

		/// <summary>
		/// Parses WHILE, optional blank lines, a numerical condition, any number of statements and
		/// WEND. It builds the same shape as the UNTIL rule: WHILE as root, then the condition, the
		/// statements and WEND as children.
		/// </summary>
		[GrammarRule("whilestatement")]
		private AstParserRuleReturnScope<CommonTree,IToken> whilestatement()
		{
			AstParserRuleReturnScope<CommonTree,IToken> retval = new AstParserRuleReturnScope<CommonTree,IToken>();
			retval.Start = input.LT(1);

			CommonTree root_0 = null;

			IToken tk = null;
			IToken tk1 = null;
			AstParserRuleReturnScope<CommonTree,IToken> numericalexpression101 = null;
			AstParserRuleReturnScope<CommonTree,IToken> statement102 = null;

			CommonTree tk_tree = null;
			CommonTree tk1_tree = null;


			try
			{
				// WHILE ( ENDLINE )* numericalexpression ( statement )* WEND 

				{
				root_0 = (CommonTree)adaptor.Nil();


				tk=(IToken)Match(input,WHILE,Follow._WHILE_in_whilestatement1360); 
				tk_tree = (CommonTree)adaptor.Create(tk);
				root_0 = (CommonTree)adaptor.BecomeRoot(tk_tree, root_0);


				// ( ENDLINE )*
				for ( ; ; )
				{
					int alt26=2;
					int LA26_0 = input.LA(1);

					// Blank lines between WHILE and the condition are consumed and dropped, as in
					// the UNTIL rule.
					if ( (LA26_0==ENDLINE) )
					{
						alt26 = 1;
					}


					switch (alt26) 
					{
					case 1:
						// ENDLINE
						{
						tk1=(IToken)Match(input,ENDLINE,Follow._ENDLINE_in_whilestatement1364); 

						}
						break;

					default:
						goto loop26;
					}
				}
				loop26:
					;

				// The condition is required; with no valid expression here the
				// RecognitionException goes to the catch below.
				PushFollow(Follow._numericalexpression_in_whilestatement1369);
				numericalexpression101 = numericalexpression();
				PopFollow();

				adaptor.AddChild(root_0, numericalexpression101.Tree);

				// ( statement )*
				for ( ; ; )
				{
					int alt27=2;
					int LA27_0 = input.LA(1);

					// The body may be empty, since the loop exits at once when the next token
					// can't start a statement.
					if ( (LA27_0==10||LA27_0==13||LA27_0==15||LA27_0==18||LA27_0==ENDLINE||(LA27_0>=FOR && LA27_0<=GOTO)||(LA27_0>=IDENT && LA27_0<=INC)||LA27_0==38||LA27_0==51||(LA27_0>=RTCSET && LA27_0<=SELECT)||LA27_0==64||LA27_0==69||(LA27_0>=TRIP && LA27_0<=UNTIL)||LA27_0==WAIT||LA27_0==WHILE) )
					{
						alt27 = 1;
					}


					switch (alt27) 
					{
					case 1:
						// statement
						{
						PushFollow(Follow._statement_in_whilestatement1372);
						statement102 = statement();
						PopFollow();

						adaptor.AddChild(root_0, statement102.Tree);

						}
						break;

					default:
						goto loop27;
					}
				}

				loop27:
					;


				// WEND closes the body and is added as the last child.
				tk1=(IToken)Match(input,WEND,Follow._WEND_in_whilestatement1377); 
				tk1_tree = (CommonTree)adaptor.Create(tk1);
				adaptor.AddChild(root_0, tk1_tree);


				}

				retval.Stop = input.LT(-1);

				retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
				adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);

			}

			catch (RecognitionException e) 
			{
				ReportError(e);
				Recover(input,e);
				retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), e);

			}

			return retval;
		}		// $ANTLR end "whilestatement"

		/// <summary>
		/// Parses FOR, the loop parameters, any number of statements and NEXT, with FOR as the root
		/// and forparams, the statements and NEXT as children.
		/// </summary>
		[GrammarRule("forstatement")]
		private AstParserRuleReturnScope<CommonTree,IToken> forstatement()
		{
			AstParserRuleReturnScope<CommonTree,IToken> retval = new AstParserRuleReturnScope<CommonTree,IToken>();
			retval.Start = input.LT(1);

			CommonTree root_0 = null;

			IToken tk = null;
			IToken tk1 = null;
			AstParserRuleReturnScope<CommonTree,IToken> forparams103 = null;
			AstParserRuleReturnScope<CommonTree,IToken> statement104 = null;

			CommonTree tk_tree = null;
			CommonTree tk1_tree = null;


			try
			{
				// FOR forparams ( statement )* NEXT 

				{
				root_0 = (CommonTree)adaptor.Nil();


				tk=(IToken)Match(input,FOR,Follow._FOR_in_forstatement1398); 
				tk_tree = (CommonTree)adaptor.Create(tk);
				root_0 = (CommonTree)adaptor.BecomeRoot(tk_tree, root_0);


				// Unlike the UNTIL and WHILE rules, no blank lines are skipped here, so forparams
				// must start on the token right after FOR.
				PushFollow(Follow._forparams_in_forstatement1402);
				forparams103 = forparams();
				PopFollow();

				adaptor.AddChild(root_0, forparams103.Tree);

				// ( statement )*
				for ( ; ; )
				{
					int alt28=2;
					int LA28_0 = input.LA(1);

					// Every token that can start a statement stays in the body, nested FOR and
					// WHILE included, until a token outside the set ends it.
					if ( (LA28_0==10||LA28_0==13||LA28_0==15||LA28_0==18||LA28_0==ENDLINE||(LA28_0>=FOR && LA28_0<=GOTO)||(LA28_0>=IDENT && LA28_0<=INC)||LA28_0==38||LA28_0==51||(LA28_0>=RTCSET && LA28_0<=SELECT)||LA28_0==64||LA28_0==69||(LA28_0>=TRIP && LA28_0<=UNTIL)||LA28_0==WAIT||LA28_0==WHILE) )
					{
						alt28 = 1;
					}


					switch (alt28) 
					{
					case 1:
						// statement
						{
						PushFollow(Follow._statement_in_forstatement1405);
						statement104 = statement();
						PopFollow();

						adaptor.AddChild(root_0, statement104.Tree);

						}
						break;

					default:
						goto loop28;
					}
				}

				loop28:
					;


				// NEXT is matched without checking its variable, so pairing NEXT with a given FOR
				// relies only on nesting.
				tk1=(IToken)Match(input,NEXT,Follow._NEXT_in_forstatement1412); 
				tk1_tree = (CommonTree)adaptor.Create(tk1);
				adaptor.AddChild(root_0, tk1_tree);


				}

				retval.Stop = input.LT(-1);

				retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
				adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);

			}

			catch (RecognitionException e) 
			{
				ReportError(e);
				Recover(input,e);
				// On failure the error node spans from FOR to the last token consumed before
				// recovery.
				retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), e);

			}

			return retval;
		}		// $ANTLR end "forstatement"
	}

}
