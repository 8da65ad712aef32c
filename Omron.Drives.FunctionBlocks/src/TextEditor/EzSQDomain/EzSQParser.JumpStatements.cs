/*
 * Parses the EzSQ jump and branch statements (GOTO, STOP, CALL, label entries and IF blocks) from
 * the parser's token stream into ANTLR CommonTree nodes. Each rule method follows the same
 * pattern. It remembers the first lookahead token, matches tokens through the shared input stream
 * and tree adaptor, and makes the keyword node the subtree root. It then records the consumed
 * token range on the finished tree. ifstatement calls numericalexpression, thenpart, elsepart and
 * gotopart, and thenpart and elsepart call statement, so control descends recursively and each
 * callee's tree is attached as a child. A RecognitionException raised inside any rule is reported,
 * recovered from and replaced by an error node instead of escaping to the caller.
 */
namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
using Antlr.Runtime;
using Antlr.Runtime.Tree;

public partial class EzSQParser : Parser
{

	/// <summary>
	/// Matches GOTO followed by an identifier and returns the tree ^(GOTO IDENT); for example a
	/// GOTO to label loop gives a GOTO node whose single child is the loop identifier node.
	/// </summary>
	[GrammarRuleAttribute("gotostatement")]
	private AstParserRuleReturnScope<CommonTree, IToken> gotostatement()
    {
        // retval carries the result tree plus the first and last tokens the rule consumed; Start
        // is taken before any Match, so the error node built in the catch can still span from it.
        AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
        retval.Start = input.LT(1);

        CommonTree root_0 = null;

        IToken GOTO1 = null;
        IToken IDENT2 = null;            

        CommonTree GOTO1_tree = null;
        CommonTree IDENT2_tree = null;
        
        try
        {
			// EzSQ.g:56:9: GOTO IDENT
			{
			// The nil node is an empty list root; BecomeRoot below replaces it with the keyword
			// node, so every later AddChild hangs under GOTO.
			root_0 = (CommonTree)adaptor.Nil();

			GOTO1=(IToken)Match(input,GOTO,Follow._GOTO_in_gotostatement1036); 
			GOTO1_tree = (CommonTree)adaptor.Create(GOTO1);
			root_0 = (CommonTree)adaptor.BecomeRoot(GOTO1_tree, root_0);

			// Match consumes the token only if its type is IDENT; otherwise it throws a
			// RecognitionException unless the runtime's recovery with the given follow set repairs
			// the mismatch, and a throw skips the rest of this block.
			IDENT2=(IToken)Match(input,IDENT,Follow._IDENT_in_gotostatement1039); 
			IDENT2_tree = (CommonTree)adaptor.Create(IDENT2);
			adaptor.AddChild(root_0, IDENT2_tree);


			}
			// LT(-1) is the last token consumed, here the identifier, so Start..Stop covers
			// exactly the two matched tokens.
			retval.Stop = input.LT(-1);

			// RulePostProcessing collapses a nil root with one child into that child before the
			// token boundaries are stamped onto the result.
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, ((IToken)retval.Start), ((IToken)retval.Stop));

        }

