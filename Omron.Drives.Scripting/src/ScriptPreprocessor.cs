/*
 * Rewrites one parameter's rule text, written in a shorthand with SET, VAL, LSET, LVAL, LOCAL,
 * CALL and cast forms, into a Visual Basic Sub named VALIDATE_ plus the converted index. Along the
 * way it records generated names in Names, and it fills the parameter's DependentParameters and
 * CalledParameters lists. Process upper-cases the whole script first, so every pattern and every
 * inserted keyword works on upper-case text. The passes run in a fixed order, because several of
 * them match text that others remove or produce. With SupportInterceptor on, ENTERRULE, ASSIGN and
 * LEAVERULE calls on the __INTERCEPTOR field are woven in. ProcessGlobalScript appends that
 * field's declaration and the members shared by all rules.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Omron.Drives.Scripting
{
    internal class ScriptPreprocessor
    {
        private delegate string ScriptPreprocessorDelegate(Match match);

        /// <summary>
        /// Local names allow letters, digits, '#' and '_'. Parameter names also allow '-',
        /// brackets, '.' and ':', which ConvertIndexName later rewrites.
        /// </summary>
        private const string LocalVariableName = @"[a-zA-Z0-9#_]+";
        private const string VariableName = @"[a-zA-Z0-9_#\-\[\].:]+";

        /// <summary>
        /// Group 1 captures the called parameter's name exactly as written after CALL.
        /// </summary>
        private readonly Regex callRegex = new Regex(@"CALL[ ]+(" + VariableName + @")", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.ECMAScript | RegexOptions.CultureInvariant);

        /// <summary>
        /// Matches a cast such as (FLOAT1) before NAME.PROPERTY. The named groups carry the cast,
        /// the parameter and the property.
        /// </summary>
        private readonly Regex castRegex
            = new Regex(@"\((?<cast>INT|FLOAT1|FLOAT2)\)[ ]*" +
                "(?<var>" + VariableName + @")[.]" +
                "(?<prop>MIN|MAX|DEFAULT|VALUE|OLDVALUE|UNITSFACTOR)",
                RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.ECMAScript | RegexOptions.CultureInvariant);

        private readonly Regex localRegex
            = new Regex(@"LOCAL[ ]+(" + LocalVariableName + ")", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.ECMAScript | RegexOptions.CultureInvariant);

        private readonly Regex localSetValRegex
            = new Regex(@"(LSET|LVAL)[ ]+(?<var>" + VariableName + @")[.]" +
                                        "(?<prop>MIN|MAX|DEFAULT|VALUE|OLDVALUE|PRECISION|UNITSID|SIGNAL|READONLY|ISVALID|HIDDEN|ENABLED|USEDISPLAYSCALE)",
                        RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.ECMAScript | RegexOptions.CultureInvariant);

        /// <summary>
        /// Matches an assignment to an m_ field property through the end of its line, plus any
        /// following whitespace with the line break. InsertAfter therefore places its text after
        /// the whole statement. IgnoreCase lets the lower-case m_ inserted by the SET/VAL pass
        /// match.
        /// </summary>
        private readonly Regex setInterceptRegex
            = new Regex(@"m_+(?<var>" + VariableName + @")[.]" +
                                        "(?<prop>MIN|MAX|DEFAULT|VALUE|OLDVALUE|PRECISION|UNITSID|SIGNAL|READONLY|ISVALID|HIDDEN|ENABLED|USEDISPLAYSCALE)" +
                         @"[ ]*:=[ ]*[^\r\n]*\s*",
                         RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.ECMAScript | RegexOptions.CultureInvariant);

        /// <summary>
        /// The op group keeps SET and VAL apart; only SET targets are recorded as dependencies.
        /// </summary>
        private readonly Regex setValRegex
            = new Regex(@"(?<op>SET|VAL)[ ]+(?<var>" + VariableName + @")[.]" +
                                        "(?<prop>MIN|MAX|DEFAULT|VALUE|OLDVALUE|PRECISION|UNITSID|SIGNAL|READONLY|ISVALID|HIDDEN|ENABLED|USEDISPLAYSCALE)",
                        RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.ECMAScript | RegexOptions.CultureInvariant);

        /// <summary>
        /// Matches SET X.SIGNAL = VAL Y.SIGNAL followed by + or - and an argument, up to a CRLF
        /// pair. A line ending in a bare LF, or at the end of the text, is not matched.
        /// </summary>
        private readonly Regex signalRegex = new Regex(@"SET[ ]+(?<var>" + VariableName + @")[.]SIGNAL[ ]*:?=[ ]*VAL[ ]+(?<arg1>" + VariableName + @")[.]SIGNAL" +
                                                      @"[ ]*(?<op>[+]|[-])[ ]*(?<arg2>[a-zA-Z0-9"" ,\-]*)" + "\r\n",
                                                       RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.ECMAScript | RegexOptions.CultureInvariant);

        /// <summary>
        /// The value group takes the rest of the line after := as the argument for
        /// APPLYUNITSFACTOR.
        /// </summary>
        private readonly Regex unitFactorRegex
            = new Regex(@"SET[ ]+(?<var>" + VariableName + @")[.]" + "UNITSFACTOR[ ]*:=[ ]*(?<value>[^\n\r]+)",
                        RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.ECMAScript | RegexOptions.CultureInvariant);

        /// <summary>
        /// Without the Multiline option, ^ anchors to the start of the text. Only a SUB line at the
        /// very start, after optional whitespace, can match, and its whole line gives way to the
        /// generated header.
        /// </summary>
        private readonly Regex subDeclRegex = new Regex(@"^\s*SUB\s+[^\n\r]+", RegexOptions.IgnoreCase | RegexOptions.Compiled
                                                                             | RegexOptions.ECMAScript | RegexOptions.CultureInvariant);

        /// <summary>
        /// Maps generated identifiers back to the names written in scripts. Rules are keyed by the
        /// converted name, SET/VAL targets by m_ plus that name, and locals by _ plus the local
        /// name. A later entry for the same key overwrites the earlier one.
        /// </summary>
        private readonly Dictionary<string, string> names = new Dictionary<string, string>();

        public Dictionary<string, string> Names
        {
            get { return names; }
        }

        public bool SupportInterceptor { get; set; }

        /// <summary>
        /// Example: index "P1.2" gives "Public m_P1PT2 AS IScriptParameter".
        /// </summary>
        public static string ProcessDefineParameter(IScriptParameter par)
        {
            if (par == null)
            {
                throw new ArgumentNullException("par", "par cannot be null.");
            }

            return "Public m_" + ScriptHelper.ConvertIndexName(par.Index) + " AS IScriptParameter";
        }

        public string Process(IScriptParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter", "parameter cannot be null.");
            }

            string index = parameter.Index;
            // Every later match sees upper-case keywords. String literals written in the rule are
            // upper-cased too.
            string script = parameter.Script.ToUpper(CultureInfo.InvariantCulture);
            string name = String.Empty;

            name = ScriptHelper.ConvertIndexName(index);

            string beginText = "SUB VALIDATE_" + name;

            if (SupportInterceptor)
            {
                // ENTERRULE goes on the line right after the Sub header, so it runs before any
                // rule code.
                beginText += Environment.NewLine + "__INTERCEPTOR.ENTERRULE(ME.m_" + name + ")";
            }

            // A count of 1 replaces at most one header. If the script does not begin with a SUB
            // line, no VALIDATE_ header is written.
            script = subDeclRegex.Replace(script, beginText, 1);
            Names[name] = index;

            // Locals go first so LSET and LVAL are consumed before the SET/VAL pass. That pattern
            // has no word boundary and would otherwise match the SET or VAL inside them.
            ProcessLocalParametersScript(ref script);
            // The SIGNAL pass runs before the SET/VAL pass, because its pattern needs the SET and
            // VAL keywords that pass drops.
            ProcessParameterSignalScript(ref script);
            ProcessParameterUnitFactorScript(parameter, ref script);
            ProcessSetValParametersScript(parameter, ref script);

            if (SupportInterceptor)
            {
                // Runs after SET/VAL rewriting, since setInterceptRegex looks for the m_ names
                // that pass produces.
                ProcessInterceptorParametersScript(ref script);
            }

            ProcessCallParameterScript(parameter, ref script);
            ProcessCastScript(ref script);

            StringBuilder builder = new StringBuilder(script);
            // These replacements apply anywhere in the text, string literals included. ':='
            // becomes '=' only after every pattern that expects ':=' has run, including the ':='
            // the SIGNAL pass emits.
            builder.Replace("ENDSUB", "END SUB");
            builder.Replace("ENDIF", "END IF");
            builder.Replace(":=", "=");

            if (SupportInterceptor)
            {
                name = ScriptHelper.ConvertIndexName(parameter.Index);
                beginText = "__INTERCEPTOR.LEAVERULE(ME.m_" + name + ")" + Environment.NewLine + "END SUB";
                // Every END SUB, including those just produced from ENDSUB, gets the LEAVERULE
                // call in front of it.
                builder.Replace("END SUB", beginText);
            }

            // Trailing whitespace is trimmed so the check below can test the very end of the text.
            script = builder.ToString().TrimEnd(new char[] { '\n', '\r', ' ', '\t' });
            // If the rule has no closing END SUB, one is added. With the interceptor on, the
            // LEAVERULE text built above is appended on a new line.
            var endSubRegex = new Regex(@"END[ ]*SUB\s*\r?$");

            // Only the end of the text is checked, so an END SUB earlier in the script does not
            // prevent one being added.
            if (!endSubRegex.IsMatch(script))
            {
                script += SupportInterceptor
                              ? Environment.NewLine + beginText
                              : Environment.NewLine + "END SUB";
            }

            return script;
        }

        /// <summary>
        /// Appends the members shared by all rules: the interceptor field when enabled, and the
        /// manager field. RESETTODEFAULTS calls ResetToDefaults(TRUE) only when the manager is set,
        /// and ISADVANCED always returns true.
        /// </summary>
        public void ProcessGlobalScript(ICollection<IScriptParameter> parameters, StringBuilder script)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException("parameters", "parameters cannot be null.");
            }

            if (script == null)
            {
                throw new ArgumentNullException("script", "script cannot be null.");
            }

            var name = String.Empty;

            if (SupportInterceptor)
            {
                script.AppendLine("Public DIM __INTERCEPTOR AS IScriptInterceptor");
            }

            script.AppendLine(String.Format(CultureInfo.InvariantCulture, "Public DIM {0} AS IScriptManager", ScriptConstants.ParameterManagerVariable));
            script.AppendLine("SUB RESETTODEFAULTS");
            script.AppendLine(String.Format(CultureInfo.InvariantCulture, "IF NOT ME.{0} IS Nothing THEN", ScriptConstants.ParameterManagerVariable));
            script.AppendLine(String.Format(CultureInfo.InvariantCulture, "ME.{0}.ResetToDefaults(TRUE)", ScriptConstants.ParameterManagerVariable));
            script.AppendLine(String.Format(CultureInfo.InvariantCulture, "END IF"));
            script.AppendLine("END SUB");
            script.AppendLine("FUNCTION ISADVANCED AS BOOLEAN");
            script.AppendLine("RETURN TRUE");
            script.AppendLine("END FUNCTION");

            //include the Empty scripts
            foreach (IScriptParameter par in parameters)
            {
                // A parameter with a null or empty script still gets an empty VALIDATE_ Sub, so a
                // CALL naming it has a target.
                if (String.IsNullOrEmpty(par.Script))
                {
                    name = ScriptHelper.ConvertIndexName(par.Index);
                    script.AppendLine("SUB VALIDATE_" + name + Environment.NewLine + "END SUB");
                }
            }
        }

        /// <summary>Inserts a text of the regex capture with in the script using the given
        /// process delegate.
        /// </summary>
        private static void InsertAfter(Regex regex, ref string script, ScriptPreprocessorDelegate process)
        {
            if (regex == null)
            {
                throw new ArgumentNullException("regex", "regex cannot be null.");
            }

            if (process == null)
            {
                throw new ArgumentNullException("process", "process cannot be null.");
            }

            // Matches are found on the script as it stands before any insertion, and the local
            // string is replaced on each step.
            MatchCollection matches = regex.Matches(script);
            // offset tracks how far earlier insertions have shifted the text. Example: a first
            // insertion of 30 characters moves the second match's end 30 places right.
            int offset = 0;
            string text = String.Empty;

            foreach (Match match in matches)
            {
                text = process.Invoke(match);

                script = script.Insert(match.Index + offset + match.Length, text);
                offset += text.Length;
            }
        }

        /// <summary>Replace the text of the regex capture with in the script using the given
        /// process delegate.
        /// </summary>
        private static void Replace(Regex regex, ref string script, ScriptPreprocessorDelegate process)
        {
            if (regex == null)
            {
                throw new ArgumentNullException("regex", "regex cannot be null.");
            }

            if (process == null)
            {
                throw new ArgumentNullException("process", "process cannot be null.");
            }

            int offset = 0;
            string text = String.Empty;
            MatchCollection matches = regex.Matches(script);

            foreach (Match match in matches)
            {
                text = process.Invoke(match);

                script = script.Remove(match.Index + offset, match.Length);
                script = script.Insert(match.Index + offset, text);
                // offset grows by the length difference; replacing a 10-character match with 14
                // characters shifts later matches by 4.
                offset += text.Length - match.Length;
            }
        }

        private void ProcessLocalParametersScript(ref string script)
        {
            string property = String.Empty;
            string parName = String.Empty;

            //LOCAL
            script = localRegex.Replace(script, @"DIM _$1 AS " + ScriptConstants.ParameterType + " = NEW " + ScriptConstants.LocalParameterType);
            //LSET or LVAL
            ScriptPreprocessorDelegate parVarProcess = delegate(Match match)
            {
                parName = match.Groups["var"].Value;
                property = match.Groups["prop"].Value;
                Names[ScriptConstants.LocalParameterPrefix + parName] = parName;

                // LSET X.VALUE and LVAL X.VALUE both become _X.VALUE. The local name is used as
                // written, without ConvertIndexName.
                return ScriptConstants.LocalParameterPrefix + parName + "." + property;
            };

            Replace(localSetValRegex, ref script, parVarProcess);
        }

        private void ProcessParameterUnitFactorScript(IScriptParameter parameter, ref string script)
        {
            string index = String.Empty;
            string parName = String.Empty;
            string newText = String.Empty;
            string value = String.Empty;

            ScriptPreprocessorDelegate parVarProcess = delegate(Match match)
                                                       {
                                                           index = match.Groups["var"].Value;
                                                           parName = ScriptConstants.ParameterPrefix +
                                                                     ScriptHelper.ConvertIndexName(index);
                                                           value = match.Groups["value"].Value;
                                                           // Example: SET P1.UNITSFACTOR := 2 becomes
                                                           // m_P1.APPLYUNITSFACTOR(2), followed by an ASSIGN of
                                                           // UNITSFACTOR when interceptors are on.
                                                           newText = parName + ".APPLYUNITSFACTOR(" + value + ")";

                                                           if (SupportInterceptor)
                                                           {
                                                               newText += Environment.NewLine + "__INTERCEPTOR.ASSIGN(ME." + parName + ", \"UNITSFACTOR\")";
                                                           }

                                                           // The target is recorded upper-cased and without
                                                           // brackets, as in the SET pass: "P[1]" is stored as
                                                           // "P1".
                                                           index = index.ToUpper(CultureInfo.InvariantCulture).Replace("[", String.Empty).Replace("]", String.Empty);

                                                           if (!parameter.DependentParameters.Contains(index))
                                                           {
                                                               parameter.DependentParameters.Add(index);
                                                           }

                                                           return newText;
                                                       };

            Replace(unitFactorRegex, ref script, parVarProcess);
        }

        private void ProcessParameterSignalScript(ref string script)
        {
            string parName;
            string operation;
            string parArgument;
            string value;
            string newText = String.Empty;

            ScriptPreprocessorDelegate parVarProcess = delegate(Match match)
                                                                {
                                                                    parName = match.Groups["var"].Value;
                                                                    parName = ScriptConstants.ParameterPrefix + ScriptHelper.ConvertIndexName(parName);
                                                                    parArgument = match.Groups["arg1"].Value;
                                                                    parArgument = ScriptConstants.ParameterPrefix + ScriptHelper.ConvertIndexName(parArgument);
                                                                    value = match.Groups["arg2"].Value;
                                                                    operation = match.Groups["op"].Value;

                                                                    if (operation == "+")
                                                                    {
                                                                        // + appends the argument to the source SIGNAL with
                                                                        // '&', and - removes it with String.Replace.
                                                                        // Example: SET P1.SIGNAL = VAL P2.SIGNAL + "X"
                                                                        // becomes m_P1.SIGNAL := m_P2.SIGNAL & "X". The
                                                                        // trailing newline replaces the CRLF the match
                                                                        // consumed.
                                                                        newText = parName + ".SIGNAL := "
                                                                                  + parArgument + ".SIGNAL & " + value + Environment.NewLine;
                                                                    }
                                                                    else if (operation == "-")
                                                                    {
                                                                        newText = parName + ".SIGNAL := "
                                                                                  + parArgument + ".SIGNAL.Replace(" + value + ",\"\")" + Environment.NewLine;
                                                                    }

                                                                    return newText;
                                                                };

            Replace(signalRegex, ref script, parVarProcess);
        }

        private void ProcessSetValParametersScript(IScriptParameter parameter, ref string script)
        {
            string operation = String.Empty;
            string property = String.Empty;
            string index = String.Empty;
            string parName = String.Empty;

            ScriptPreprocessorDelegate parVarProcess = delegate(Match match)
                                                       {
                                                           // Comparing with "SET" works case-sensitively
                                                           // because the script was upper-cased before this
                                                           // pass.
                                                           operation = match.Groups["op"].Value;
                                                           index = match.Groups["var"].Value;
                                                           parName = ScriptHelper.ConvertIndexName(index);
                                                           property = match.Groups["prop"].Value;
                                                           Names[ScriptConstants.ParameterPrefix + parName] = index;

                                                           if (operation == "SET")
                                                           {
                                                               // Only SET targets become dependencies, stored
                                                               // upper-cased and without brackets; VAL reads add
                                                               // nothing.
                                                               index = index.ToUpper(CultureInfo.InvariantCulture).Replace("[", String.Empty).Replace("]", String.Empty);

                                                               if (!parameter.DependentParameters.Contains(index))
                                                               {
                                                                   parameter.DependentParameters.Add(index);
                                                               }
                                                           }

                                                           // SET P1.VALUE and VAL P1.VALUE both become
                                                           // m_P1.VALUE. With the keyword dropped, what remains
                                                           // is plain property access on the field.
                                                           return ScriptConstants.ParameterPrefix + parName + "." + property;
                                                       };

            Replace(setValRegex, ref script, parVarProcess);
        }

        private void ProcessInterceptorParametersScript(ref string script)
        {
            string index = String.Empty;
            string property = String.Empty;
            string parName = String.Empty;

            ScriptPreprocessorDelegate parVarProcess = delegate(Match match)
                                                       {
                                                           index = match.Groups["var"].Value;
                                                           parName = ScriptHelper.ConvertIndexName(index);
                                                           property = match.Groups["prop"].Value;

                                                           // The call is placed right after the whole
                                                           // assignment line, so the interceptor sees the value
                                                           // after it has been assigned; a last line with no
                                                           // line break gets one first.
                                                           return (match.Value.EndsWith("\n", StringComparison.Ordinal) ? String.Empty : Environment.NewLine)
                                                                  + "__INTERCEPTOR.ASSIGN(ME." + ScriptConstants.ParameterPrefix + parName
                                                                  + ", \"" + property + "\")" + Environment.NewLine;
                                                       };

            InsertAfter(setInterceptRegex, ref script, parVarProcess);
        }

        private void ProcessCastScript(ref string script)
        {
            string parName = String.Empty;
            string property = String.Empty;

            ScriptPreprocessorDelegate castProcess = delegate(Match match)
                                                          {
                                                              string cast = match.Groups["cast"].Value.ToUpper(CultureInfo.InvariantCulture).Trim();
                                                              int castType = 0;

                                                              // castType is the number of decimal places passed to
                                                              // MATH.ROUND: INT gives 0, FLOAT1 1, FLOAT2 2.
                                                              // Example: (FLOAT2) P1.VALUE becomes
                                                              // MATH.ROUND(m_P1.VALUE, 2).
                                                              switch (cast)
                                                              {
                                                                  case "INT":
                                                                      castType = 0;
                                                                      break;
                                                                  case "FLOAT1":
                                                                      castType = 1;
                                                                      break;
                                                                  case "FLOAT2":
                                                                      castType = 2;
                                                                      break;
                                                              }

                                                              parName = match.Groups["var"].Value;
                                                              parName = ScriptConstants.ParameterPrefix + ScriptHelper.ConvertIndexName(parName);
                                                              property = match.Groups["prop"].Value;

                                                              return "MATH.ROUND(" + parName + "." + property + ", " + castType + ")";
                                                          };

            Replace(castRegex, ref script, castProcess);
        }

        private void ProcessCallParameterScript(IScriptParameter parameter, ref string script)
        {
            string parIndex = String.Empty;
            string parName;

            ScriptPreprocessorDelegate callProcess = delegate(Match match)
                                                     {
                                                         parIndex = match.Groups[1].Value.Trim();
                                                         parName = ScriptHelper.ConvertIndexName(parIndex);

                                                         // Records each called parameter once, in the form
                                                         // written in the script without brackets, as the SET
                                                         // pass does; DependencyCalculator reads this list.
                                                         parIndex = parIndex.Replace("[", String.Empty).Replace("]", String.Empty);

                                                         if (!parameter.CalledParameters.Contains(parIndex))
                                                         {
                                                             parameter.CalledParameters.Add(parIndex);
                                                         }

                                                         // CALL P1 becomes ME.VALIDATE_P1, a direct call to
                                                         // the Sub generated for that parameter.
                                                         return "ME." + ScriptConstants.ValidatePrefix + parName;
                                                     };

            Replace(callRegex, ref script, callProcess);
        }
    }
}
