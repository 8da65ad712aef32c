using System;
using Antlr.Runtime;
using IList 		= System.Collections.IList;
using ArrayList 	= System.Collections.ArrayList;

using IDictionary	= System.Collections.IDictionary;
using Hashtable 	= System.Collections.Hashtable;
using Antlr.Runtime.Tree;
         

namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
using System;
using Antlr.Runtime;
using IList 		= System.Collections.IList;
using ArrayList 	= System.Collections.ArrayList;

using IDictionary	= System.Collections.IDictionary;
using Hashtable 	= System.Collections.Hashtable;
using Antlr.Runtime.Tree;

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "3.5.0.2")]
[System.CLSCompliant(false)]
public partial class EzSQParser : Parser {
    public const int EOF=-1;
    public const int ABS=4;
    public const int ALIAS=5;
    public const int AND=6;
    public const int AS=7;
    public const int ASSIGN=8;
    public const int BOOLEAN=9;
    public const int CALL=10;
    public const int CASE=11;
    public const int CASEELSE=12;
    public const int DEC=13;
    public const int DEFINE=14;
    public const int DELAY=15;
    public const int DIV=16;
    public const int DO=17;
    public const int EEPWRT=18;
    public const int ELSE=19;
    public const int END=20;
    public const int ENDIF=21;
    public const int ENDLINE=22;
    public const int ENDSELECT=23;
    public const int ENDSUB=24;
    public const int ENTRY=25;
    public const int EQUALS=26;
    public const int EscapeSequence=27;
    public const int FOR=28;
    public const int GOTO=29;
    public const int GT=30;
    public const int GTEQ=31;
    public const int HexDigit=32;
    public const int IDENT=33;
    public const int IF=34;
    public const int INC=35;
    public const int INTEGER=36;
    public const int LABEL=37;
    public const int LABELENTRY=38;
    public const int LOOP=39;
    public const int LT=40;
    public const int LTEQ=41;
    public const int MINUS=42;
    public const int MOD=43;
    public const int MULT=44;
    public const int NAME=45;
    public const int NEGATE=46;
    public const int NEXT=47;
    public const int NOT=48;
    public const int NOTEQUALS=49;
    public const int OFF=50;
    public const int ON=51;
    public const int ONTRIP=52;
    public const int OR=53;
    public const int PARAM=54;
    public const int PLUS=55;
    public const int PROGRAMLABEL=56;
    public const int QUOTES=57;
    public const int REGION=58;
    public const int RTCSET=59;
    public const int SELECT=60;
    public const int SET=61;
    public const int SINGLE_COMMENT=62;
    public const int STEP=63;
    public const int STOP=64;
    public const int STRING=65;
    public const int SUB=66;
    public const int SYMBOL=67;
    public const int THEN=68;
    public const int TIMER=69;
    public const int TO=70;
    public const int TRIP=71;
    public const int UNTIL=72;
    public const int UnicodeEscape=73;
    public const int WAIT=74;
    public const int WEND=75;
    public const int WHILE=76;
    public const int WS=77;
    public const int XOR=78;

    private ITreeAdaptor adaptor;
        
    public EzSQParser(ITokenStream input)
    	: this(input, new RecognizerSharedState()) {
    }

    public EzSQParser(ITokenStream input, RecognizerSharedState state)
    	: base(input, state) {
        this.adaptor = new CommonTreeAdaptor();

    }

    public ITreeAdaptor TreeAdaptor
    {
        get { return this.adaptor; }
        set { this.adaptor = value; }
    }

    public override string[] TokenNames {
		get { return EzSQParser.tokenNames; }
    }

    public override string GrammarFileName {
		get { return "EzSQ.g"; }
    }


	System.Collections.ArrayList exceptions = new System.Collections.ArrayList();

	public override void ReportError(RecognitionException e)
	{
		exceptions.Add(e);
	}

	public bool HasError
	{
		get { return exceptions.Count > 0; }
	}

	public string ErrorMessage
	{
		get { return GetErrorMessage(exceptions[0] as RecognitionException, TokenNames); }
	}

	public string ErrorPosition
	{
		get { return GetErrorHeader(exceptions[0] as RecognitionException); }
	}

	public System.Collections.ArrayList ExceptionList
	{
		get { return exceptions; }
	}