		catch (RecognitionException e) 
		{
	        // ReportError records the problem and Recover skips ahead in the input so the calling
	        // rule can continue; any partial tree is then dropped in favour of an error node
	        // covering Start up to the last consumed token.
	        ReportError(e);
	        Recover(input,e);
	        retval.Tree = (CommonTree)adaptor.ErrorNode(input, ((IToken)retval.Start), input.LT(-1), e);

		}
        finally
        {
        }
        return retval;
    }


	/// <summary>
	/// Matches the single STOP keyword; the result is a lone STOP node with no children.
	/// </summary>
	[GrammarRuleAttribute("stopstatement")]
	private AstParserRuleReturnScope<CommonTree, IToken> stopstatement()
    {
        AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
        retval.Start = input.LT(1);

        CommonTree root_0 = null;

        IToken STOP3 = null;            

        CommonTree STOP3_tree = null;
        
        try
        {
			// EzSQ.g:58:9: STOP
			{
			root_0 = (CommonTree)adaptor.Nil();

			STOP3=(IToken)Match(input,STOP,Follow._STOP_in_stopstatement1050); 
						STOP3_tree = (CommonTree)adaptor.Create(STOP3);
			root_0 = (CommonTree)adaptor.BecomeRoot(STOP3_tree, root_0);


			}
			retval.Stop = input.LT(-1);

			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, ((IToken)retval.Start), ((IToken)retval.Stop));

        }

		catch (RecognitionException e) 
		{
	        ReportError(e);
	        Recover(input,e);
	        retval.Tree = (CommonTree)adaptor.ErrorNode(input, ((IToken)retval.Start), input.LT(-1), e);

		}
        finally
        {
        }
        return retval;
    }


	/// <summary>
	/// Matches CALL followed by an identifier, built the same way as gotostatement but rooted at
	/// the CALL token, giving ^(CALL IDENT).
	/// </summary>
	[GrammarRuleAttribute("callstatement")]
	private AstParserRuleReturnScope<CommonTree, IToken> callstatement()
    {
        AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
        retval.Start = input.LT(1);

        CommonTree root_0 = null;

        IToken CALL4 = null;
        IToken IDENT5 = null;            

        CommonTree CALL4_tree = null;
        CommonTree IDENT5_tree = null;
        
        try
        {
			// EzSQ.g:60:9: CALL IDENT
			{
			root_0 = (CommonTree)adaptor.Nil();

			CALL4=(IToken)Match(input,CALL,Follow._CALL_in_callstatement1061); 
			CALL4_tree = (CommonTree)adaptor.Create(CALL4);
			root_0 = (CommonTree)adaptor.BecomeRoot(CALL4_tree, root_0);

			IDENT5=(IToken)Match(input,IDENT,Follow._IDENT_in_callstatement1065); 
			IDENT5_tree = (CommonTree)adaptor.Create(IDENT5);
			adaptor.AddChild(root_0, IDENT5_tree);


			}
			retval.Stop = input.LT(-1);

			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, ((IToken)retval.Start), ((IToken)retval.Stop));

        }

		catch (RecognitionException e) 
		{
	        ReportError(e);
	        Recover(input,e);
	        retval.Tree = (CommonTree)adaptor.ErrorNode(input, ((IToken)retval.Start), input.LT(-1), e);

		}
        finally
        {
        }
        return retval;
    }


	/// <summary>
	/// Matches a label entry token, an identifier and any number of ENDLINE tokens, and rewrites
	/// them into ^(PROGRAMLABEL IDENT) under an imaginary PROGRAMLABEL root; the label-entry and
	/// ENDLINE tokens are consumed but do not appear in the result tree.
	/// </summary>
	[GrammarRuleAttribute("programlabelstatement")]
	private AstParserRuleReturnScope<CommonTree, IToken> programlabelstatement()
    {
        AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
        retval.Start = input.LT(1);

        CommonTree root_0 = null;
        
        IToken LABELENTRY6 = null;
        IToken IDENT7 = null;
        IToken ENDLINE8 = null;

        // Matched tokens are buffered in rewrite streams instead of going straight into a tree,
        // because the output shape is assembled afterwards from these streams.
        RewriteRuleTokenStream stream_LABELENTRY = new RewriteRuleTokenStream(adaptor,"token LABELENTRY");
        RewriteRuleTokenStream stream_IDENT = new RewriteRuleTokenStream(adaptor,"token IDENT");
        RewriteRuleTokenStream stream_ENDLINE = new RewriteRuleTokenStream(adaptor,"token ENDLINE");
        try
        {
            // EzSQ.g:62:5: ( LABELENTRY IDENT ( ENDLINE )* -> ^( PROGRAMLABEL ( IDENT )? ) )
            
			// EzSQ.g:62:9: LABELENTRY IDENT ( ENDLINE )*
			{
			LABELENTRY6=(IToken)Match(input,LABELENTRY,Follow._LABELENTRY_in_programlabelstatement1077);  
			stream_LABELENTRY.Add(LABELENTRY6);

			IDENT7=(IToken)Match(input,IDENT,Follow._IDENT_in_programlabelstatement1080);  
			stream_IDENT.Add(IDENT7);

			// EzSQ.g:62:26: ( ENDLINE )*
			do 
			{
			    // One-token lookahead loop: alt1 stays 2 unless the next token is ENDLINE, in
			    // which case that token is consumed and the loop repeats; a label followed by
			    // three ENDLINE tokens consumes all three, and zero ENDLINE tokens is also
			    // accepted.
			    int alt1 = 2;
			    int LA1_0 = input.LA(1);
			    
			    if ( (LA1_0 == ENDLINE) )
			    {
			        alt1 = 1;
			    }
			    
			
			    switch (alt1) 
				{
					case 1 :
					    // EzSQ.g:62:26: ENDLINE
					    {
					    ENDLINE8=(IToken)Match(input,ENDLINE,Follow._ENDLINE_in_programlabelstatement1083);  
					    stream_ENDLINE.Add(ENDLINE8);

					
					    }
					    break;
			
					default:
					    goto loopEzSQ1;
				}
			} while (true);

			loopEzSQ1:
				;	// Stops C# compiler whinging that label 'loopEzSQ1' has no statements

			// AST REWRITE
			// elements:          IDENT
			// token labels:      
			// rule labels:       retval
			// token list labels: 
			// rule list labels:  
			// wildcard labels: 
			retval.Tree = root_0;
			RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? ((CommonTree)retval.Tree) : null);

			// A fresh nil root is started here; the rewritten subtree becomes its child, and
			// RulePostProcessing later lifts that child out as the rule result.
			root_0 = (CommonTree)adaptor.Nil();
			// 63:9: -> ^( PROGRAMLABEL ( IDENT )? )
			{
			    // EzSQ.g:63:12: ^( PROGRAMLABEL ( IDENT )? )
			    {
			    CommonTree root_1 = (CommonTree)adaptor.Nil();
			    root_1 = (CommonTree)adaptor.BecomeRoot((CommonTree)adaptor.Create(PROGRAMLABEL, "PROGRAMLABEL"), root_1);

			    // EzSQ.g:63:27: ( IDENT )?
			    if ( stream_IDENT.HasNext )
			    {
			        // The identifier is optional in the rewrite, but Match above either succeeded
			        // or threw, so the stream always holds exactly one IDENT token when this point
			        // is reached.
			        adaptor.AddChild(root_1, stream_IDENT.NextNode());
			    
			    }
			    stream_IDENT.Reset();

			    adaptor.AddChild(root_0, root_1);
			    }

			}

			// Stop is taken after the ENDLINE loop, so the token range of a PROGRAMLABEL tree
			// includes the trailing ENDLINE tokens even though they are not its children.
			retval.Tree = root_0;retval.Stop = input.LT(-1);

			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, ((IToken)retval.Start), ((IToken)retval.Stop));

			}
        }

		catch (RecognitionException e) 
		{
	        ReportError(e);
	        Recover(input,e);
	        retval.Tree = (CommonTree)adaptor.ErrorNode(input, ((IToken)retval.Start), input.LT(-1), e);

		}
        finally
        {
        }
        return retval;
    }


	/// <summary>
	/// Works like programlabelstatement but without the trailing ENDLINE loop and with an imaginary
	/// LABEL root, giving ^(LABEL IDENT); any ENDLINE tokens after the identifier are left in the
	/// input for the caller.
	/// </summary>
	[GrammarRuleAttribute("labelstatement")]
	private AstParserRuleReturnScope<CommonTree, IToken> labelstatement()
    {
        AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
        retval.Start = input.LT(1);

        CommonTree root_0 = null;
        
        IToken LABELENTRY9 = null;
        IToken IDENT10 = null;

        RewriteRuleTokenStream stream_LABELENTRY = new RewriteRuleTokenStream(adaptor,"token LABELENTRY");
        RewriteRuleTokenStream stream_IDENT = new RewriteRuleTokenStream(adaptor,"token IDENT");
        try
        {
            // EzSQ.g:65:5: ( LABELENTRY IDENT -> ^( LABEL ( IDENT )? ) )
            
			// EzSQ.g:65:9: LABELENTRY IDENT
			{
			LABELENTRY9=(IToken)Match(input,LABELENTRY,Follow._LABELENTRY_in_labelstatement1103);  
			stream_LABELENTRY.Add(LABELENTRY9);

			IDENT10=(IToken)Match(input,IDENT,Follow._IDENT_in_labelstatement1105);  
			stream_IDENT.Add(IDENT10);


			// AST REWRITE
			// elements:          IDENT
			// token labels:      
			// rule labels:       retval
			// token list labels: 
			// rule list labels:  
			// wildcard labels: 
			retval.Tree = root_0;
			RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? ((CommonTree)retval.Tree) : null);

			root_0 = (CommonTree)adaptor.Nil();
			// 66:9: -> ^( LABEL ( IDENT )? )
			{
			    // EzSQ.g:66:12: ^( LABEL ( IDENT )? )
			    {
			    CommonTree root_1 = (CommonTree)adaptor.Nil();
			    // Create with a token type and text builds a node with no input token behind it,
			    // so its text is the literal LABEL rather than anything read from the source.
			    root_1 = (CommonTree)adaptor.BecomeRoot((CommonTree)adaptor.Create(LABEL, "LABEL"), root_1);

			    // EzSQ.g:66:20: ( IDENT )?
			    if ( stream_IDENT.HasNext )
			    {
			        adaptor.AddChild(root_1, stream_IDENT.NextNode());
			    
			    }
			    stream_IDENT.Reset();

			    adaptor.AddChild(root_0, root_1);
			    }

			}

			retval.Tree = root_0;retval.Stop = input.LT(-1);

			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, ((IToken)retval.Start), ((IToken)retval.Stop));

			}
        }

		catch (RecognitionException e) 
		{
	        ReportError(e);
	        Recover(input,e);
	        retval.Tree = (CommonTree)adaptor.ErrorNode(input, ((IToken)retval.Start), input.LT(-1), e);

		}
        finally
        {
        }
        return retval;
    }

   
	/// <summary>
	/// Parses an IF into one tree rooted at the IF token: ^(IF condition THEN-subtree ELSE-subtree?
	/// ENDIF) for the block form, or ^(IF condition GOTO-subtree) for the jump form. ENDLINE tokens
	/// are allowed on both sides of the condition but never enter the tree.
	/// </summary>
	[GrammarRuleAttribute("ifstatement")]
	private AstParserRuleReturnScope<CommonTree, IToken> ifstatement()
    {
        AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
        retval.Start = input.LT(1);

        CommonTree root_0 = null;
        
        IToken IF11 = null;
        IToken ENDLINE12 = null;
        IToken ENDLINE14 = null;
        IToken ENDIF19 = null;
        AstParserRuleReturnScope<CommonTree, IToken> numericalexpression13 = null;            
        AstParserRuleReturnScope<CommonTree, IToken> thenpart15 = null;            
        AstParserRuleReturnScope<CommonTree, IToken> elsepart16 = null;            
        AstParserRuleReturnScope<CommonTree, IToken> gotopart17 = null;            

        CommonTree IF11_tree = null;
        CommonTree ENDIF19_tree = null;
        
        try
        {
			// EzSQ.g:68:9: IF ( ENDLINE )* numericalexpression ( ENDLINE )* ( thenpart ( elsepart )? ENDIF | gotopart )
			{
			root_0 = (CommonTree)adaptor.Nil();

			IF11=(IToken)Match(input,IF,Follow._IF_in_ifstatement1126); 
			IF11_tree = (CommonTree)adaptor.Create(IF11);
			// Every later AddChild in this method attaches to this IF node, so the condition,
			// branch subtrees and ENDIF become siblings under it in source order.
			root_0 = (CommonTree)adaptor.BecomeRoot(IF11_tree, root_0);

			// EzSQ.g:68:13: ( ENDLINE )*
			do 
			{
			    int alt2 = 2;
			    int LA2_0 = input.LA(1);
			    
			    if ( (LA2_0 == ENDLINE) )
			    {
			        alt2 = 1;
			    }
			    
			
			    switch (alt2) 
				{
					case 1 :
					    // EzSQ.g:68:13: ENDLINE
					    {
					    // ENDLINE tokens after IF are matched and discarded; the token is held in
					    // a local, but no node is built from it.
					    ENDLINE12=(IToken)Match(input,ENDLINE,Follow._ENDLINE_in_ifstatement1130);  

					
					    }
					    break;
			
					default:
					    goto loopEzSQ2;
				}
			} while (true);

			loopEzSQ2:
				;	// Stops C# compiler whinging that label 'loopEzSQ2' has no statements

			// PushFollow puts the tokens that may follow the condition on the recovery stack, so
			// an error inside numericalexpression can resynchronise at a point ifstatement
			// continues from; PopFollow removes the entry once the call returns.
			PushFollow(Follow._numericalexpression_in_ifstatement1137);
			numericalexpression13 = numericalexpression();
			PopFollow();

			// The condition subtree becomes the first child of IF whatever shape
			// numericalexpression returns, including an error node if that rule failed.
			adaptor.AddChild(root_0, numericalexpression13.Tree);
			// EzSQ.g:69:9: ( ENDLINE )*
			do 
			{
			    int alt3 = 2;
			    int LA3_0 = input.LA(1);
			    
			    if ( (LA3_0 == ENDLINE) )
			    {
			        alt3 = 1;
			    }
			    
			
			    switch (alt3) 
				{
					case 1 :
					    // EzSQ.g:69:9: ENDLINE
					    {
					    ENDLINE14=(IToken)Match(input,ENDLINE,Follow._ENDLINE_in_ifstatement1142);  

					
					    }
					    break;
			
					default:
					    goto loopEzSQ3;
				}
			} while (true);

			loopEzSQ3:
				;	// Stops C# compiler whinging that label 'loopEzSQ3' has no statements

			// EzSQ.g:70:9: ( thenpart ( elsepart )? ENDIF | gotopart )
			int alt5 = 2;
			// The branch is chosen from a single lookahead token. For example, an IF whose
			// condition is followed by THEN takes alt5 = 1, and one followed by GOTO takes alt5 =
			// 2.
			int LA5_0 = input.LA(1);
			
			if ( (LA5_0 == THEN) )
			{
			    alt5 = 1;
			}
			else if ( (LA5_0 == GOTO) )
			{
			    alt5 = 2;
			}
			else 
			{
			    // Any other token after the condition raises NoViableAltException, which the catch
			    // below turns into an error node for the whole IF statement, discarding the
			    // condition already parsed.
			    NoViableAltException nvae_d5s0 =
			        new NoViableAltException("", 18, 0, input, 1);
			
			    throw nvae_d5s0;
			}
			switch (alt5) 
			{
			    case 1 :
			        // EzSQ.g:71:13: thenpart ( elsepart )? ENDIF
			        {
			        PushFollow(Follow._thenpart_in_ifstatement1152);
			        thenpart15 = thenpart();
			        PopFollow();

			        adaptor.AddChild(root_0, thenpart15.Tree);
			        // EzSQ.g:71:22: ( elsepart )?
			        int alt4 = 2;
			        int LA4_0 = input.LA(1);
			        
			        // ELSE is optional; if the token after the THEN statements is not ELSE, alt4
			        // stays 2 and control falls straight through to matching ENDIF.
			        if ( (LA4_0 == ELSE) )
			        {
			            alt4 = 1;
			        }
			        switch (alt4) 
			        {
			            case 1 :
			                // EzSQ.g:71:22: elsepart
			                {
			                PushFollow(Follow._elsepart_in_ifstatement1156);
			                elsepart16 = elsepart();
			                PopFollow();

			                adaptor.AddChild(root_0, elsepart16.Tree);

			                }
			                break;
			        
			        }

			        // ENDIF is required only in the THEN form and, unlike the ENDLINE tokens, is
			        // kept as the last child of the IF node; the GOTO form has no ENDIF.
			        ENDIF19=(IToken)Match(input,ENDIF,Follow._ENDIF_in_ifstatement1162);  
			        ENDIF19_tree = (CommonTree)adaptor.Create(ENDIF19);
			        adaptor.AddChild(root_0, ENDIF19_tree);


			        }
			        break;
			    case 2 :
			        // EzSQ.g:71:38: gotopart
			        {
			        // In the jump form the GOTO subtree is the only child after the condition, so
			        // the two forms differ by whether a THEN or a GOTO child follows the
			        // condition.
			        PushFollow(Follow._gotopart_in_ifstatement1169);
			        gotopart17 = gotopart();
			        PopFollow();

			        adaptor.AddChild(root_0, gotopart17.Tree);

			        }
			        break;
			
			}


			}
			// Stop is the ENDIF token in the block form and the target identifier in the jump
			// form.
			retval.Stop = input.LT(-1);

			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, ((IToken)retval.Start), ((IToken)retval.Stop));

        }

		catch (RecognitionException e) 
		{
	        ReportError(e);
	        Recover(input,e);
	        // Recover consumes tokens until it reaches one in the follow sets stacked by the
	        // callers, so the broken IF is skipped and parsing resumes after it.
	        retval.Tree = (CommonTree)adaptor.ErrorNode(input, ((IToken)retval.Start), input.LT(-1), e);

		}
        finally
        {
        }
        return retval;
    }


	/// <summary>
	/// Matches THEN followed by zero or more statements and returns ^(THEN statement*); THEN
	/// directly followed by ENDIF yields a THEN node with no children.
	/// </summary>
	[GrammarRuleAttribute("thenpart")]
	private AstParserRuleReturnScope<CommonTree, IToken> thenpart()
    {
        AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
        retval.Start = input.LT(1);

        CommonTree root_0 = null;
        
        IToken THEN20 = null;
        AstParserRuleReturnScope<CommonTree, IToken> statement21 = null;            

        CommonTree THEN20_tree = null;
        
        try
        {
			// EzSQ.g:77:9: THEN ( statement )*
			{
			root_0 = (CommonTree)adaptor.Nil();

			THEN20=(IToken)Match(input,THEN,Follow._THEN_in_thenpart1183); 
			THEN20_tree = (CommonTree)adaptor.Create(THEN20);
			root_0 = (CommonTree)adaptor.BecomeRoot(THEN20_tree, root_0);

			// EzSQ.g:77:15: ( statement )*
			do 
			{
			    int alt6 = 2;
			    int LA6_0 = input.LA(1);
			    
			    // The loop continues only while the next token is one this set lists as able to
			    // begin a statement, ENDLINE included; on ELSE, ENDIF or any other token it exits
			    // without consuming it. A statement starting with a token outside this set ends
			    // the loop, and the caller then fails to find ELSE or ENDIF. Changing which tokens
			    // begin a statement therefore means updating this set and the matching one in
			    // elsepart.
			    if ( (LA6_0 == CALL || LA6_0 == 13 || LA6_0 == 15 || LA6_0 == EEPWRT || LA6_0 == ENDLINE || (LA6_0 >= FOR && LA6_0 <= GOTO) || (LA6_0 >= IDENT && LA6_0 <= INC) || LA6_0 == LABELENTRY || LA6_0 == 51 || (LA6_0 >= RTCSET && LA6_0 <= SELECT) || LA6_0 == STOP || LA6_0 == 69 || (LA6_0 >= TRIP && LA6_0 <= UNTIL) || LA6_0 == WAIT || LA6_0 == WHILE) )
			    {
			        alt6 = 1;
			    }

			
			    switch (alt6) 
				{
					case 1 :
					    // EzSQ.g:77:15: statement
					    {
					    PushFollow(Follow._statement_in_thenpart1187);
					    statement21 = statement();
					    PopFollow();

					    // Each statement subtree is appended under THEN, so child order matches
					    // statement order in the source.
					    adaptor.AddChild(root_0, statement21.Tree);

					    }
					    break;
			
					default:
					    goto loop6;
				}
			} while (true);

			loop6:
				;	// Stops C# compiler whinging that label 'loop6' has no statements


			}
			retval.Stop = input.LT(-1);

			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, ((IToken)retval.Start), ((IToken)retval.Stop));

        }

		catch (RecognitionException e) 
		{
	        ReportError(e);
	        Recover(input,e);
	        retval.Tree = (CommonTree)adaptor.ErrorNode(input, ((IToken)retval.Start), input.LT(-1), e);

		}
        finally
        {
        }
        return retval;
    }


	/// <summary>
	/// Mirrors thenpart for the ELSE branch, giving ^(ELSE statement*); it stops at ENDIF or any
	/// token outside the start set, and ifstatement then requires ENDIF.
	/// </summary>
	[GrammarRuleAttribute("elsepart")]
	private AstParserRuleReturnScope<CommonTree, IToken> elsepart()
    {
        AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
        retval.Start = input.LT(1);

        CommonTree root_0 = null;
        
        IToken ELSE22 = null;
        AstParserRuleReturnScope<CommonTree, IToken> statement23 = null;            

        CommonTree ELSE22_tree = null;
        
        try
        {
			// EzSQ.g:83:9: ELSE ( statement )*
			{
			root_0 = (CommonTree)adaptor.Nil();

			ELSE22=(IToken)Match(input,ELSE,Follow._ELSE_in_elsepart1200); 
			ELSE22_tree = (CommonTree)adaptor.Create(ELSE22);
			root_0 = (CommonTree)adaptor.BecomeRoot(ELSE22_tree, root_0);

			// EzSQ.g:83:15: ( statement )*
			do 
			{
			    int alt7 = 2;
			    int LA7_0 = input.LA(1);
			    
			    if ( (LA7_0 == CALL || LA7_0 == 13 || LA7_0 == 15 || LA7_0 == EEPWRT || LA7_0 == ENDLINE || (LA7_0 >= FOR && LA7_0 <= GOTO) || (LA7_0 >= IDENT && LA7_0 <= INC) || LA7_0 == LABELENTRY || LA7_0 == 51 || (LA7_0 >= RTCSET && LA7_0 <= SELECT) || LA7_0 == STOP || LA7_0 == 69 || (LA7_0 >= TRIP && LA7_0 <= UNTIL) || LA7_0 == WAIT || LA7_0 == WHILE) )
			    {
			        alt7 = 1;
			    }

			
			    switch (alt7) 
				{
					case 1 :
					    // EzSQ.g:83:15: statement
					    {
					    PushFollow(Follow._statement_in_elsepart1204);
					    statement23 = statement();
					    PopFollow();

					    adaptor.AddChild(root_0, statement23.Tree);

					    }
					    break;
			
					default:
					    goto loop7;
				}
			} while (true);

			loop7:
				;	// Stops C# compiler whinging that label 'loop7' has no statements


			}
			retval.Stop = input.LT(-1);

			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, ((IToken)retval.Start), ((IToken)retval.Stop));

        }

		catch (RecognitionException e) 
		{
	        ReportError(e);
	        Recover(input,e);
	        retval.Tree = (CommonTree)adaptor.ErrorNode(input, ((IToken)retval.Start), input.LT(-1), e);

		}
        finally
        {
        }
        return retval;
    }


	/// <summary>
	/// Performs the same GOTO IDENT match as gotostatement, but as the separate rule for the jump
	/// form of IF; its ^(GOTO IDENT) tree is attached by ifstatement as a child.
	/// </summary>
	[GrammarRuleAttribute("gotopart")]
	private AstParserRuleReturnScope<CommonTree, IToken> gotopart()
    {
        AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
        retval.Start = input.LT(1);

        CommonTree root_0 = null;
        
        IToken GOTO24 = null;
        IToken IDENT25 = null;            

        CommonTree GOTO24_tree = null;
        CommonTree IDENT25_tree = null;
        
        try
        {
			// EzSQ.g:89:9: GOTO IDENT
			{
			root_0 = (CommonTree)adaptor.Nil();

			GOTO24=(IToken)Match(input,GOTO,Follow._GOTO_in_gotopart1215); 
			GOTO24_tree = (CommonTree)adaptor.Create(GOTO24);
			root_0 = (CommonTree)adaptor.BecomeRoot(GOTO24_tree, root_0);

			IDENT25=(IToken)Match(input,IDENT,Follow._IDENT_in_gotopart1218); 
			IDENT25_tree = (CommonTree)adaptor.Create(IDENT25);
			adaptor.AddChild(root_0, IDENT25_tree);


			}
			retval.Stop = input.LT(-1);

			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, ((IToken)retval.Start), ((IToken)retval.Stop));

        }

		catch (RecognitionException e) 
		{
	        ReportError(e);
	        Recover(input,e);
	        retval.Tree = (CommonTree)adaptor.ErrorNode(input, ((IToken)retval.Start), input.LT(-1), e);

		}
        finally
        {
        }
        // The returned scope is never null, and on a RecognitionException its Tree is an error
        // node rather than null.
        return retval;
    }

}
}
