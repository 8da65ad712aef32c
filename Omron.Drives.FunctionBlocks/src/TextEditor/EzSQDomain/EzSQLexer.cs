using System;
namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    using System;
    using Antlr.Runtime;
    using Antlr.Runtime.Tree;

    [System.CodeDom.Compiler.GeneratedCode("ANTLR", "3.5.0.2")]
    [System.CLSCompliant(false)]
    public partial class EzSQLexer : Lexer
    {
        public const int EOF = -1;
        public const int ABS = 4;
        public const int ALIAS = 5;
        public const int AND = 6;
        public const int AS = 7;
        public const int ASSIGN = 8;
        public const int BOOLEAN = 9;
        public const int CALL = 10;
        public const int CASE = 11;
        public const int CASEELSE = 12;
        public const int DEC = 13;
        public const int DEFINE = 14;
        public const int DELAY = 15;
        public const int DIV = 16;
        public const int DO = 17;
        public const int EEPWRT = 18;
        public const int ELSE = 19;
        public const int END = 20;
        public const int ENDIF = 21;
        public const int ENDLINE = 22;
        public const int ENDSELECT = 23;
        public const int ENDSUB = 24;
        public const int ENTRY = 25;
        public const int EQUALS = 26;
        public const int EscapeSequence = 27;
        public const int FOR = 28;
        public const int GOTO = 29;
        public const int GT = 30;
        public const int GTEQ = 31;
        public const int HexDigit = 32;
        public const int IDENT = 33;
        public const int IF = 34;
        public const int INC = 35;
        public const int INTEGER = 36;
        public const int LABEL = 37;
        public const int LABELENTRY = 38;
        public const int LOOP = 39;
        public const int LT = 40;
        public const int LTEQ = 41;
        public const int MINUS = 42;
        public const int MOD = 43;
        public const int MULT = 44;
        public const int NAME = 45;
        public const int NEGATE = 46;
        public const int NEXT = 47;
        public const int NOT = 48;
        public const int NOTEQUALS = 49;
        public const int OFF = 50;
        public const int ON = 51;
        public const int ONTRIP = 52;
        public const int OR = 53;
        public const int PARAM = 54;
        public const int PLUS = 55;
        public const int PROGRAMLABEL = 56;
        public const int QUOTES = 57;
        public const int REGION = 58;
        public const int RTCSET = 59;
        public const int SELECT = 60;
        public const int SET = 61;
        public const int SINGLE_COMMENT = 62;
        public const int STEP = 63;
        public const int STOP = 64;
        public const int STRING = 65;
        public const int SUB = 66;
        public const int SYMBOL = 67;
        public const int THEN = 68;
        public const int TIMER = 69;
        public const int TO = 70;
        public const int TRIP = 71;
        public const int UNTIL = 72;
        public const int UnicodeEscape = 73;
        public const int WAIT = 74;
        public const int WEND = 75;
        public const int WHILE = 76;
        public const int WS = 77;
        public const int XOR = 78;
        public const int VARIABLE = PARAM;

        private DFA9 dfa9;

        public EzSQLexer()
        {
        }
        public EzSQLexer(ICharStream input)
            : this(input, new RecognizerSharedState())
        {
        }
        public EzSQLexer(ICharStream input, RecognizerSharedState state)
            : base(input, state)
        {
        }
        public override string GrammarFileName { get { return "EzSQ.g"; } }

        #region Rules
        // $ANTLR start "ALIAS" 
        [GrammarRule("ALIAS")]
        private void mALIAS()
        {
            int _type = ALIAS;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:13:6: ( 'alias' )
            // EzSQ.g:13:8: 'alias'
            {
                Match("alias"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "ALIAS" 

        // $ANTLR start "AND" 
        [GrammarRule("AND")]
        private void mAND()
        {
            int _type = AND;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:14:5: ( 'and' )
            // EzSQ.g:14:7: 'and'
            {
                Match("and"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "AND" 

        // $ANTLR start "AS" 
        [GrammarRule("AS")]
        private void mAS()
        {
            int _type = AS;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:15:4: ( 'as' )
            // EzSQ.g:15:6: 'as'
            {
                Match("as"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "AS" 

        // $ANTLR start "ASSIGN" 
        [GrammarRule("ASSIGN")]
        private void mASSIGN()
        {
            int _type = ASSIGN;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:16:8: ( ':=' )
            // EzSQ.g:16:10: ':='
            {
                Match(":="); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "ASSIGN" 

        // $ANTLR start "CALL" 
        [GrammarRule("CALL")]
        private void mCALL()
        {
            int _type = CALL;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:18:6: ( 'call' )
            // EzSQ.g:18:8: 'call'
            {
                Match("call"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "CALL" 

        // $ANTLR start "CASE" 
        [GrammarRule("CASE")]
        private void mCASE()
        {
            int _type = CASE;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:19:6: ( 'case' )
            // EzSQ.g:19:8: 'case'
            {
                Match("case"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "CASE" 

        // $ANTLR start "DEC" 
        [GrammarRule("DEC")]
        private void mDEC()
        {
            int _type = DEC;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:21:5: ( 'dec' )
            // EzSQ.g:21:7: 'dec'
            {
                Match("dec"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "DEC" 

        // $ANTLR start "DEFINE" 
        [GrammarRule("DEFINE")]
        private void mDEFINE()
        {
            int _type = DEFINE;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:22:8: ( 'define' )
            // EzSQ.g:22:10: 'define'
            {
                Match("define"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "DEFINE" 

        // $ANTLR start "DELAY" 
        [GrammarRule("DELAY")]
        private void mDELAY()
        {
            int _type = DELAY;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:23:7: ( 'delay' )
            // EzSQ.g:23:9: 'delay'
            {
                Match("delay"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "DELAY" 

        // $ANTLR start "DO" 
        [GrammarRule("DO")]
        private void mDO()
        {
            int _type = DO;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:24:4: ( 'do' )
            // EzSQ.g:24:6: 'do'
            {
                Match("do"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "DO" 

        // $ANTLR start "EEPWRT" 
        [GrammarRule("EEPWRT")]
        private void mEEPWRT()
        {
            int _type = EEPWRT;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:26:8: ( 'eepwrt' )
            // EzSQ.g:26:10: 'eepwrt'
            {
                Match("eepwrt"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "EEPWRT" 

        // $ANTLR start "ELSE" 
        [GrammarRule("ELSE")]
        private void mELSE()
        {
            int _type = ELSE;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:27:6: ( 'else' )
            // EzSQ.g:27:8: 'else'
            {
                Match("else"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "ELSE" 

        // $ANTLR start "END" 
        [GrammarRule("END")]
        private void mEND()
        {
            int _type = END;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:28:5: ( 'end' )
            // EzSQ.g:28:7: 'end'
            {
                Match("end"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "END" 

        // $ANTLR start "ENDIF" 
        [GrammarRule("ENDIF")]
        private void mENDIF()
        {
            int _type = ENDIF;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:30:7: ( 'endif' )
            // EzSQ.g:30:9: 'endif'
            {
                Match("endif"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "ENDIF" 

        // $ANTLR start "ENDSELECT" 
        [GrammarRule("ENDSELECT")]
        private void mENDSELECT()
        {
            int _type = ENDSELECT;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:31:10: ( 'endselect' )
            // EzSQ.g:31:12: 'endselect'
            {
                Match("endselect"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "ENDSELECT" 

        // $ANTLR start "ENDSUB" 
        [GrammarRule("ENDSUB")]
        private void mENDSUB()
        {
            int _type = ENDSUB;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:32:8: ( 'endsub' )
            // EzSQ.g:32:10: 'endsub'
            {
                Match("endsub"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "ENDSUB" 

        // $ANTLR start "ENTRY" 
        [GrammarRule("ENTRY")]
        private void mENTRY()
        {
            int _type = ENTRY;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:33:7: ( 'entry' )
            // EzSQ.g:33:9: 'entry'
            {
                Match("entry"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "ENTRY" 

        // $ANTLR start "FOR" 
        [GrammarRule("FOR")]
        private void mFOR()
        {
            int _type = FOR;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:35:5: ( 'for' )
            // EzSQ.g:35:7: 'for'
            {
                Match("for"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "FOR" 

        // $ANTLR start "GOTO" 
        [GrammarRule("GOTO")]
        private void mGOTO()
        {
            int _type = GOTO;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:36:6: ( 'goto' )
            // EzSQ.g:36:8: 'goto'
            {
                Match("goto"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "GOTO" 

        // $ANTLR start "IF" 
        [GrammarRule("IF")]
        private void mIF()
        {
            int _type = IF;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:38:4: ( 'if' )
            // EzSQ.g:38:6: 'if'
            {
                Match("if"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "IF" 

        // $ANTLR start "INC" 
        [GrammarRule("INC")]
        private void mINC()
        {
            int _type = INC;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:40:5: ( 'inc' )
            // EzSQ.g:40:7: 'inc'
            {
                Match("inc"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "INC" 

        // $ANTLR start "LABELENTRY" 
        [GrammarRule("LABELENTRY")]
        private void mLABELENTRY()
        {
            int _type = LABELENTRY;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:42:11: ( ':' )
            // EzSQ.g:42:13: ':'
            {
                Match(':'); 

            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "LABELENTRY" 

        // $ANTLR start "LOOP" 
        [GrammarRule("LOOP")]
        private void mLOOP()
        {
            int _type = LOOP;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:43:6: ( 'loop' )
            // EzSQ.g:43:8: 'loop'
            {
                Match("loop"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "LOOP" 

        // $ANTLR start "NEXT" 
        [GrammarRule("NEXT")]
        private void mNEXT()
        {
            int _type = NEXT;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:44:6: ( 'next' )
            // EzSQ.g:44:8: 'next'
            {
                Match("next"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "NEXT" 

        // $ANTLR start "OFF" 
        [GrammarRule("OFF")]
        private void mOFF()
        {
            int _type = OFF;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:46:5: ( 'off' )
            // EzSQ.g:46:7: 'off'
            {
                Match("off"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "OFF" 

        // $ANTLR start "ON" 
        [GrammarRule("ON")]
        private void mON()
        {
            int _type = ON;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:47:4: ( 'on' )
            // EzSQ.g:47:6: 'on'
            {
                Match("on"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "ON" 

        // $ANTLR start "OR" 
        [GrammarRule("OR")]
        private void mOR()
        {
            int _type = OR;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:48:4: ( 'or' )
            // EzSQ.g:48:6: 'or'
            {
                Match("or"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "OR" 

        // $ANTLR start "QUOTES" 
        [GrammarRule("QUOTES")]
        private void mQUOTES()
        {
            int _type = QUOTES;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:49:8: ( '\"' )
            // EzSQ.g:49:10: '\"'
            {
                Match('"'); 

            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "QUOTES" 

        // $ANTLR start "RTCSET" 
        [GrammarRule("RTCSET")]
        private void mRTCSET()
        {
            int _type = RTCSET;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:51:8: ( 'rtcset' )
            // EzSQ.g:51:10: 'rtcset'
            {
                Match("rtcset"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "RTCSET" 

        // $ANTLR start "SELECT" 
        [GrammarRule("SELECT")]
        private void mSELECT()
        {
            int _type = SELECT;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:52:8: ( 'select' )
            // EzSQ.g:52:10: 'select'
            {
                Match("select"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "SELECT" 

        // $ANTLR start "SET" 
        [GrammarRule("SET")]
        private void mSET()
        {
            int _type = SET;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:53:5: ( 'set' )
            // EzSQ.g:53:7: 'set'
            {
                Match("set"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "SET" 

        // $ANTLR start "STEP" 
        [GrammarRule("STEP")]
        private void mSTEP()
        {
            int _type = STEP;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:54:6: ( 'step' )
            // EzSQ.g:54:8: 'step'
            {
                Match("step"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "STEP" 

        // $ANTLR start "STOP" 
        [GrammarRule("STOP")]
        private void mSTOP()
        {
            int _type = STOP;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:55:6: ( 'stop' )
            // EzSQ.g:55:8: 'stop'
            {
                Match("stop"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "STOP" 

        // $ANTLR start "SUB" 
        [GrammarRule("SUB")]
        private void mSUB()
        {
            int _type = SUB;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:56:5: ( 'sub' )
            // EzSQ.g:56:7: 'sub'
            {
                Match("sub"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "SUB" 

        // $ANTLR start "THEN" 
        [GrammarRule("THEN")]
        private void mTHEN()
        {
            int _type = THEN;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:57:6: ( 'then' )
            // EzSQ.g:57:8: 'then'
            {
                Match("then"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "THEN" 

        // $ANTLR start "TIMER" 
        [GrammarRule("TIMER")]
        private void mTIMER()
        {
            int _type = TIMER;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:58:7: ( 'timer' )
            // EzSQ.g:58:9: 'timer'
            {
                Match("timer"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "TIMER" 

        // $ANTLR start "TO" 
        [GrammarRule("TO")]
        private void mTO()
        {
            int _type = TO;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:59:4: ( 'to' )
            // EzSQ.g:59:6: 'to'
            {
                Match("to"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "TO" 

        // $ANTLR start "TRIP" 
        [GrammarRule("TRIP")]
        private void mTRIP()
        {
            int _type = TRIP;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:60:6: ( 'trip' )
            // EzSQ.g:60:8: 'trip'
            {
                Match("trip"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "TRIP" 

        // $ANTLR start "UNTIL" 
        [GrammarRule("UNTIL")]
        private void mUNTIL()
        {
            int _type = UNTIL;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:62:7: ( 'until' )
            // EzSQ.g:62:9: 'until'
            {
                Match("until"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "UNTIL" 

        // $ANTLR start "WAIT" 
        [GrammarRule("WAIT")]
        private void mWAIT()
        {
            int _type = WAIT;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:63:6: ( 'wait' )
            // EzSQ.g:63:8: 'wait'
            {
                Match("wait"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "WAIT" 

        // $ANTLR start "WEND" 
        [GrammarRule("WEND")]
        private void mWEND()
        {
            int _type = WEND;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:64:6: ( 'wend' )
            // EzSQ.g:64:8: 'wend'
            {
                Match("wend"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "WEND" 

        // $ANTLR start "WHILE" 
        [GrammarRule("WHILE")]
        private void mWHILE()
        {
            int _type = WHILE;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:65:7: ( 'while' )
            // EzSQ.g:65:9: 'while'
            {
                Match("while"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "WHILE" 

        // $ANTLR start "XOR" 
        [GrammarRule("XOR")]
        private void mXOR()
        {
            int _type = XOR;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:66:5: ( 'xor' )
            // EzSQ.g:66:7: 'xor'
            {
                Match("xor"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "XOR" 

        // $ANTLR start "EQUALS" 
        [GrammarRule("EQUALS")]
        private void mEQUALS()
        {
            int _type = EQUALS;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:68:8: ( '=' )
            // EzSQ.g:68:10: '='
            {
                Match('='); 

            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "EQUALS" 

        // $ANTLR start "NOTEQUALS" 
        [GrammarRule("NOTEQUALS")]
        private void mNOTEQUALS()
        {
            int _type = NOTEQUALS;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:69:11: ( '<>' )
            // EzSQ.g:69:13: '<>'
            {
                Match("<>"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "NOTEQUALS" 

        // $ANTLR start "LT" 
        [GrammarRule("LT")]
        private void mLT()
        {
            int _type = LT;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:70:4: ( '<' )
            // EzSQ.g:70:6: '<'
            {
                Match('<'); 

            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "LT" 

        // $ANTLR start "LTEQ" 
        [GrammarRule("LTEQ")]
        private void mLTEQ()
        {
            int _type = LTEQ;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:71:6: ( '<=' )
            // EzSQ.g:71:8: '<='
            {
                Match("<="); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "LTEQ" 

        // $ANTLR start "GT" 
        [GrammarRule("GT")]
        private void mGT()
        {
            int _type = GT;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:72:4: ( '>' )
            // EzSQ.g:72:6: '>'
            {
                Match('>'); 

            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "GT" 

        // $ANTLR start "GTEQ" 
        [GrammarRule("GTEQ")]
        private void mGTEQ()
        {
            int _type = GTEQ;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:73:6: ( '>=' )
            // EzSQ.g:73:8: '>='
            {
                Match(">="); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "GTEQ" 

        // $ANTLR start "PLUS" 
        [GrammarRule("PLUS")]
        private void mPLUS()
        {
            int _type = PLUS;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:75:6: ( '+' )
            // EzSQ.g:75:8: '+'
            {
                Match('+'); 

            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "PLUS" 

        // $ANTLR start "MOD" 
        [GrammarRule("MOD")]
        private void mMOD()
        {
            int _type = MOD;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:76:5: ( 'mod' )
            // EzSQ.g:76:7: 'mod'
            {
                Match("mod"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "MOD" 

        // $ANTLR start "MINUS" 
        [GrammarRule("MINUS")]
        private void mMINUS()
        {
            int _type = MINUS;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:77:7: ( '-' )
            // EzSQ.g:77:9: '-'
            {
                Match('-'); 

            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "MINUS" 

        // $ANTLR start "ABS" 
        [GrammarRule("ABS")]
        private void mABS()
        {
            int _type = ABS;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:78:5: ( 'abs' )
            // EzSQ.g:78:7: 'abs'
            {
                Match("abs"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "ABS" 

        // $ANTLR start "MULT" 
        [GrammarRule("MULT")]
        private void mMULT()
        {
            int _type = MULT;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:80:6: ( '*' )
            // EzSQ.g:80:8: '*'
            {
                Match('*'); 

            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "MULT" 

        // $ANTLR start "DIV" 
        [GrammarRule("DIV")]
        private void mDIV()
        {
            int _type = DIV;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:81:5: ( '/' )
            // EzSQ.g:81:7: '/'
            {
                Match('/'); 

            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "DIV" 

        // $ANTLR start "NOT" 
        [GrammarRule("NOT")]
        private void mNOT()
        {
            int _type = NOT;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:82:5: ( 'not' )
            // EzSQ.g:82:7: 'not'
            {
                Match("not"); 



            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "NOT" 

        // $ANTLR start "INTEGER" 
        [GrammarRule("INTEGER")]
        private void mINTEGER()
        {
            int _type = INTEGER;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:84:9: ( ( '-' )? ( '0' .. '9' )+ )
            // EzSQ.g:84:18: ( '-' )? ( '0' .. '9' )+
            {
                int alt5 = 2;
                int LA5_0 = input.LA(1);

                if ((LA5_0 == '-'))
                {
                    alt5 = 1;
                }
                switch (alt5)
                {
                    case 1:
	                // EzSQ.g:84:18: '-'
	                {
	                    Match('-'); 

	                }
	                break;

                }

                int cnt6 = 0;
                while (true)
                {
                    int alt6 = 2;
                    int LA6_0 = input.LA(1);

                    if (((LA6_0 >= '0' && LA6_0 <= '9')))
                    {
                        alt6 = 1;
                    }

                    if (alt6 == 1)
                    {
                        // EzSQ.g:84:18: ( '0' .. '9' )
                        input.Consume();
                    }
                    else
                    {
                        if (cnt6 >= 1)
                            break;

                        EarlyExitException eee_1 =
                            new EarlyExitException(2, input);
                        throw eee_1;
                    }
                    cnt6++;
                }

            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "INTEGER" 

        // $ANTLR start "BOOLEAN" 
        [GrammarRule("BOOLEAN")]
        private void mBOOLEAN()
        {
            int _type = BOOLEAN;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:87:9: ( 'true' | 'false' )
            int alt7 = 2;
            int LA7_0 = input.LA(1);

            if ((LA7_0 == 't'))
            {
                alt7 = 1;
            }
            else if ((LA7_0 == 'f'))
            {
                alt7 = 2;
            }
            else 
            {
                NoViableAltException nvae_d7s0 =
                    new NoViableAltException("", 3, 0, input, 1);

                throw nvae_d7s0;
            }
            switch (alt7) 
            {
                case 1 :
                    // EzSQ.g:87:17: 'true'
                    {
                        Match("true"); 



                    }
                    break;
                case 2 :
                    // EzSQ.g:87:26: 'false'
                    {
                        Match("false"); 



                    }
                    break;

            }
            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "BOOLEAN" 

        // $ANTLR start "IDENT" 
        [GrammarRule("IDENT")]
        private void mIDENT()
        {
            int _type = IDENT;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:90:7: ( ( '_' | 'a' .. 'z' ) ( '(' | ')' | '-' | '0' .. '9' | 'A' .. 'Z' | '_' | 'a' .. 'z' )* )
            {
                input.Consume();

                // EzSQ.g:90:32: ( '(' | ')' | '-' | '0' .. '9' | 'A' .. 'Z' | '_' | 'a' .. 'z' )*
                while (true)
                {
                    int alt8 = 2;
                    int LA8_0 = input.LA(1);

                    if (((LA8_0 >= '(' && LA8_0 <= ')') || LA8_0 == '-' || (LA8_0 >= '0' && LA8_0 <= '9') || (LA8_0 >= 'A' && LA8_0 <= 'Z') || LA8_0 == '_' || (LA8_0 >= 'a' && LA8_0 <= 'z')))
                    {
                        alt8 = 1;
                    }

                    if (alt8 != 1)
                        break;

                    input.Consume();
                }

            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "IDENT" 

        // $ANTLR start "SINGLE_COMMENT" 
        [GrammarRule("SINGLE_COMMENT")]
        private void mSINGLE_COMMENT()
        {
            int _type = SINGLE_COMMENT;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:93:2: ( '\\'' (~ ( '\\r' | '\\n' ) )* )
            // EzSQ.g:93:6: '\\'' (~ ( '\\r' | '\\n' ) )*
            {
                Match('\''); 
                // EzSQ.g:93:10: (~ ( '\\r' | '\\n' ) )*
                while (true)
                {
                    int alt9 = 2;
                    int LA9_0 = input.LA(1);

                    if (((LA9_0 >= '\u0000' && LA9_0 <= '\t') || (LA9_0 >= '\u000B' && LA9_0 <= '\f') || (LA9_0 >= '\u000E' && LA9_0 <= '\uFFFF')))
                    {
                        alt9 = 1;
                    }

                    if (alt9 != 1)
                        break;

                    input.Consume();
                }

                _channel = Hidden;;

            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "SINGLE_COMMENT" 

        // $ANTLR start "REGION" 
        [GrammarRule("REGION")]
        private void mREGION()
        {
            int _type = REGION;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:98:2: ( '#' (~ ( '\\r' | '\\n' ) )* )
            // EzSQ.g:98:5: '#' (~ ( '\\r' | '\\n' ) )*
            {
                Match('#'); 
                // EzSQ.g:98:9: (~ ( '\\r' | '\\n' ) )*
                while (true)
                {
                    int alt10 = 2;
                    int LA10_0 = input.LA(1);

                    if (((LA10_0 >= '\u0000' && LA10_0 <= '\t') || (LA10_0 >= '\u000B' && LA10_0 <= '\f') || (LA10_0 >= '\u000E' && LA10_0 <= '\uFFFF')))
                    {
                        alt10 = 1;
                    }

                    if (alt10 != 1)
                        break;

                    input.Consume();
                }

                _channel = Hidden;;

            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "REGION" 

        // $ANTLR start "UnicodeEscape" 
        [GrammarRule("UnicodeEscape")]
        private void mUnicodeEscape()
        {
            	// EzSQ.g:120:9: ( 'u' HexDigit HexDigit HexDigit HexDigit )
            // EzSQ.g:120:21: 'u' HexDigit HexDigit HexDigit HexDigit
            {
                Match('u'); 
                mHexDigit(); 
                mHexDigit(); 
                mHexDigit(); 
                mHexDigit(); 

            }

        }
        // $ANTLR end "UnicodeEscape" 

        // $ANTLR start "EscapeSequence" 
        [GrammarRule("EscapeSequence")]
        private void mEscapeSequence()
        {
            	// EzSQ.g:119:9: ( '\\\\' ( 'n' | 'r' | 't' | '\\'' | '\\\\' | UnicodeEscape ) )
            // EzSQ.g:119:17: '\\\\' ( 'n' | 'r' | 't' | '\\'' | '\\\\' | UnicodeEscape )
            {
                Match('\\'); 
                int alt11 = 6;
                int LA11_0 = input.LA(1);

                if ((LA11_0 == 'n'))
                {
                    alt11 = 1;
                }
                else if ((LA11_0 == 'r'))
                {
                    alt11 = 2;
                }
                else if ((LA11_0 == 't'))
                {
                    alt11 = 3;
                }
                else if ((LA11_0 == '\''))
                {
                    alt11 = 4;
                }
                else if ((LA11_0 == '\\'))
                {
                    alt11 = 5;
                }
                else if ((LA11_0 == 'u'))
                {
                    alt11 = 6;
                }
                else 
                {
                    NoViableAltException nvae_d11s0 =
                        new NoViableAltException("", 7, 0, input, 1);

                    throw nvae_d11s0;
                }
                switch (alt11) 
                {
                    case 1 :
                        // EzSQ.g:119:25: 'n'
                        {
                            Match('n'); 

                        }
                        break;
                    case 2 :
                        // EzSQ.g:120:7: 'r'
                        {
                            Match('r'); 

                        }
                        break;
                    case 3 :
                        // EzSQ.g:121:37: 't'
                        {
                            Match('t'); 

                        }
                        break;
                    case 4 :
                        // EzSQ.g:122:7: '\\''
                        {
                            Match('\''); 

                        }
                        break;
                    case 5 :
                        // EzSQ.g:123:7: '\\\\'
                        {
                            Match('\\'); 

                        }
                        break;
                    case 6 :
                        // EzSQ.g:124:7: UnicodeEscape
                        {
                            mUnicodeEscape(); 

                        }
                        break;

                }


            }

        }
        // $ANTLR end "EscapeSequence" 

        // $ANTLR start "SYMBOL" 
        [GrammarRule("SYMBOL")]
        private void mSYMBOL()
        {
            int _type = SYMBOL;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:131:7: ( '!' .. '/' | ':' .. '@' | '[' .. '`' | '{' .. '~' )
            {
                if ((input.LA(1) >= '!' && input.LA(1) <= '/') || (input.LA(1) >= ':' && input.LA(1) <= '@') || (input.LA(1) >= '[' && input.LA(1) <= '`') || (input.LA(1) >= '{' && input.LA(1) <= '~'))
                {
                    input.Consume();
                }
                else 
                {
                    MismatchedSetException mse = new MismatchedSetException(null, input);
                    Recover(mse);
                    throw mse;}

            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "SYMBOL" 

        // $ANTLR start "HexDigit" 
        [GrammarRule("HexDigit")]
        private void mHexDigit()
        {
            	// EzSQ.g:118:10: ( ( '0' .. '9' ) | ( 'a' .. 'f' ) | ( 'A' .. 'F' ) )
            {
                if ((input.LA(1) >= '0' && input.LA(1) <= '9') || (input.LA(1) >= 'A' && input.LA(1) <= 'F') || (input.LA(1) >= 'a' && input.LA(1) <= 'f'))
                {
                    input.Consume();
                }
                else 
                {
                    MismatchedSetException mse = new MismatchedSetException(null, input);
                    Recover(mse);
                    throw mse;}

            }

        }
        // $ANTLR end "HexDigit" 

        // $ANTLR start "ENDLINE" 
        [GrammarRule("ENDLINE")]
        private void mENDLINE()
        {
            int _type = ENDLINE;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:152:2: ( ( '\\r' )? '\\n' )
            // EzSQ.g:152:5: ( '\\r' )? '\\n'
            {
                int alt13 = 2;
                int LA13_0 = input.LA(1);

                if ((LA13_0 == '\r'))
                {
                    alt13 = 1;
                }
                switch (alt13)
                {
                    case 1:
	                // EzSQ.g:152:6: '\\r'
	                {
	                    Match('\r'); 

	                }
	                break;

                }

                Match('\n'); 

            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "ENDLINE" 

        // $ANTLR start "WS" 
        [GrammarRule("WS")]
        private void mWS()
        {
            int _type = WS;
            int _channel = DefaultTokenChannel;
            // EzSQ.g:153:5: ( ( ' ' | '\\t' | '\\f' ) )
            // EzSQ.g:153:7: ( ' ' | '\\t' | '\\f' )
            {
                if (input.LA(1) == '\t' || input.LA(1) == '\f' || input.LA(1) == ' ')
                {
                    input.Consume();
                }
                else 
                {
                    MismatchedSetException mse = new MismatchedSetException(null, input);
                    Recover(mse);
                    throw mse;}

                _channel = Hidden;;

            }

            state.type = _type;
            state.channel = _channel;
        }
        // $ANTLR end "WS" 

        public override void mTokens()
        {
            // EzSQ.g:1:8: ( ALIAS | AND | ... | ENDLINE | WS )
            int alt9 = 64;
            alt9 = PredictToken();
            switch (alt9)
            {
                case 1: mALIAS(); break;
                case 2: mAND(); break;
                case 3: mAS(); break;
                case 4: mASSIGN(); break;
                case 5: mCALL(); break;
                case 6: mCASE(); break;
                case 7: mDEC(); break;
                case 8: mDEFINE(); break;
                case 9: mDELAY(); break;
                case 10: mDO(); break;
                case 11: mEEPWRT(); break;
                case 12: mELSE(); break;
                case 13: mEND(); break;
                case 14: mENDIF(); break;
                case 15: mENDSELECT(); break;
                case 16: mENDSUB(); break;
                case 17: mENTRY(); break;
                case 18: mFOR(); break;
                case 19: mGOTO(); break;
                case 20: mIF(); break;
                case 21: mINC(); break;
                case 22: mLABELENTRY(); break;
                case 23: mLOOP(); break;
                case 24: mNEXT(); break;
                case 25: mOFF(); break;
                case 26: mON(); break;
                case 27: mOR(); break;
                case 28: mQUOTES(); break;
                case 29: mRTCSET(); break;
                case 30: mSELECT(); break;
                case 31: mSET(); break;
                case 32: mSTEP(); break;
                case 33: mSTOP(); break;
                case 34: mSUB(); break;
                case 35: mTHEN(); break;
                case 36: mTIMER(); break;
                case 37: mTO(); break;
                case 38: mTRIP(); break;
                case 39: mUNTIL(); break;
                case 40: mWAIT(); break;
                case 41: mWEND(); break;
                case 42: mWHILE(); break;
                case 43: mXOR(); break;
                case 44: mEQUALS(); break;
                case 45: mNOTEQUALS(); break;
                case 46: mLT(); break;
                case 47: mLTEQ(); break;
                case 48: mGT(); break;
                case 49: mGTEQ(); break;
                case 50: mPLUS(); break;
                case 51: mMOD(); break;
                case 52: mMINUS(); break;
                case 53: mABS(); break;
                case 54: mMULT(); break;
                case 55: mDIV(); break;
                case 56: mNOT(); break;
                case 57: mINTEGER(); break;
                case 58: mBOOLEAN(); break;
                case 59: mIDENT(); break;
                case 60: mSINGLE_COMMENT(); break;
                case 61: mREGION(); break;
                case 62: mSYMBOL(); break;
                case 63: mENDLINE(); break;
                case 64: mWS(); break;
            }
        }

        #endregion Rules

        #region DFA
        protected override void InitDFAs()
        {
            base.InitDFAs();
            dfa9 = new DFA9(this);
        }

        private class DFA9 : DFA
        {
            private const string DFA9_eotS = "";
            private const string DFA9_eofS = "\u00D6\uFFFF";
            private const string DFA9_minS = "";
            private const string DFA9_maxS = "";
            private const string DFA9_acceptS = "";
            private const string DFA9_specialS = "\u00D6\uFFFF}>";
            private static readonly string[] DFA9_transitionS =
                {
                    "", "", "\u0001'", "\u0001)", "", "", "", "\u00011", "", "\u00014",
                    "", "", "", "\u0001;", "", "", "\u0001C", "", "\u0001G", "",
                    "\u0001J\u0001I", "\u0001L", "", "\u0001O", "\n\u001B", "", "", "", "", "",
                    "", "", "", "", "", "\u0001U", "\u0001V", "", "\u0001X", "",
                    "", "", "", "", "\u0001_", "\u0001`", "", "\u0001c", "\u0001d", "\u0001e",
                    "", "\u0001g", "\u0001h", "\u0001i", "\u0001j", "\u0001k", "", "", "", "\u0001n",
                    "", "", "\u0001s", "\u0001t", "\u0001u", "", "", "\u0001y", "\u0001z", "\u0001{",
                    "\u0001|", "\u0001}", "", "", "", "", "", "", "", "\u0001~",
                    "", "", "", "", "", "\u0001\u007F", "", "", "", "\u0001\u0082",
                    "\u0001\u0083", "", "\u0001\u0085", "\u0001\u0086", "", "\u0001\u0087", "\u0001\u0088", "", "\u0001\u008C", "",
                    "\u0001\u008E", "\u0001\u008F", "", "", "\u0001\u0091", "\u0001\u0092", "", "", "", "",
                    "\u0001\u0095", "\u0001\u0096", "", "\u0001\u0098", "\u0001\u0099", "", "\u0001\u009B", "\u0001\u009C", "", "\u0001\u009D",
                    "\u0001\u009E", "\u0001\u009F", "\u0001\u00A0", "\u0001\u00A1", "\u0001\u00A2", "", "", "\u0001\u00A5", "", "",
                    "", "", "", "\u0001\u00A8", "\u0001\u00A9", "\u0001\u00AA", "", "\u0001\u00AC", "", "",
                    "\u0001\u00AF", "", "\u0001\u00B0", "", "", "", "", "", "", "\u0001\u00B4",
                    "\u0001\u00B5", "", "", "", "", "", "\u0001\u00B9", "", "", "\u0001\u00BC",
                    "", "", "\u0001\u00BF", "", "", "", "", "", "\u0001\u00C1", "",
                    "\u0001\u00C3", "", "", "\u0001\u00C5", "\u0001\u00C6", "", "", "", "", "",
                    "\u0001\u00C8", "\u0001\u00C9", "", "", "", "", "", "", "", "",
                    "", "", "", "", "", "", "", "\u0001\u00CF", "", "",
                    "", "", "", "", "", "", "", "\u0001\u00D3", "", "",
                    "", "\u0001\u00D4", "", ""
                };

            private static readonly short[] DFA9_eot = DFA.UnpackEncodedString(DFA9_eotS);
            private static readonly short[] DFA9_eof = DFA.UnpackEncodedString(DFA9_eofS);
            private static readonly char[] DFA9_min = DFA.UnpackEncodedStringToUnsignedChars(DFA9_minS);
            private static readonly char[] DFA9_max = DFA.UnpackEncodedStringToUnsignedChars(DFA9_maxS);
            private static readonly short[] DFA9_accept = DFA.UnpackEncodedString(DFA9_acceptS);
            private static readonly short[] DFA9_special = DFA.UnpackEncodedString(DFA9_specialS);
            private static readonly short[][] DFA9_transition;

            static DFA9()
            {
                int numStates = DFA9_transitionS.Length;
                DFA9_transition = new short[numStates][];
                for (int i = 0; i < numStates; i++)
                {
                    DFA9_transition[i] = DFA.UnpackEncodedString(DFA9_transitionS[i]);
                }
            }

            public DFA9(BaseRecognizer recognizer)
            {
                this.recognizer = recognizer;
                this.decisionNumber = 9;
                this.eot = DFA9_eot;
                this.eof = DFA9_eof;
                this.min = DFA9_min;
                this.max = DFA9_max;
                this.accept = DFA9_accept;
                this.special = DFA9_special;
                this.transition = DFA9_transition;
            }

            public override string Description { get { return "1:1: Tokens : ( ALIAS | AND | AS | ASSIGN | CALL | CASE | DEC | DEFINE | DELAY | DO | EEPWRT | ELSE | END | ENDIF | ENDSELECT | ENDSUB | ENTRY | FOR | GOTO | IF | INC | LABELENTRY | LOOP | NEXT | OFF | ON | OR | QUOTES | RTCSET | SELECT | SET | STEP | STOP | SUB | THEN | TIMER | TO | TRIP | UNTIL | WAIT | WEND | WHILE | XOR | EQUALS | NOTEQUALS | LT | LTEQ | GT | GTEQ | PLUS | MOD | MINUS | ABS | MULT | DIV | NOT | INTEGER | BOOLEAN | IDENT | SINGLE_COMMENT | REGION | SYMBOL | ENDLINE | WS );"; } }

            public override void Error(NoViableAltException nvae)
            {
            }
        }
        #endregion DFA
    }

}
