/*
 * Recursive-descent rules that recognize a FOR-loop header with an optional STEP clause, a single
 * comparison, a one-operator or unary expression, and integer or identifier operands, building an
 * ANTLR CommonTree for each. Every rule records its first token, picks an alternative by peeking
 * one token ahead with LA(1), consumes tokens through Match or Consume, and attaches subtrees
 * through the shared tree adaptor. Operator and keyword tokens are made roots over their operands
 * with BecomeRoot, and parameter rewrites each identifier into a PARAM node that wraps the IDENT.
 * Nested rule calls are bracketed by PushFollow and PopFollow so that recovery knows which tokens
 * may legally come next. A RecognitionException is reported and recovered from inside each rule,
 * which then returns an error node, so callers get a tree instead of that exception.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using Antlr.Runtime;
using Stack = System.Collections.Generic.Stack<object>;
using Antlr.Runtime.Tree;

namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    public partial class EzSQParser : Parser
    {
        // $ANTLR start "forparams"
        // FUBEzSQParser.g:223:1: forparams : parameter ASSIGN ( parameter | INTEGER ) TO ( parameter | INTEGER ) ( stepfor )? ENDLINE ;
        [GrammarRule("forparams")]
        private AstParserRuleReturnScope<CommonTree, IToken> forparams()
        {
            // The return scope carries the start and stop tokens and the built tree back to the
            // caller. Start is set before anything is consumed so that the catch block can still
            // build an error node spanning from it.
            AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
            retval.Start = input.LT(1);


            		 	CommonTree root_0 = null;

                        IToken INTEGER1 = null;
                        IToken INTEGER2 = null;
                        AstParserRuleReturnScope<CommonTree, IToken> parameter0 =null;
                        AstParserRuleReturnScope<CommonTree, IToken> parameter3 =null;
                        AstParserRuleReturnScope<CommonTree, IToken> parameter4 =null;
                        AstParserRuleReturnScope<CommonTree, IToken> stepfor5 =null;
                        CommonTree INTEGER1_tree=null;
                        CommonTree INTEGER2_tree=null;

            try 
            {
                // FUBEzSQParser.g:225:5: parameter ASSIGN ( parameter | INTEGER ) TO ( parameter | INTEGER ) ( stepfor )? ENDLINE
                {
                	// A nil root acts as a flat list, so children added to it become siblings.
                	// RulePostProcessing later collapses a nil root that has exactly one child
                	// into that child.
                	root_0 = (CommonTree)adaptor.Nil();

                                                     
                    // PushFollow records the FOLLOW set for this call site. If parameter fails and
                    // recovers, resynchronization can then stop at a token that may follow it,
                    // here ASSIGN.
                    PushFollow(Follow._parameter_in_forparams1421);
                    parameter0 = parameter();
                    PopFollow();

                    adaptor.AddChild(root_0, parameter0.Tree);
                    // ASSIGN, TO and ENDLINE are matched without creating nodes, and forparams
                    // adds no root of its own. For example, "i = 1 TO 10 STEP 2" yields the flat
                    // sibling list ^(PARAM i), 1, 10, ^(STEP 2), which the caller splices into its
                    // own tree.
                    Match(input, ASSIGN, Follow._ASSIGN_in_forparams1423); 
                    // FUBEzSQParser.g:227:5: ( parameter | INTEGER )
                    int alt7 = 2;
                    	 	// The start value is chosen on one token of lookahead. IDENT goes to
                    	 	// parameter and INTEGER becomes a literal node. Any other token throws
                    	 	// NoViableAltException, which the catch below turns into an error
                    	 	// node.
                    	 	int LA7_0 = input.LA(1);
                    	 	if ( (LA7_0 == IDENT) )
                    	 	{
                    	 	    alt7 = 1;
                    	 	}
                    	 	else if ( (LA7_0 == INTEGER) )
                    	 	{
                    	 	    alt7 = 2;
                    	 	}
                    	 	else 
                    	 	{
                    	 	    NoViableAltException nvae_d7s0 =
                    	 	        new NoViableAltException("", 32, 0, input, 1);


                            throw nvae_d7s0;
                    	 	}
                    	 	switch (alt7) 
                    	    {
                    	        case 1 :
                    	            // FUBEzSQParser.g:228:7: parameter
                    	            {
                    	            	PushFollow(Follow._parameter_in_forparams1427);
                    	            	parameter3 = parameter();
                    	            	PopFollow();

                    	            	adaptor.AddChild(root_0, parameter3.Tree);

                    	            }
                    	            break;
                    	        case 2 :
                    	            // FUBEzSQParser.g:229:12: INTEGER
                    	            {
                    	            	// Match returns the matched token and advances the stream.
                    	            	// Creating a node from it keeps the literal's text and
                    	            	// position in the tree.
                    	            	INTEGER1=(IToken)Match(input,INTEGER,Follow._INTEGER_in_forparams1431); 
                    	            	INTEGER1_tree = (CommonTree)adaptor.Create(INTEGER1);
                    	            	adaptor.AddChild(root_0, INTEGER1_tree);


                    	            }
                    	            break;
                    	    }

                    // TO separates the start value from the limit and, like ASSIGN, leaves no node
                    // behind.
                    Match(input, TO, Follow._TO_in_forparams1435); 
                    // FUBEzSQParser.g:232:5: ( parameter | INTEGER )
                    int alt8 = 2;
                    	 	// The limit uses the same IDENT/INTEGER decision as the start value.
                    	 	// Here too, any other token throws before anything after TO is
                    	 	// consumed.
                    	 	int LA8_0 = input.LA(1);
                    	 	if ( (LA8_0 == IDENT) )
                    	 	{
                    	 	    alt8 = 1;
                    	 	}
                    	 	else if ( (LA8_0 == INTEGER) )
                    	 	{
                    	 	    alt8 = 2;
                    	 	}
                    	 	else 
                    	 	{
                    	 	    NoViableAltException nvae_d8s0 =
                    	 	        new NoViableAltException("", 33, 0, input, 1);


                            throw nvae_d8s0;
                    	 	}
                    	 	switch (alt8) 
                    	    {
                    	        case 1 :
                    	            // FUBEzSQParser.g:233:7: parameter
                    	            {
                    	            	PushFollow(Follow._parameter_in_forparams1439);
                    	            	parameter4 = parameter();
                    	            	PopFollow();

                    	            	adaptor.AddChild(root_0, parameter4.Tree);

                    	            }
                    	            break;
                    	        case 2 :
                    	            // FUBEzSQParser.g:234:12: INTEGER
                    	            {
                    	            	INTEGER2=(IToken)Match(input,INTEGER,Follow._INTEGER_in_forparams1443); 
                    	            	INTEGER2_tree = (CommonTree)adaptor.Create(INTEGER2);
                    	            	adaptor.AddChild(root_0, INTEGER2_tree);


                    	            }
                    	            break;
                    	    }

                    // FUBEzSQParser.g:235:5: ( stepfor )?
                    int alt9 = 2;
                    	 	// STEP is optional. Only a STEP lookahead enters stepfor; any other
                    	 	// token leaves alt9 at 2, the switch does nothing, and parsing goes
                    	 	// straight on to ENDLINE.
                    	 	int LA9_0 = input.LA(1);
                    	 	if ( (LA9_0 == STEP) )
                    	 	{
                    	 	    alt9 = 1;
                    	 	}
                    	switch (alt9) 
                    	    {
                    	        case 1 :
                    	            // FUBEzSQParser.g:236:7: stepfor
                    	            {
                    	            	PushFollow(Follow._stepfor_in_forparams1447);
                    	            	stepfor5 = stepfor();
                    	            	PopFollow();


                    	            	// The step arrives as a STEP-rooted subtree, so it stays
                    	            	// distinguishable from the start and limit siblings that
                    	            	// precede it.
                    	            	adaptor.AddChild(root_0, stepfor5.Tree);

                    	            }
                    	            break;

                    	    }

                    // A FOR header must end with ENDLINE. If another token is found, Match raises
                    // a recognition error that the catch below handles.
                    Match(input, ENDLINE, Follow._ENDLINE_in_forparams1450); 

                    }

                // LT(-1) is the last consumed token, which makes the span inclusive.
                // SetTokenBoundaries stores the start and stop token indexes on the tree so that
                // nodes can be mapped back to source positions.
                retval.Stop = input.LT(-1);
                	retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
                	adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);

            }

            catch (RecognitionException re) 
            {
                // ReportError emits the message, which the runtime mutes while errorRecovery is
                // already set. Recover then skips tokens to resynchronize. The result is replaced
                // by an error node covering Start through the last consumed token, so the caller
                // still has a node to add.
                ReportError(re);
                Recover(input, re);
            	retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

            }
            finally 
            {
            }
            return retval;
        }
        // $ANTLR end "forparams"

        // $ANTLR start "stepfor"
        // FUBEzSQParser.g:240:1: stepfor : STEP INTEGER ;
        [GrammarRule("stepfor")]
        private AstParserRuleReturnScope<CommonTree, IToken> stepfor()
        {
        	AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
        	retval.Start = input.LT(1);

        		 CommonTree root_0 = null;

        		 IToken STEP6 = null;
        		 IToken INTEGER7 = null;

        		 CommonTree STEP6_tree, INTEGER7_tree;

            try 
            {
                // FUBEzSQParser.g:241:3: ( STEP INTEGER )
                // FUBEzSQParser.g:242:5: STEP INTEGER
                {
                	// The rule builds a two-node tree with the keyword on top. For example, "STEP
                	// 2" becomes ^(STEP 2).
                	root_0 = (CommonTree)adaptor.Nil();

                	STEP6=(IToken)Match(input,STEP,Follow._STEP_in_stepfor1462); 
                	STEP6_tree = (CommonTree)adaptor.Create(STEP6);
                	// BecomeRoot makes the STEP node the parent of the still-empty nil list.
                	// INTEGER added next therefore becomes its only child.
                	root_0 = (CommonTree)adaptor.BecomeRoot(STEP6_tree, root_0);

                	// STEP must be followed directly by an integer literal. An identifier here is
                	// a mismatch, so a variable step size cannot be written.
                	INTEGER7=(IToken)Match(input,INTEGER,Follow._INTEGER_in_stepfor1465); 
                	INTEGER7_tree = (CommonTree)adaptor.Create(INTEGER7);
                	adaptor.AddChild(root_0, INTEGER7_tree);


                }

                retval.Stop = input.LT(-1);
                	retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
                	adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);

            }

            catch (RecognitionException re) 
            {
                ReportError(re);
                Recover(input, re);
            	retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

            }
            finally 
            {
            }
            return retval;
        }
        // $ANTLR end "stepfor"

        // $ANTLR start "numericalexpression"
        // FUBEzSQParser.g:248:1: numericalexpression : value ( EQUALS | GT | LT | NOTEQUALS | GTEQ | LTEQ ) value ;
        [GrammarRule("numericalexpression")]
        private AstParserRuleReturnScope<CommonTree, IToken> numericalexpression()
        {
        	AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
        	retval.Start = input.LT(1);

        		 CommonTree root_0 = null;

        		 IToken set9 = null;
        		 AstParserRuleReturnScope<CommonTree, IToken> value8 =null;
        		 AstParserRuleReturnScope<CommonTree, IToken> value10 =null;

        		 CommonTree set9_tree=null;

            try 
            {
                // FUBEzSQParser.g:249:3: ( value ( EQUALS | GT | LT | NOTEQUALS | GTEQ | LTEQ ) value )
                // FUBEzSQParser.g:250:5: value ( EQUALS | GT | LT | NOTEQUALS | GTEQ | LTEQ ) value
                {
                	// Exactly two operands and one comparison operator are required. Unlike
                	// expression, the operator is not optional and arithmetic operators are
                	// rejected.
                	root_0 = (CommonTree)adaptor.Nil();

                	PushFollow(Follow._value_in_numericalexpression1475);
                	value8 = value();
                	PopFollow();

                	adaptor.AddChild(root_0, value8.Tree);
                	set9 = (IToken)input.LT(1);

                	set9 = (IToken)input.LT(1);
                	// The range tests depend on token type numbers matching the order of
                	// tokenNames. GT and GTEQ are adjacent, and so are LT and LTEQ. Together with
                	// EQUALS and NOTEQUALS, this accepts exactly the six comparison operators.
                	if ( input.LA(1) == EQUALS || (input.LA(1) >= GT && input.LA(1) <= GTEQ) || (input.LA(1) >= LT && input.LA(1) <= LTEQ) || input.LA(1) == NOTEQUALS ) 
                	{
                	    input.Consume();
                	    // The operator becomes root over the left operand already held in root_0.
                	    // For example, "a > 5" becomes ^(GT ^(PARAM a) 5) once the right value is
                	    // added.
                	    root_0 = (CommonTree)adaptor.BecomeRoot((CommonTree)adaptor.Create(set9), root_0);
                	    // A successful consume clears errorRecovery, so error reporting that an
                	    // earlier recovery had muted is switched back on.
                	    state.errorRecovery = false;
                	}
                	else 
                	{
                	    // Any non-comparison token throws here. The left operand already parsed is
                	    // then discarded in favour of the error node built in the catch block.
                	    MismatchedSetException mse = new MismatchedSetException(null,input);
                	    throw mse;
                	}

                	PushFollow(Follow._value_in_numericalexpression1502);
                	value10 = value();
                	PopFollow();

                	adaptor.AddChild(root_0, value10.Tree);

                }

                retval.Stop = input.LT(-1);
                	retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
                	adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);

            }

            catch (RecognitionException re) 
            {
                ReportError(re);
                Recover(input, re);
            	retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

            }
            finally 
            {
            }
            return retval;
        }
        // $ANTLR end "numericalexpression"

        // $ANTLR start "expression"
        // FUBEzSQParser.g:257:1: expression : ( value ( ( EQUALS | NOTEQUALS | GT | LT | GTEQ | LTEQ | PLUS | MINUS | MULT | DIV | MOD | AND | OR | XOR ) value )? | ABS value | NOT value );
        [GrammarRule("expression")]
        private AstParserRuleReturnScope<CommonTree, IToken> expression()
        {
        	AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
        	retval.Start = input.LT(1);

        		 CommonTree root_0 = null;

        		 IToken set12 = null;
        		 IToken ABS13 = null;
        		 IToken NOT15 = null;
        		 AstParserRuleReturnScope<CommonTree, IToken> value11 =null;
        		 AstParserRuleReturnScope<CommonTree, IToken> value14 =null;
        		 AstParserRuleReturnScope<CommonTree, IToken> value16 =null;

        		 CommonTree set12_tree=null;
        		 CommonTree ABS13_tree=null;
        		 CommonTree NOT15_tree=null;

            try 
            {
                // FUBEzSQParser.g:258:3: ( value ( ( EQUALS | NOTEQUALS | GT | LT | GTEQ | LTEQ | PLUS | MINUS | MULT | DIV | MOD | AND | OR | XOR ) value )? | ABS value | NOT value )
                int alt11 = 3;
                	 	// A single token decides the form. IDENT or INTEGER starts a value with an
                	 	// optional binary operator, ABS starts an absolute value, and NOT starts a
                	 	// negation. Anything else is a no-viable-alternative error.
                	 	switch ( input.LA(1) ) 
                	 	{
                	 	case IDENT:
                	 	case INTEGER:
                	 		{
                	 	    alt11 = 1;
                	 	    }
                	 	    break;
                	 	case ABS:
                	 		{
                	 	    alt11 = 2;
                	 	    }
                	 	    break;
                	 	case NOT:
                	 		{
                	 	    alt11 = 3;
                	 	    }
                	 	    break;
                		default:
                		    NoViableAltException nvae_d11s0 =
                		        new NoViableAltException("", 36, 0, input, 1);


                		    throw nvae_d11s0;
                	    }

                	switch (alt11) 
                	    {
                	        case 1 :
                	            // FUBEzSQParser.g:259:5: value ( ( EQUALS | NOTEQUALS | GT | LT | GTEQ | LTEQ | PLUS | MINUS | MULT | DIV | MOD | AND | OR | XOR ) value )?
                	            {
                	            	// This branch allows at most one operator and applies no
                	            	// precedence. In "a + b * c", the rule stops after b and
                	            	// leaves "* c" to the caller.
                	            	root_0 = (CommonTree)adaptor.Nil();

                	            	PushFollow(Follow._value_in_expression1512);
                	            	value11 = value();
                	            	PopFollow();

                	            	adaptor.AddChild(root_0, value11.Tree);
                	            	// FUBEzSQParser.g:261:55: ( ( EQUALS | NOTEQUALS | GT | LT | GTEQ | LTEQ | PLUS | MINUS | MULT | DIV | MOD | AND | OR | XOR ) value )?
                	            	int alt10 = 2;
                	            	// The operator is optional. If the next token is not an
                	            	// operator, alt10 stays 2, and the result is the lone operand
                	            	// collapsed out of the nil root.
                	            	int LA10_0 = input.LA(1);

                	            	// Given the token numbering in tokenNames, the range LT..MULT
                	            	// covers LT, LTEQ, MINUS, MOD and MULT, while GT..GTEQ covers
                	            	// the two greater-than forms. With the single tests, this
                	            	// accepts all fourteen operators of the rule.
                	            	if ( (LA10_0 == AND || LA10_0 == DIV || LA10_0 == EQUALS || (LA10_0 >= GT && LA10_0 <= GTEQ) || (LA10_0 >= LT && LA10_0 <= MULT) || LA10_0 == NOTEQUALS || LA10_0 == OR || LA10_0 == PLUS || LA10_0 == XOR) )
                	            	{
                	            	    alt10 = 1;
                	            	}
                	            	switch (alt10) 
                	            	    {
                	            	        case 1 :
                	            	            // FUBEzSQParser.g:261:80: EQUALS | NOTEQUALS | GT | LT | GTEQ | LTEQ | PLUS | MINUS | MULT | DIV | MOD | AND | OR | XOR
                	            	            {
                	            	            	set12 = (IToken)input.LT(1);

                	            	            	set12 = (IToken)input.LT(1);
                	            	            	if ( input.LA(1) == AND || input.LA(1) == DIV || input.LA(1) == EQUALS || (input.LA(1) >= GT && input.LA(1) <= GTEQ) || (input.LA(1) >= LT && input.LA(1) <= MULT) || input.LA(1) == NOTEQUALS || input.LA(1) == OR || input.LA(1) == PLUS || input.LA(1) == XOR ) 
                	            	            	{
                	            	            	    input.Consume();
                	            	            	    // The operator is made root over the left value. For
                	            	            	    // example, "x + 1" becomes ^(PLUS ^(PARAM x) 1), and
                	            	            	    // "x" alone becomes just ^(PARAM x).
                	            	            	    root_0 = (CommonTree)adaptor.BecomeRoot((CommonTree)adaptor.Create(set12), root_0);
                	            	            	    state.errorRecovery = false;
                	            	            	}
                	            	            	else 
                	            	            	{
                	            	            	    MismatchedSetException mse = new MismatchedSetException(null,input);
                	            	            	    // This throw is reachable only if the token changed
                	            	            	    // since the alt10 check. Both tests use the same
                	            	            	    // operator set.
                	            	            	    throw mse;
                	            	            	}

                	            	            	PushFollow(Follow._value_in_expression1576);
                	            	            	value14 = value();
                	            	            	PopFollow();

                	            	            	adaptor.AddChild(root_0, value14.Tree);

                	            	            }
                	            	            break;

                	            	    }


                	            }
                	            break;
                	        case 2 :
                	            // FUBEzSQParser.g:265:9: ABS value
                	            {
                	            	// ABS takes exactly one value operand and becomes its parent.
                	            	// For example, "ABS d" becomes ^(ABS ^(PARAM d)).
                	            	root_0 = (CommonTree)adaptor.Nil();

                	            	ABS13=(IToken)Match(input,ABS,Follow._ABS_in_expression1583); 
                	            	ABS13_tree = (CommonTree)adaptor.Create(ABS13);
                	            	root_0 = (CommonTree)adaptor.BecomeRoot(ABS13_tree, root_0);

                	            	PushFollow(Follow._value_in_expression1587);
                	            	value16 = value();
                	            	PopFollow();

                	            	adaptor.AddChild(root_0, value16.Tree);

                	            }
                	            break;
                	        case 3 :
                	            // FUBEzSQParser.g:269:9: NOT value
                	            {
                	            	// NOT is built the same way as ABS, giving ^(NOT value). Only
                	            	// one branch of the switch runs, so reusing value16 causes no
                	            	// conflict.
                	            	root_0 = (CommonTree)adaptor.Nil();

                	            	NOT15=(IToken)Match(input,NOT,Follow._NOT_in_expression1593); 
                	            	NOT15_tree = (CommonTree)adaptor.Create(NOT15);
                	            	root_0 = (CommonTree)adaptor.BecomeRoot(NOT15_tree, root_0);

                	            	PushFollow(Follow._value_in_expression1596);
                	            	value16 = value();
                	            	PopFollow();

                	            	adaptor.AddChild(root_0, value16.Tree);

                	            }
                	            break;

                	    }
                	// The bounds and post-processing are shared by all three alternatives. They
                	// run only after the switch has filled root_0.
                	retval.Stop = input.LT(-1);
                	retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
                	adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);

            }

            catch (RecognitionException re) 
            {
                ReportError(re);
                Recover(input, re);
            	// This error node replaces whatever partial tree the chosen alternative had built.
            	retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

            }
            finally 
            {
            }
            return retval;
        }
        // $ANTLR end "expression"

        // $ANTLR start "value"
        // FUBEzSQParser.g:275:1: value : ( INTEGER | parameter );
        [GrammarRule("value")]
        private AstParserRuleReturnScope<CommonTree, IToken> value()
        {
        	AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
        	retval.Start = input.LT(1);

        		 CommonTree root_0 = null;

        		 IToken INTEGER17 = null;
        		 AstParserRuleReturnScope<CommonTree, IToken> parameter18 =null;

        		 CommonTree INTEGER17_tree=null;

            try 
            {
                // FUBEzSQParser.g:276:3: ( INTEGER | parameter )
                int alt12 = 2;
                	 	// The decision order differs from forparams but accepts the same two token
                	 	// types. Anything else is a no-viable-alternative error caught below.
                	 	int LA12_0 = input.LA(1);
                	 	if ( (LA12_0 == INTEGER) )
                	 	{
                	 	    alt12 = 1;
                	 	}
                	 	else if ( (LA12_0 == IDENT) )
                	 	{
                	 	    alt12 = 2;
                	 	}
                	 	else 
                	 	{
                	 	    NoViableAltException nvae_d12s0 =
                	 	        new NoViableAltException("", 37, 0, input, 1);


                            throw nvae_d12s0;
                	 	}
                	 	switch (alt12) 
                	    {
                	        case 1 :
                	            // FUBEzSQParser.g:277:5: INTEGER
                	            {
                	            	// An integer literal stays a bare token node, while an
                	            	// identifier is wrapped in PARAM by parameter. Later code can
                	            	// therefore tell literals from names by the node type alone.
                	            	root_0 = (CommonTree)adaptor.Nil();

                	            	INTEGER17=(IToken)Match(input,INTEGER,Follow._INTEGER_in_value1710); 
                	            	INTEGER17_tree = (CommonTree)adaptor.Create(INTEGER17);
                	            	adaptor.AddChild(root_0, INTEGER17_tree);


                	            }
                	            break;
                	        case 2 :
                	            // FUBEzSQParser.g:278:5: parameter
                	            {
                	            	root_0 = (CommonTree)adaptor.Nil();

                	            	PushFollow(Follow._parameter_in_value1715);
                	            	parameter18 = parameter();
                	            	PopFollow();

                	            	// parameter's tree is the PARAM subtree, which becomes the
                	            	// only child here and is returned directly after
                	            	// post-processing.
                	            	adaptor.AddChild(root_0, parameter18.Tree);

                	            }
                	            break;

                	    }
                	retval.Stop = input.LT(-1);
                	retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
                	adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);

            }

            catch (RecognitionException re) 
            {
                ReportError(re);
                Recover(input, re);
            	retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

            }
            finally 
            {
            }
            return retval;
        }
        // $ANTLR end "value"

        // $ANTLR start "parameter"
        // FUBEzSQParser.g:281:1: parameter : IDENT -> ^( PARAM IDENT ) ;
        [GrammarRule("parameter")]
        private AstParserRuleReturnScope<CommonTree, IToken> parameter()
        {
            AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
            retval.Start = input.LT(1);


        		 CommonTree root_0 = null;

                        IToken IDENT19 = null;

        		 // The rewrite stream collects the matched IDENT tokens so that the rewrite below
        		 // can pull them back out as nodes.
        		 RewriteRuleTokenStream stream_IDENT = new RewriteRuleTokenStream(adaptor, "token IDENT");
            try 
            {
                // FUBEzSQParser.g:282:3: ( IDENT -> ^( PARAM IDENT ) )
                // FUBEzSQParser.g:283:5: IDENT
                {
                	// Only IDENT is accepted. Any other token makes Match raise a recognition
                	// error that the catch block handles.
                	IDENT19=(IToken)Match(input,IDENT,Follow._IDENT_in_parameter1728); 
                	stream_IDENT.Add(IDENT19);



                	// AST REWRITE
                	// elements:          IDENT
                	// rule labels:       retval
                	retval.Tree = root_0;
                	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!= null ? retval.Tree : null);

                	// The rewrite discards the tree built so far and starts a fresh nil root for
                	// the new shape.
                	root_0 = (CommonTree)adaptor.Nil();
                	// 283:11: -> ^( PARAM IDENT )
                	{
                	    // FUBEzSQParser.g:283:14: ^( PARAM IDENT )
                	    {
                	    ITree root_1 = (CommonTree)adaptor.Nil();
                	    // PARAM is an imaginary token made with the fixed text "PARAM" rather than
                	    // taken from the input. It becomes the root that tags the identifier.
                	    root_1 = (CommonTree)adaptor.BecomeRoot((CommonTree)adaptor.Create(PARAM, "PARAM"), root_1);

                	    // NextNode turns the stored IDENT token into a node. For example, "count"
                	    // becomes ^(PARAM count).
                	    adaptor.AddChild(root_1, stream_IDENT.NextNode());

                	    // The PARAM subtree is the nil root's only child, so RulePostProcessing
                	    // returns the PARAM node itself.
                	    adaptor.AddChild(root_0, root_1);
                	    }

                	}

                	retval.Tree = root_0;

                }

                // The stop token is the IDENT just matched, so the PARAM node's boundaries cover
                // exactly that one source token.
                retval.Stop = input.LT(-1);

                	retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
                	adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);

            }

            catch (RecognitionException re) 
            {
                ReportError(re);
                Recover(input, re);
            	retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

            }
            finally 
            {
            }
            return retval;
        }
        // $ANTLR end "parameter"

        internal static readonly string[] tokenNames = new string[]
        {
            "<invalid>", "<EOR>", "<DOWN>", "<UP>", "ABS", "ALIAS", "AND", "AS", "ASSIGN", "BOOLEAN", "CALL", "CASE", "CASEELSE", "DEC", "DEFINE", "DELAY", "DIV", "DO", "EEPWRT", "ELSE", "END", "ENDIF", "ENDLINE", "ENDSELECT", "ENDSUB", "ENTRY", "EQUALS", "EscapeSequence", "FOR", "GOTO", "GT", "GTEQ", "HexDigit", "IDENT", "IF", "INC", "INTEGER", "LABEL", "LABELENTRY", "LOOP", "LT", "LTEQ", "MINUS", "MOD", "MULT", "NAME", "NEGATE", "NEXT", "NOT", "NOTEQUALS", "OFF", "ON", "ONTRIP", "OR", "PARAM", "PLUS", "PROGRAMLABEL", "QUOTES", "REGION", "RTCSET", "SELECT", "SET", "SINGLE_COMMENT", "STEP", "STOP", "STRING", "SUB", "SYMBOL", "THEN", "TIMER", "TO", "TRIP", "UNTIL", "UnicodeEscape", "WAIT", "WEND", "WHILE", "WS", "XOR"
        };
    }
}
