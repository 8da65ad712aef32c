namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    /// <summary>
    /// Implements constants related to EZ-SQ language
    /// </summary>
    public static class EzSQConstants
    {
        /// <summary>
        /// Addition symbol
        /// </summary>
        public const string Plus = "+";

        /// <summary>
        /// Subtraction symbol
        /// </summary>
        public const string Minus = "-";

        /// <summary>
        /// Division symbol
        /// </summary>
        public const string Div = "/";

        /// <summary>
        /// Multiplication symbol
        /// </summary>
        public const string Mult = "*";

        /// <summary>
        /// Equal
        /// </summary>
        public const string Equal = "=";

        /// <summary>
        /// Wait token
        /// </summary>
        public const string Wait = "WaitTime";

        /// <summary>
        /// Wait condition token
        /// </summary>
        public const string WaitCondition = "WaitCond";

        /// <summary>
        /// Mod symbol
        /// </summary>
        public const string Mod = "Mod";

        /// <summary>
        /// Absolute symbol
        /// </summary>
        public const string Abs = "Abs";

        /// <summary>
        /// Logical and
        /// </summary>
        public const string And = "And";

        /// <summary>
        /// Logical or
        /// </summary>
        public const string Or = "Or";

        /// <summary>
        /// Logical xor
        /// </summary>
        public const string XOr = "XOr";

        /// <summary>
        /// Not operation
        /// </summary>
        public const string Not = "Not";

        /// <summary>
        /// Delay token
        /// </summary>
        public const string Delay = "Delay";

        /// <summary>
        /// Timer set token
        /// </summary>
        public const string TimerSet = "TimerSet";

        /// <summary>
        /// Timer off token
        /// </summary>
        public const string TimerOff = "TimerOff";

        /// <summary>
        /// ChgParam token
        /// </summary>
        public const string ChgParam = "ChgParam";

        /// <summary>
        /// MonParam Token
        /// </summary>
        public const string MonParam = "MonParam";

        /// <summary>
        /// EepWrite Token
        /// </summary>
        public const string EepWrt = "EepWrt";

        /// <summary>
        /// Stop Token
        /// </summary>
        public const string Stop = "Stop";

        /// <summary>
        /// Trip Token
        /// </summary>
        public const string Trip = "Trip";

        /// <summary>
        /// RtcSet token
        /// </summary>
        public const string RtcSet = "RtcSet";

        /// <summary>
        /// Sub token
        /// </summary>
        public const string Sub = "Sub";

        /// <summary>
        /// EndSub Token
        /// </summary>
        public const string EndSub = "EndSub";

        /// <summary>
        /// Call token
        /// </summary>
        public const string Call = "Call";

        /// <summary>
        /// SetFreq token
        /// </summary>
        public const string SetFreq = "SetFreq";

        /// <summary>
        /// Accel token
        /// </summary>
        public const string Accel = "Accel";

        /// <summary>
        /// Decel token
        /// </summary>
        public const string Decel = "Decel";

        /// <summary>
        /// RunFw Token
        /// </summary>
        public const string RunFw = "RunFw";

        /// <summary>
        /// Case Token
        /// </summary>
        public const string Case = "Case";

        /// <summary>
        /// Case else token
        /// </summary>
        public const string CaseElse = "CaseElse";

        /// <summary>
        /// Select token
        /// </summary>
        public const string EndSelect = "EndSelect";

        /// <summary>
        /// Select token
        /// </summary>
        public const string Select = "Select";

        /// <summary>
        /// RunRv Token
        /// </summary>
        public const string RunRv = "RunRv";

        /// <summary>
        /// Entry Token
        /// </summary>
        public const string Entry = "Entry";

        /// <summary>
        /// End Token
        /// </summary>
        public const string End = "End";

        /// <summary>
        /// Goto Token
        /// </summary>
        public const string GoTo = "GoTo";

        /// <summary>
        /// OnTrip Token
        /// </summary>
        public const string OnTrip = "OnTrip";

        /// <summary>
        /// If
        /// </summary>
        public const string If = "If";

        /// <summary>
        /// Ifs
        /// </summary>
        public const string Ifs = "Ifs";

        /// <summary>
        /// Then
        /// </summary>
        public const string Then = "Then";

        /// <summary>
        /// Else
        /// </summary>
        public const string Else = "Else";

        /// <summary>
        /// EndIf
        /// </summary>
        public const string EndIf = "EndIf";

        /// <summary>
        /// Label
        /// </summary>
        public const string Label = "Label";

        /// <summary>
        /// VarXi
        /// </summary>
        public const string VarXi = "var=Xi";

        /// <summary>
        /// VarXw
        /// </summary>
        public const string VarXw = "var=Xw";

        /// <summary>
        /// Yivalue
        /// </summary>
        public const string Yivalue = "Yi=value";

        /// <summary>
        /// Ywvalue
        /// </summary>
        public const string Ywvalue = "Yw=value";

        /// <summary>
        /// Funcvalue
        /// </summary>
        public const string Funcvalue = "func=value";

        /// <summary>
        /// Varfunc
        /// </summary>
        public const string Varfunc = "var=func";

        /// <summary>
        /// UBwvalue
        /// </summary>
        public const string UBwvalue = "UBw=value";

        /// <summary>
        /// UBivalue
        /// </summary>
        public const string UBivalue = "UBi=value";

        /// <summary>
        /// VarUBi
        /// </summary>
        public const string VarUBi = "var=UBi";

        /// <summary>
        /// VarUBw
        /// </summary>
        public const string VarUBw = "var=UBw";

        /// <summary>
        /// For
        /// </summary>
        public const string For = "For";

        /// <summary>
        /// Next
        /// </summary>
        public const string Next = "Next";

        /// <summary>
        /// While
        /// </summary>
        public const string While = "While";

        /// <summary>
        /// Wend
        /// </summary>
        public const string Wend = "Wend";

        /// <summary>
        /// Until
        /// </summary>
        public const string Until = "Until";

        /// <summary>
        /// Loop
        /// </summary>
        public const string Loop = "Loop";

        /// <summary>
        /// Inc
        /// </summary>
        public const string Inc = "Inc";

        /// <summary>
        /// Dec
        /// </summary>
        public const string Dec = "Dec";
    }
}