	#region Rules
	#region Rule entryonly
	// entryonly : ENTRY^ ;
	[GrammarRule("entryonly")]
	private AstParserRuleReturnScope<CommonTree,IToken> entryonly()
	{
		AstParserRuleReturnScope<CommonTree,IToken> retval = new AstParserRuleReturnScope<CommonTree,IToken>();
		retval.Start = input.LT(1);

		CommonTree root_0 = null;

		IToken ENTRY33 = null;

		CommonTree ENTRY33_tree=null;

		try
		{
			root_0 = (CommonTree)adaptor.Nil();

			ENTRY33=(IToken)Match(input,ENTRY,Follow._ENTRY_in_entryonly504); 
			ENTRY33_tree = (CommonTree)adaptor.Create(ENTRY33);
			root_0 = (CommonTree)adaptor.BecomeRoot(ENTRY33_tree, root_0);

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
	#endregion EXPLICIT_RULE_REF

	#region Rule mainprogram
	// mainprogram : ENTRY^ ( statement )* END ;
	[GrammarRule("mainprogram")]
	private AstParserRuleReturnScope<CommonTree,IToken> mainprogram()
	{
		AstParserRuleReturnScope<CommonTree,IToken> retval = new AstParserRuleReturnScope<CommonTree,IToken>();
		retval.Start = input.LT(1);

		CommonTree root_0 = null;

		IToken ENTRY34 = null;
		IToken END36 = null;
		AstParserRuleReturnScope<CommonTree,IToken> statement35 = null;

		CommonTree ENTRY34_tree=null;
		CommonTree END36_tree=null;
		try
		{
			root_0 = (CommonTree)adaptor.Nil();

			ENTRY34=(IToken)Match(input,ENTRY,Follow._ENTRY_in_mainprogram527); 
			ENTRY34_tree = (CommonTree)adaptor.Create(ENTRY34);
			root_0 = (CommonTree)adaptor.BecomeRoot(ENTRY34_tree, root_0);

			// ( statement )*
			for (;;)
			{
				int alt6 = 2;
				int LA6_0 = input.LA(1);

				if ( (LA6_0 == CALL || LA6_0 == DEC || LA6_0 == DELAY || LA6_0 == EEPWRT || LA6_0 == ENDLINE || (LA6_0 >= FOR && LA6_0 <= GOTO) || LA6_0 == IDENT || LA6_0 == IF || LA6_0 == INC || LA6_0 == LABELENTRY || LA6_0 == ON || (LA6_0 >= RTCSET && LA6_0 <= SELECT) || LA6_0 == STOP || LA6_0 == TIMER || (LA6_0 >= TRIP && LA6_0 <= UNTIL) || LA6_0 == WAIT || LA6_0 == WHILE) )
				{
					alt6 = 1;
				}

				if ( alt6 != 1 )
				{
					break;
				}

				PushFollow(Follow._statement_in_mainprogram541);
				statement35 = statement();
				PopFollow();

				adaptor.AddChild(root_0, statement35.Tree);
			}

			END36=(IToken)Match(input,END,Follow._END_in_mainprogram562); 
			END36_tree = (CommonTree)adaptor.Create(END36);
			adaptor.AddChild(root_0, END36_tree);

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
	#endregion EXPLICIT_RULE_REF

	#region Rule program
	// program : ( ENDLINE! )* ( programlabelstatement )? ( mainprogram | subprogram ) ( ENDLINE! )* EOF! ;
	[GrammarRule("program")]
	public AstParserRuleReturnScope<CommonTree,IToken> program()
	{
		AstParserRuleReturnScope<CommonTree,IToken> retval = new AstParserRuleReturnScope<CommonTree,IToken>();
		retval.Start = input.LT(1);

		CommonTree root_0 = null;

		AstParserRuleReturnScope<CommonTree,IToken> programlabelstatement37 = null;
		AstParserRuleReturnScope<CommonTree,IToken> mainprogram38 = null;
		AstParserRuleReturnScope<CommonTree,IToken> subprogram39 = null;

		try
		{
			root_0 = (CommonTree)adaptor.Nil();

			// ( ENDLINE )*
			for (;;)
			{
				int alt8 = 2;
				int LA8_0 = input.LA(1);

				if ( (LA8_0 == ENDLINE) )
				{
					alt8 = 1;
				}

				if ( alt8 != 1 )
				{
					break;
				}

				Match(input,ENDLINE,Follow._ENDLINE_in_program579); 
			}

			// ( programlabelstatement )?
			int alt9 = 2;
			int LA9_0 = input.LA(1);

			if ( (LA9_0 == LABELENTRY) )
			{
				int LA9_1 = input.LA(2);

				if ( (LA9_1 == IDENT) )
				{
					alt9 = 1;
				}
			}
			switch (alt9)
			{
			case 1:
				{
				PushFollow(Follow._programlabelstatement_in_program589);
				programlabelstatement37 = programlabelstatement();
				PopFollow();

				adaptor.AddChild(root_0, programlabelstatement37.Tree);

				}
				break;

			}


			// ( mainprogram | subprogram )
			int alt10 = 2;
			int LA10_0 = input.LA(1);

			if ( (LA10_0 == ENTRY) )
			{
				alt10 = 1;
			}
			else if ( (LA10_0 == LABELENTRY || LA10_0 == SUB) )
			{
				alt10 = 2;
			}
			else {
				NoViableAltException nvae_d10s0 =
					new NoViableAltException("", 4, 0, input, 1);

				throw nvae_d10s0;
			}
			switch (alt10)
			{
			case 1:
				{
				PushFollow(Follow._mainprogram_in_program598);
				mainprogram38 = mainprogram();
				PopFollow();

				adaptor.AddChild(root_0, mainprogram38.Tree);

				}
				break;
			case 2:
				{
				PushFollow(Follow._subprogram_in_program603);
				subprogram39 = subprogram();
				PopFollow();

				adaptor.AddChild(root_0, subprogram39.Tree);

				}
				break;

			}


			// ( ENDLINE )*
			for (;;)
			{
				int alt11 = 2;
				int LA11_0 = input.LA(1);

				if ( (LA11_0 == ENDLINE) )
				{
					alt11 = 1;
				}

				if ( alt11 != 1 )
				{
					break;
				}

				Match(input,ENDLINE,Follow._ENDLINE_in_program614); 
			}

			Match(input,EOF,Follow._EOF_in_program622); 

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
	#endregion EXPLICIT_RULE_REF

	#region Rule defineblock
	// defineblock : definestatement ;
	[GrammarRule("defineblock")]
	private AstParserRuleReturnScope<CommonTree,IToken> defineblock()
	{
		AstParserRuleReturnScope<CommonTree,IToken> retval = new AstParserRuleReturnScope<CommonTree,IToken>();
		retval.Start = input.LT(1);

		CommonTree root_0 = null;

		AstParserRuleReturnScope<CommonTree,IToken> definestatement40 = null;

		try
		{
			root_0 = (CommonTree)adaptor.Nil();

			PushFollow(Follow._definestatement_in_defineblock632);
			definestatement40 = definestatement();
			PopFollow();

			adaptor.AddChild(root_0, definestatement40.Tree);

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
	#endregion EXPLICIT_RULE_REF

	#region Rule definestatement
	// definestatement : DEFINE^ t= IDENT 'AS'^ u= IDENT ENDLINE! ;
	[GrammarRule("definestatement")]
	private AstParserRuleReturnScope<CommonTree,IToken> definestatement()
	{
		AstParserRuleReturnScope<CommonTree,IToken> retval = new AstParserRuleReturnScope<CommonTree,IToken>();
		retval.Start = input.LT(1);

		CommonTree root_0 = null;

		IToken t = null;
		IToken u = null;
		IToken DEFINE41 = null;
		IToken string_literal42 = null;

		CommonTree t_tree=null;
		CommonTree u_tree=null;
		CommonTree DEFINE41_tree=null;
		CommonTree string_literal42_tree=null;

		try
		{
			root_0 = (CommonTree)adaptor.Nil();

			DEFINE41=(IToken)Match(input,DEFINE,Follow._DEFINE_in_definestatement641); 
			DEFINE41_tree = (CommonTree)adaptor.Create(DEFINE41);
			root_0 = (CommonTree)adaptor.BecomeRoot(DEFINE41_tree, root_0);

			t=(IToken)Match(input,IDENT,Follow._IDENT_in_definestatement644); 
			t_tree = (CommonTree)adaptor.Create(t);
			adaptor.AddChild(root_0, t_tree);

			string_literal42=(IToken)Match(input,7,Follow._AS_in_definestatement646); 
			string_literal42_tree = (CommonTree)adaptor.Create(string_literal42);
			root_0 = (CommonTree)adaptor.BecomeRoot(string_literal42_tree, root_0);

			u=(IToken)Match(input,IDENT,Follow._IDENT_in_definestatement649); 
			u_tree = (CommonTree)adaptor.Create(u);
			adaptor.AddChild(root_0, u_tree);

			Match(input,ENDLINE,Follow._ENDLINE_in_definestatement651); 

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
	#endregion EXPLICIT_RULE_REF

	#endregion
}
}
