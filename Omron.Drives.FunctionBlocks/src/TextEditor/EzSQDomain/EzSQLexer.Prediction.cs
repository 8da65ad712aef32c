/*
 * Picks the next token rule by hand, scoring every rule by how many characters it would match,
 * read through input lookahead without consuming anything. PredictToken asks MatchLength about
 * each of the 64 alternatives. MatchLength answers the first 56 from Literals through MatchLiteral
 * and the last eight with per-rule character tests. The longest match wins and an earlier
 * alternative wins a tie.
 */
namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    using Antlr.Runtime;

    public partial class EzSQLexer : Lexer
    {
        /// <summary>
        /// The fixed texts of the token rules, in rule order: entry i is alternative i + 1 of mTokens.
        /// </summary>
        private static readonly string[] Literals =
        {
            "alias", "and", "as", ":=", "call", "case", "dec", "define", "delay", "do", "eepwrt", "else", "end",
            "endif", "endselect", "endsub", "entry", "for", "goto", "if", "inc", ":", "loop", "next", "off", "on",
            "or", "\"", "rtcset", "select", "set", "step", "stop", "sub", "then", "timer", "to", "trip", "until",
            "wait", "wend", "while", "xor", "=", "<>", "<", "<=", ">", ">=", "+", "mod", "-", "abs", "*", "/", "not"
        };

        /// <summary>
        /// Chooses the token rule for the text at the input position as the rules' decision does: the
        /// longest match wins, and of equally long matches the rule listed first.
        /// </summary>
        private int PredictToken()
        {
            int best = 0;
            int bestLength = 0;
            // Alternatives 1–56 are Literals, 57–63 are the cases in MatchLength and 64 is its
            // default. The strict comparison keeps the earlier rule on a tie. For "endif",
            // alternative 14 and IDENT (59) both give 5, so 14 wins. For "iffy", IDENT gives 4 and
            // beats "if" at 2. For "if(", IDENT gives 3 because it accepts parentheses.
            for (int alt = 1; alt <= 64; alt++)
            {
                int length = MatchLength(alt);
                if (length > bestLength)
                {
                    best = alt;
                    bestLength = length;
                }
            }

            if (best == 0)
            {
                // Reached when every rule scores 0, for example a '\r' not followed by '\n', or an
                // uppercase first letter, which no rule accepts.
                throw new NoViableAltException(dfa9.Description, 9, 0, input);
            }

            return best;
        }

        /// <summary>
        /// Returns the length rule alt would take starting at LA(1), or 0 when it does not match.
        /// </summary>
        private int MatchLength(int alt)
        {
            if (alt <= Literals.Length)
            {
                return MatchLiteral(Literals[alt - 1], 1);
            }

            int c = input.LA(1);
            int i = 1;
            switch (alt)
            {
                case 57: // INTEGER : ( '-' )? ( '0' .. '9' )+
                    if (c == '-')
                    {
                        i++;
                    }
                    int start = i;
                    while (input.LA(i) >= '0' && input.LA(i) <= '9')
                    {
                        i++;
                    }
                    // i - 1 is the length including any sign: for "-12x", i ends at 4 and the
                    // result is 3. A '-' with no digit after it leaves i equal to start and gives
                    // 0, so the '-' literal (alternative 52) takes it.
                    return i > start ? i - 1 : 0;
                case 58: // BOOLEAN : 'true' | 'false'
                    return System.Math.Max(MatchLiteral("true", 1), MatchLiteral("false", 1));
                case 59: // IDENT : ( '_' | 'a' .. 'z' ) ( '(' | ')' | '-' | '0' .. '9' | 'A' .. 'Z' | '_' | 'a' .. 'z' )*
                    if (c != '_' && (c < 'a' || c > 'z'))
                    {
                        return 0;
                    }
                    for (i = 2; ; i++)
                    {
                        int d = input.LA(i);
                        if (!(d == '(' || d == ')' || d == '-' || d == '_' || (d >= '0' && d <= '9') || (d >= 'A' && d <= 'Z') || (d >= 'a' && d <= 'z')))
                        {
                            return i - 1;
                        }
                    }
                case 60: // SINGLE_COMMENT : '\'' ~( '\r' | '\n' )*
                case 61: // REGION : '#' ~( '\r' | '\n' )*
                    // Both comment forms run from their lead character up to, but not including, a
                    // line end or the end of input. For "'ab\n" the loop stops at i = 4 and
                    // returns 3.
                    if (c != (alt == 60 ? '\'' : '#'))
                    {
                        return 0;
                    }
                    for (i = 2; input.LA(i) != '\r' && input.LA(i) != '\n' && input.LA(i) != CharStreamConstants.EndOfFile; i++)
                    {
                    }
                    return i - 1;
                case 62: // SYMBOL : '!' .. '/' | ':' .. '@' | '[' .. '`' | '{' .. '~'
                    // A character that is also a one-character literal, such as ':' or '=', ties
                    // here at length 1 and goes to the literal, which comes first.
                    return ((c >= '!' && c <= '/') || (c >= ':' && c <= '@') || (c >= '[' && c <= '`') || (c >= '{' && c <= '~')) ? 1 : 0;
                case 63: // ENDLINE : ( '\r' )? '\n'
                    // "\r\n" counts 2, and a '\r' without a following '\n' gives 0.
                    return c == '\n' ? 1 : (c == '\r' && input.LA(2) == '\n' ? 2 : 0);
                default: // WS : ' ' | '\t' | '\f'
                    return (c == ' ' || c == '\t' || c == '\f') ? 1 : 0;
            }
        }

        /// <summary>
        /// A partial match counts nothing: for example, input "enx" scores 0 against "end".
        /// Characters are compared by the codes LA returns.
        /// </summary>
        private int MatchLiteral(string literal, int position)
        {
            for (int k = 0; k < literal.Length; k++)
            {
                if (input.LA(position + k) != literal[k])
                {
                    return 0;
                }
            }

            return literal.Length;
        }
    }
}
