namespace Omron.Drives.JScriptParser
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Microsoft.JScript;
    using Microsoft.JScript.Vsa;

    /// <summary>
    /// Implements Omron.Drives.JScriptParser Engine.
    /// </summary>
    public class JScriptParserEngine : INeedEngine
    {
        /// <summary>
        /// Gets or sets Vsa Engine
        /// </summary>
        private VsaEngine vsaEngine;

        /// <summary>
        /// Replaces the conversion script's parameter index by it's value.
        /// </summary>
        /// <param name="script">The script.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>
        /// String with values of parameter
        /// </returns>
        public static string ReplaceConversionScriptParameterIndexByItsValue(string script, Dictionary<string, double> parameters)
        {
            // Only keys containing both "-" and "." are substituted. The script is upper-cased
            // first, so the result is all upper case. For example, key "1-2.3" with value 0.5
            // turns "VAL SOURCE1-2.3.VALUE" into "0.5", with invariant culture keeping "." as the
            // decimal point.
            return parameters.Where(parameter => parameter.Key.Contains("-") && parameter.Key.Contains(".")).Aggregate(script.ToUpper(CultureInfo.InvariantCulture), (current, parameter) => current.Replace("VAL SOURCE" + parameter.Key.ToUpper(CultureInfo.InvariantCulture) + ".VALUE", parameter.Value.ToString(CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Replaces the conversion script parameter index by alias.
        /// </summary>
        /// <param name="script">The script.</param>
        /// <param name="targetParameter">The target parameter.</param>
        /// <param name="alias">The alias.</param>
        /// <returns>
        /// Scrip with alias replaced.
        /// </returns>
        public static string ReplaceConversionScriptParameterIndexByAlias(string script, string targetParameter, string alias)
        {
            // The target name is upper-cased to match the upper-cased script, but the alias is
            // inserted as given.
            string scriptWithTargetAlias = script.ToUpper(CultureInfo.InvariantCulture).Replace("TARGET" + targetParameter.ToUpper(CultureInfo.InvariantCulture), "TARGET" + alias);
            return scriptWithTargetAlias.Replace("CONVERT_" + targetParameter.ToUpper(CultureInfo.InvariantCulture), "CONVERT_" + alias);
        }

        /// <summary>
        /// Evaluates the conditional sentence.
        /// </summary>
        /// <param name="question">The question.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>
        /// Evaluated Sentence.
        /// </returns>
        public bool EvaluateConditionalSentence(string question, Dictionary<string, double> parameters)
        {
            bool returnValue = false;
            foreach (KeyValuePair<string, double> parameter in parameters)
            {
                // This is a plain, case-sensitive text substitution done in dictionary order, so a
                // key contained within another key also matches inside it.
                question = question.Replace(parameter.Key, parameter.Value.ToString(CultureInfo.InvariantCulture));
            }

            // Doubled braces escape the format string. The expression is returned from a function
            // so that the call's value is the result.
            string body = string.Format(CultureInfo.InvariantCulture, "function exec()\n{{\nreturn {0};}}\nexec();", question);

            // The unboxing cast throws if the expression does not yield a boolean.
            returnValue = (bool)Eval.JScriptEvaluate(body, this.GetEngine());

            return returnValue;
        }

        /// <summary>
        /// gets engine
        /// </summary>
        /// <returns>Vsa Engine</returns>
        public VsaEngine GetEngine()
        {
            // The engine is created once and reused until SetEngine replaces it.
            this.vsaEngine = this.vsaEngine ?? VsaEngine.CreateEngineWithType(this.GetType().TypeHandle);
            return this.vsaEngine;
        }

        /// <summary>
        /// sets engine
        /// </summary>
        /// <param name="engine">Vsa Engine</param>
        public void SetEngine(VsaEngine engine)
        {
            this.vsaEngine = engine;
        }
    }
}
