/*
 * Fills the parser's nested Follow class with ANTLR BitSet values, one per field, all assigned
 * once in its static constructor. Each BitSet is built from one or two 64-bit words, and in
 * ANTLR's BitSet bit n of word k marks token type 64·k+n as a member, so a two-word set can hold
 * token types 0 to 127. Each field name joins a token or rule name, the rule it sits in and a
 * number. Many neighbouring fields hold identical values, so a change to one position often has to
 * be repeated at its twins.
 */
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using Antlr.Runtime;
using Antlr.Runtime.Tree;
using Omron.Common.DataModel;
using Omron.Common.DataModel.Extensions;
using Omron.Drives.Catalog;

namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
  public partial class EzSQParser : Parser
  {
    #region Follow
    private static partial class Follow
    {
      /// <summary>
      /// A static constructor runs once, before the first access to any static member of Follow, so
      /// every field here is set exactly once per application domain and the same BitSet instance
      /// is then shared by every later reader.
      /// </summary>
      static Follow()
      {
        // This one-word value is shared by every rule-ending position below, such as each
        // statement alternative and the final value, parameter and IDENT sets.
        _ENTRY_in_entryonly504 = new BitSet(new ulong[]{0x0000000000000002UL});
        // The set after ENTRY and the set after each statement in mainprogram are identical, so
        // the same members are accepted whether the body has just started or a statement has just
        // ended; edit both together.
        _ENTRY_in_mainprogram527 = new BitSet(new ulong[]{0x1808004E3054A400UL,0x00000000000015A1UL});
        _statement_in_mainprogram541 = new BitSet(new ulong[]{0x1808004E3054A400UL,0x00000000000015A1UL});
        _END_in_mainprogram562 = new BitSet(new ulong[]{0x0000000000000002UL});
        // This set holds exactly one member more than the set after programlabelstatement that
        // follows, because the two values differ in a single bit of the first word.
        _ENDLINE_in_program579 = new BitSet(new ulong[]{0x0000004002400000UL,0x0000000000000004UL});
        _programlabelstatement_in_program589 = new BitSet(new ulong[]{0x0000004002000000UL,0x0000000000000004UL});
        // The three sets after mainprogram, after subprogram and after the trailing ENDLINE are
        // identical, and each is a single all-zero word, which gives a BitSet with no members.
        _mainprogram_in_program598 = new BitSet(new ulong[]{0x0000000000000000UL});
        _subprogram_in_program603 = new BitSet(new ulong[]{0x0000000000000000UL});
        _ENDLINE_in_program614 = new BitSet(new ulong[]{0x0000000000000000UL});
        _EOF_in_program622 = new BitSet(new ulong[]{0x0000000000000002UL});
        _definestatement_in_defineblock632 = new BitSet(new ulong[]{0x0000000000000002UL});
        _DEFINE_in_definestatement641 = new BitSet(new ulong[]{0x0000000200000000UL});
        _IDENT_in_definestatement644 = new BitSet(new ulong[]{0x0000000000000080UL});
        _AS_in_definestatement646 = new BitSet(new ulong[]{0x0000000200000000UL});
        _IDENT_in_definestatement649 = new BitSet(new ulong[]{0x0000000000400000UL});
        _ENDLINE_in_definestatement651 = new BitSet(new ulong[]{0x0000000000000002UL});
        // Every statement alternative, from callstatement through assignmentstatement, shares this
        // same end value, so adding an alternative means adding a field with this value.
        _callstatement_in_statement666 = new BitSet(new ulong[]{0x0000000000000002UL});
        _ontripstatement_in_statement672 = new BitSet(new ulong[]{0x0000000000000002UL});
        _labelstatement_in_statement677 = new BitSet(new ulong[]{0x0000000000000002UL});
        _gotostatement_in_statement682 = new BitSet(new ulong[]{0x0000000000000002UL});
        _ifstatement_in_statement687 = new BitSet(new ulong[]{0x0000000000000002UL});
        _selectstatement_in_statement692 = new BitSet(new ulong[]{0x0000000000000002UL});
        _waitstatement_in_statement697 = new BitSet(new ulong[]{0x0000000000000002UL});
        _whilestatement_in_statement702 = new BitSet(new ulong[]{0x0000000000000002UL});
        _forstatement_in_statement707 = new BitSet(new ulong[]{0x0000000000000002UL});
        _untilstatement_in_statement712 = new BitSet(new ulong[]{0x0000000000000002UL});
        _incrementstatement_in_statement717 = new BitSet(new ulong[]{0x0000000000000002UL});
        _emptystatement_in_statement723 = new BitSet(new ulong[]{0x0000000000000002UL});
        _timerstatement_in_statement728 = new BitSet(new ulong[]{0x0000000000000002UL});
        _delaystatement_in_statement733 = new BitSet(new ulong[]{0x0000000000000002UL});
        _stopstatement_in_statement738 = new BitSet(new ulong[]{0x0000000000000002UL});
        _rtcsetstatement_in_statement743 = new BitSet(new ulong[]{0x0000000000000002UL});
        _epromwritestatement_in_statement748 = new BitSet(new ulong[]{0x0000000000000002UL});
        _tripstatement_in_statement753 = new BitSet(new ulong[]{0x0000000000000002UL});
        _assignmentstatement_in_statement758 = new BitSet(new ulong[]{0x0000000000000002UL});
        _SUB_in_subonly768 = new BitSet(new ulong[]{0x0000000200000000UL});
        _IDENT_in_subonly771 = new BitSet(new ulong[]{0x0000000000000002UL});
        _labelstatement_in_subprogram785 = new BitSet(new ulong[]{0x0000000000000000UL,0x0000000000000004UL});
        // The sets after SUB and after each statement in subprogram match each other but differ
        // from the mainprogram pair in their first word, so the two bodies accept different
        // members after a statement.
        _SUB_in_subprogram792 = new BitSet(new ulong[]{0x1808004E3144A400UL,0x00000000000015A1UL});
        _statement_in_subprogram800 = new BitSet(new ulong[]{0x1808004E3144A400UL,0x00000000000015A1UL});
        _ENDSUB_in_subprogram808 = new BitSet(new ulong[]{0x0000000000000002UL});
        _TIMER_in_timerstatement817 = new BitSet(new ulong[]{0x2004000000000000UL});
        _SET_in_timerstatement821 = new BitSet(new ulong[]{0x0000000200000000UL});
        // The first timerstatement parameter has a wider set than the second parameter and the
        // INTEGER below, which both carry the shared end value.
        _parameter_in_timerstatement823 = new BitSet(new ulong[]{0x0000001200000002UL});
        _parameter_in_timerstatement827 = new BitSet(new ulong[]{0x0000000000000002UL});
        _INTEGER_in_timerstatement831 = new BitSet(new ulong[]{0x0000000000000002UL});
        _OFF_in_timerstatement838 = new BitSet(new ulong[]{0x0000000200000000UL});
        _parameter_in_timerstatement840 = new BitSet(new ulong[]{0x0000000000000002UL});
        // The set after DELAY equals the set after RTCSET, so both keywords are followed by the
        // same choice of next token.
        _DELAY_in_delaystatement852 = new BitSet(new ulong[]{0x000C000000000000UL});
        _set_in_delaystatement855 = new BitSet(new ulong[]{0x0000000200000000UL});
        _parameter_in_delaystatement863 = new BitSet(new ulong[]{0x0000000200000000UL});
        _parameter_in_delaystatement865 = new BitSet(new ulong[]{0x0000001200000000UL});
        _parameter_in_delaystatement869 = new BitSet(new ulong[]{0x0000000000000002UL});
        _INTEGER_in_delaystatement873 = new BitSet(new ulong[]{0x0000000000000002UL});
        _EEPWRT_in_epromwritestatement883 = new BitSet(new ulong[]{0x0000000000000002UL});
        _RTCSET_in_rtcsetstatement895 = new BitSet(new ulong[]{0x000C000000000000UL});
        _set_in_rtcsetstatement898 = new BitSet(new ulong[]{0x0000000200000000UL});
        _parameter_in_rtcsetstatement906 = new BitSet(new ulong[]{0x0000000000000002UL});
        _ENDLINE_in_emptystatement914 = new BitSet(new ulong[]{0x0000000000000002UL});
        _parameter_in_assignmentstatement925 = new BitSet(new ulong[]{0x0000000000000100UL});
        // Identical to the set after WAIT, since both positions are followed by an expression.
        _ASSIGN_in_assignmentstatement927 = new BitSet(new ulong[]{0x0001001200000010UL});
        _expression_in_assignmentstatement929 = new BitSet(new ulong[]{0x0000000000400000UL});
        _ENDLINE_in_assignmentstatement931 = new BitSet(new ulong[]{0x0000000000000002UL});
        _ON_in_ontripstatement951 = new BitSet(new ulong[]{0x0000000000000000UL,0x0000000000000080UL});
        _TRIP_in_ontripstatement953 = new BitSet(new ulong[]{0x0000000020000000UL});
        _GOTO_in_ontripstatement955 = new BitSet(new ulong[]{0x0000000200000000UL});
        _IDENT_in_ontripstatement957 = new BitSet(new ulong[]{0x0000000000000002UL});
        _TRIP_in_tripstatement978 = new BitSet(new ulong[]{0x0000001200000000UL});
        _parameter_in_tripstatement982 = new BitSet(new ulong[]{0x0000000000000002UL});
        _INTEGER_in_tripstatement986 = new BitSet(new ulong[]{0x0000000000000002UL});
        _WAIT_in_waitstatement999 = new BitSet(new ulong[]{0x0001001200000010UL});
        _expression_in_waitstatement1003 = new BitSet(new ulong[]{0x0000000000000002UL});
        // Same one-word value as the set_in_delaystatement and set_in_rtcsetstatement positions,
        // all three being followed by a parameter.
        _set_in_incrementstatement1017 = new BitSet(new ulong[]{0x0000000200000000UL});
        _parameter_in_incrementstatement1026 = new BitSet(new ulong[]{0x0000000000000002UL});
        _GOTO_in_gotostatement1036 = new BitSet(new ulong[]{0x0000000200000000UL});
        _IDENT_in_gotostatement1039 = new BitSet(new ulong[]{0x0000000000000002UL});
        _STOP_in_stopstatement1050 = new BitSet(new ulong[]{0x0000000000000002UL});
        _CALL_in_callstatement1061 = new BitSet(new ulong[]{0x0000000200000000UL});
        _IDENT_in_callstatement1065 = new BitSet(new ulong[]{0x0000000000000002UL});
        _LABELENTRY_in_programlabelstatement1077 = new BitSet(new ulong[]{0x0000000200000000UL});
        // The sets after IDENT and after each ENDLINE in programlabelstatement are identical, so
        // repeated ENDLINE tokens leave the accepted set unchanged.
        _IDENT_in_programlabelstatement1080 = new BitSet(new ulong[]{0x0000000000400002UL});
        _ENDLINE_in_programlabelstatement1083 = new BitSet(new ulong[]{0x0000000000400002UL});
        _LABELENTRY_in_labelstatement1103 = new BitSet(new ulong[]{0x0000000200000000UL});
        _IDENT_in_labelstatement1105 = new BitSet(new ulong[]{0x0000000000000002UL});
        // Pairs in ifstatement, untilstatement and whilestatement where an optional ENDLINE
        // follows a token carry the same value before and after that ENDLINE.
        _IF_in_ifstatement1126 = new BitSet(new ulong[]{0x0000001200400000UL});
        _ENDLINE_in_ifstatement1130 = new BitSet(new ulong[]{0x0000001200400000UL});
        _numericalexpression_in_ifstatement1137 = new BitSet(new ulong[]{0x0000000020400000UL,0x0000000000000010UL});
        _ENDLINE_in_ifstatement1142 = new BitSet(new ulong[]{0x0000000020400000UL,0x0000000000000010UL});
        // The set after thenpart is wider than the set after elsepart by exactly one bit, so after
        // elsepart fewer choices remain.
        _thenpart_in_ifstatement1152 = new BitSet(new ulong[]{0x0000000000280000UL});
        _elsepart_in_ifstatement1156 = new BitSet(new ulong[]{0x0000000000200000UL});
        _ENDIF_in_ifstatement1162 = new BitSet(new ulong[]{0x0000000000000002UL});
        _gotopart_in_ifstatement1169 = new BitSet(new ulong[]{0x0000000000000002UL});
        // The four sets after THEN, after a then statement, after ELSE and after an else statement
        // are identical, so both branches accept the same members.
        _THEN_in_thenpart1183 = new BitSet(new ulong[]{0x1808004E3044A402UL,0x00000000000015A1UL});
        _statement_in_thenpart1187 = new BitSet(new ulong[]{0x1808004E3044A402UL,0x00000000000015A1UL});
        _ELSE_in_elsepart1200 = new BitSet(new ulong[]{0x1808004E3044A402UL,0x00000000000015A1UL});
        _statement_in_elsepart1204 = new BitSet(new ulong[]{0x1808004E3044A402UL,0x00000000000015A1UL});
        _GOTO_in_gotopart1215 = new BitSet(new ulong[]{0x0000000200000000UL});
        _IDENT_in_gotopart1218 = new BitSet(new ulong[]{0x0000000000000002UL});
        _UNTIL_in_untilstatement1227 = new BitSet(new ulong[]{0x0000001200400000UL});
        _ENDLINE_in_untilstatement1231 = new BitSet(new ulong[]{0x0000001200400000UL});
        // Both untilstatement sets are identical and differ from the mainprogram statement sets in
        // their first word.
        _numericalexpression_in_untilstatement1236 = new BitSet(new ulong[]{0x180800CE3044A400UL,0x00000000000015A1UL});
        _statement_in_untilstatement1239 = new BitSet(new ulong[]{0x180800CE3044A400UL,0x00000000000015A1UL});
        _LOOP_in_untilstatement1244 = new BitSet(new ulong[]{0x0000000000000002UL});
        _SELECT_in_selectstatement1252 = new BitSet(new ulong[]{0x0000000200000000UL});
        // The sets after the select parameter and after each ENDLINE match, while the sets after
        // casestatement and caseelsestatement each differ from them.
        _parameter_in_selectstatement1255 = new BitSet(new ulong[]{0x0000000000400800UL});
        _ENDLINE_in_selectstatement1261 = new BitSet(new ulong[]{0x0000000000400800UL});
        _casestatement_in_selectstatement1270 = new BitSet(new ulong[]{0x0000000000800800UL});
        _caseelsestatement_in_selectstatement1277 = new BitSet(new ulong[]{0x0000000000800000UL});
        _ENDSELECT_in_selectstatement1283 = new BitSet(new ulong[]{0x0000000000000002UL});
        _CASE_in_casestatement1296 = new BitSet(new ulong[]{0x0000001200000000UL});
        _INTEGER_in_casestatement1300 = new BitSet(new ulong[]{0x0000000000400000UL});
        _parameter_in_casestatement1304 = new BitSet(new ulong[]{0x0000000000400000UL});
        // After a case line's ENDLINE the set lacks the lowest-word bit that the set after a
        // statement in the same case has; caseelsestatement repeats this same pair of values.
        _ENDLINE_in_casestatement1307 = new BitSet(new ulong[]{0x1808004E3044A400UL,0x00000000000015A1UL});
        _statement_in_casestatement1313 = new BitSet(new ulong[]{0x1808004E3044A402UL,0x00000000000015A1UL});
        _CASE_in_caseelsestatement1326 = new BitSet(new ulong[]{0x0000000000080000UL});
        _ELSE_in_caseelsestatement1328 = new BitSet(new ulong[]{0x0000000000400000UL});
        _ENDLINE_in_caseelsestatement1330 = new BitSet(new ulong[]{0x1808004E3044A400UL,0x00000000000015A1UL});
        _statement_in_caseelsestatement1333 = new BitSet(new ulong[]{0x1808004E3044A402UL,0x00000000000015A1UL});
        _WHILE_in_whilestatement1360 = new BitSet(new ulong[]{0x0000001200400000UL});
        _ENDLINE_in_whilestatement1364 = new BitSet(new ulong[]{0x0000001200400000UL});
        // Both whilestatement sets are identical, and their second word differs from the
        // mainprogram statement sets.
        _numericalexpression_in_whilestatement1369 = new BitSet(new ulong[]{0x1808004E3044A400UL,0x0000000000001DA1UL});
        _statement_in_whilestatement1372 = new BitSet(new ulong[]{0x1808004E3044A400UL,0x0000000000001DA1UL});
        _WEND_in_whilestatement1377 = new BitSet(new ulong[]{0x0000000000000002UL});
        _FOR_in_forstatement1398 = new BitSet(new ulong[]{0x0000000200000000UL});
        // The sets after forparams and after each statement in forstatement are identical.
        _forparams_in_forstatement1402 = new BitSet(new ulong[]{0x1808804E3044A400UL,0x00000000000015A1UL});
        _statement_in_forstatement1405 = new BitSet(new ulong[]{0x1808804E3044A400UL,0x00000000000015A1UL});
        _NEXT_in_forstatement1412 = new BitSet(new ulong[]{0x0000000000000002UL});
        _parameter_in_forparams1421 = new BitSet(new ulong[]{0x0000000000000100UL});
        _ASSIGN_in_forparams1423 = new BitSet(new ulong[]{0x0000001200000000UL});
        // The from-value sets for parameter and INTEGER are identical, as are the to-value pair
        // below, so either form of value leads to the same next choices.
        _parameter_in_forparams1427 = new BitSet(new ulong[]{0x0000000000000000UL,0x0000000000000040UL});
        _INTEGER_in_forparams1431 = new BitSet(new ulong[]{0x0000000000000000UL,0x0000000000000040UL});
        _TO_in_forparams1435 = new BitSet(new ulong[]{0x0000001200000000UL});
        _parameter_in_forparams1439 = new BitSet(new ulong[]{0x8000000000400000UL});
        _INTEGER_in_forparams1443 = new BitSet(new ulong[]{0x8000000000400000UL});
        _stepfor_in_forparams1447 = new BitSet(new ulong[]{0x0000000000400000UL});
        _ENDLINE_in_forparams1450 = new BitSet(new ulong[]{0x0000000000000002UL});
        _STEP_in_stepfor1462 = new BitSet(new ulong[]{0x0000001000000000UL});
        _INTEGER_in_stepfor1465 = new BitSet(new ulong[]{0x0000000000000002UL});
        _value_in_numericalexpression1475 = new BitSet(new ulong[]{0x00020300C4000000UL});
        // The operator positions in numericalexpression and expression and the positions after ABS
        // and NOT all share this value, since each is followed by a value.
        _set_in_numericalexpression1477 = new BitSet(new ulong[]{0x0000001200000000UL});
        _value_in_numericalexpression1502 = new BitSet(new ulong[]{0x0000000000000002UL});
        // This set after the first value of an expression is the only one here with bits spread
        // over both words besides the statement sets, so it lists every position an operator may
        // take.
        _value_in_expression1512 = new BitSet(new ulong[]{0x00A21F00C4010042UL,0x0000000000004000UL});
        _set_in_expression1515 = new BitSet(new ulong[]{0x0000001200000000UL});
        _value_in_expression1576 = new BitSet(new ulong[]{0x0000000000000002UL});
        _ABS_in_expression1583 = new BitSet(new ulong[]{0x0000001200000000UL});
        _value_in_expression1587 = new BitSet(new ulong[]{0x0000000000000002UL});
        _NOT_in_expression1593 = new BitSet(new ulong[]{0x0000001200000000UL});
        _value_in_expression1596 = new BitSet(new ulong[]{0x0000000000000002UL});
        _INTEGER_in_value1710 = new BitSet(new ulong[]{0x0000000000000002UL});
        _parameter_in_value1715 = new BitSet(new ulong[]{0x0000000000000002UL});
        _IDENT_in_parameter1728 = new BitSet(new ulong[]{0x0000000000000002UL});
      }
    }
    #endregion Follow
  }
}
