/*
 * Evaluate conditions whose operands are parameter names with a dash and a dot, looked up in the
 * dictionary: 200 >= 100 and 1.5 == 1.5 hold, while 200 < 100 or 1.5 != 1.5 does not.
 */
namespace Core.Tests
{
	using System.Collections.Generic;
	using Omron.Drives.JScriptParser;
	using Xunit;

	public class JScriptParserTests
	{
		[Fact]
		public void ConditionalSentenceIsEvaluatedWithTheParameterValues()
		{
			var engine = new JScriptParserEngine();
			var parameters = new Dictionary<string, double> { { "P1-0.5", 200 }, { "P1-0.6", 1.5 } };

			Assert.True(engine.EvaluateConditionalSentence("P1-0.5 >= 100 && P1-0.6 == 1.5", parameters));
			Assert.False(engine.EvaluateConditionalSentence("P1-0.5 < 100 || P1-0.6 != 1.5", parameters));
		}
	}
}
