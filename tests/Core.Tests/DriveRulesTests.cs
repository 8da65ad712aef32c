/*
 * Run the rule script engine end to end. RuleParameter supplies an index, value, limits and rule
 * text joined into one script, Engine registers the parameters, and Compile builds them and fills
 * the dependency lists. Create turns the compiled assembly into DriveRules, whose Validate runs
 * one parameter's rule against those same objects. Rules read, set and call other parameters by
 * index, so the assertions read results straight from the RuleParameter instances. One test runs
 * Compile on a worker task with a timeout to catch rules that call each other, and another counts
 * LeaveRule calls through an interceptor.
 */
namespace Core.Tests
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading.Tasks;
	using Omron.Drives.Scripting;
	using Xunit;

	/// <summary>
	/// The drive rules compile through Mono's VBCodeProvider, which runs `vbnc` from the PATH
	/// (stubs/vbnc/install.sh puts it there).
	/// </summary>
	public class DriveRulesTests
	{
		/// <summary>
		/// A parameter as the catalog gives it to the script engine: index, limits, value and rule text.
		/// </summary>
		private class RuleParameter : IScriptParameter
		{
			public RuleParameter(string index, double value, double max, params string[] rule)
			{
				Index = index;
				Value = value;
				Max = max;
				Script = rule.Length == 0 ? null : string.Join("\r\n", rule);
			}

			public string Index { get; private set; }
			/// <summary>
			/// These three lists start empty and are filled by the engine during Compile.
			/// </summary>
			public ICollection<string> AffectedParameters { get; } = new List<string>();
			public ICollection<string> DependentParameters { get; } = new List<string>();
			public ICollection<string> CalledParameters { get; } = new List<string>();
			public string Script { get; set; }
			public double Value { get; set; }
			public double OldValue { get; set; }
			public string Signal { get; set; }
			public double Min { get; set; }
			public double Max { get; set; }
			public double Precision { get; set; }
			public double Default { get; set; }
			public int UnitsID { get; set; }
			public bool ReadOnly { get; set; }
			public bool IsValid { get; set; }
			public bool Enabled { get; set; }
			public bool Hidden { get; set; }
			public bool UseDisplayScale { get; set; }

			/// <summary>
			/// Scales Value only; Min and Max are left unchanged.
			/// </summary>
			public void ApplyUnitsFactor(double factor)
			{
				Value *= factor;
			}
		}

		/// <summary>
		/// Counts the rules that were left.
		/// </summary>
		private class LeaveCounter : IScriptInterceptor
		{
			/// <summary>
			/// Incremented once per LeaveRule; the enter and assign hooks do nothing.
			/// </summary>
			public int Left { get; private set; }

			public void EnterRule(IScriptParameter parameter)
			{
			}

			public void Assign(IScriptParameter parameter, string propertyName)
			{
			}

			public void LeaveRule(IScriptParameter parameter)
			{
				Left++;
			}
		}

		/// <summary>
		/// Parameters are added in the order given, and Compile is called afterwards.
		/// </summary>
		private static ScriptEngine Engine(params IScriptParameter[] parameters)
		{
			var engine = new ScriptEngine();
			foreach (var parameter in parameters)
			{
				engine.Parameters.Add(parameter);
			}

			return engine;
		}

		[Fact]
		public void RulesCompileAndALimitRuleClampsTheCalledParameter()
		{
			var speed = new RuleParameter("1.1", 150, 1000,
				"SUB RULE",
				"IF VAL 1.1.VALUE > 100 THEN",
				"SET 1.2.MAX := 50",
				"ELSE",
				"SET 1.2.MAX := 200",
				"ENDIF",
				"CALL 1.2",
				"ENDSUB");
			var limit = new RuleParameter("1.2", 120, 200,
				"SUB RULE",
				"IF VAL 1.2.VALUE > VAL 1.2.MAX THEN",
				"SET 1.2.VALUE := VAL 1.2.MAX",
				"ENDIF",
				"ENDSUB");
			var mode = new RuleParameter("1.3", 0, 1,
				"SUB RULE",
				"SET 1.3.ENABLED := VAL 1.1.VALUE > 0",
				"CALL 1.1",
				"ENDSUB");
			var plain = new RuleParameter("1.4", 7, 10);

			using (var engine = Engine(speed, limit, mode, plain))
			{
				ScriptCompilerResults results = engine.Compile();
				Assert.True(results.Success, string.Join("; ", results.Errors.Select(e => e.ErrorNumber + " " + e.ErrorText)));

				// CALL chains give the transitive dependencies, and their inverse.
				Assert.Equal(new[] { "1.1", "1.2", "1.3" }, mode.DependentParameters.OrderBy(i => i));
				// Only 1.3 calls 1.1, while 1.2 is reached from 1.1 directly and from 1.3 through
				// 1.1; 1.4 has no rule and appears in none of the checked lists.
				Assert.Equal(new[] { "1.3" }, speed.AffectedParameters);
				Assert.Equal(new[] { "1.1", "1.3" }, limit.AffectedParameters.OrderBy(i => i));

				DriveRules rules = engine.Create(results.CompiledAssembly);
				// Trace: 1.3 sets its Enabled from 1.1's value (150 > 0), then calls 1.1; since
				// 150 > 100, that rule sets 1.2's Max to 50 and calls 1.2, which clamps 120 down
				// to 50.
				rules.Validate("1.3");

				Assert.True(mode.Enabled);
				Assert.Equal(50, limit.Max);
				Assert.Equal(50, limit.Value);
				// GetParameter hands back the registered object itself.
				Assert.Same(limit, rules.GetParameter("1.2"));
			}
		}

		[Fact]
		public void ARuleThatDoesNotCompileIsDroppedAndReportedAgainstItsParameter()
		{
			var broken = new RuleParameter("1.1", 5, 10,
				"SUB RULE",
				"SET 1.1.MAX := UNDECLAREDNAME",
				"ENDSUB");
			var limit = new RuleParameter("1.2", 120, 100,
				"SUB RULE",
				"IF VAL 1.2.VALUE > VAL 1.2.MAX THEN",
				"SET 1.2.VALUE := VAL 1.2.MAX",
				"ENDIF",
				"ENDSUB");

			using (var engine = Engine(broken, limit))
			{
				ScriptCompilerResults results = engine.Compile();

				ScriptCompilerError error = Assert.Single(results.Errors);
				Assert.Same(broken, error.Parameter);
				Assert.Equal("BC30451", error.ErrorNumber);
				Assert.Equal(2, error.Line);
				// Success stays true because the failing rule is dropped and the others still
				// compile.
				Assert.True(results.Success);

				DriveRules rules = engine.Create(results.CompiledAssembly);
				// Validating the dropped rule leaves 1.1's Max at 10, and 1.2's rule still clamps
				// 120 to its Max of 100.
				rules.Validate("1.1");
				rules.Validate("1.2");
				Assert.Equal(10, broken.Max);
				Assert.Equal(100, limit.Value);
			}
		}

		[Fact]
		public void RulesThatCallEachOtherStillFinishCompiling()
		{
			var first = new RuleParameter("1.1", 5, 10,
				"SUB RULE",
				"CALL 1.2",
				"ENDSUB");
			var second = new RuleParameter("1.2", 5, 10,
				"SUB RULE",
				"CALL 1.1",
				"ENDSUB");

			using (var engine = Engine(first, second))
			{
				// Compile runs on a worker task, so rules that call each other and never finish
				// fail the test after two minutes instead of hanging it.
				Task<ScriptCompilerResults> compile = Task.Run(() => engine.Compile());

				Assert.True(compile.Wait(TimeSpan.FromMinutes(2)), "Compile did not return.");
				Assert.True(compile.Result.Success);
			}
		}

		[Fact]
		public void ARuleWithoutEndSubCompilesWithAnInterceptor()
		{
			// Neither script ends with ENDSUB, and both are expected to compile and run.
			var limit = new RuleParameter("1.1", 5, 10,
				"SUB RULE",
				"IF VAL 1.1.VALUE > 1 THEN",
				"SET 1.1.MAX := 8",
				"ENDIF");
			var fixedMax = new RuleParameter("1.2", 5, 10,
				"SUB RULE",
				"SET 1.2.MAX := 9");
			var interceptor = new LeaveCounter();

			using (var engine = Engine(limit, fixedMax))
			{
				engine.Interceptor = interceptor;
				ScriptCompilerResults results = engine.Compile();
				Assert.Empty(results.Errors);

				DriveRules rules = engine.Create(results.CompiledAssembly);
				// Trace: 5 > 1 sets 1.1's Max to 8, 1.2 sets its Max to 9, and each of the two
				// Validate calls ends in one LeaveRule, giving 2.
				rules.Validate("1.1");
				rules.Validate("1.2");

				Assert.Equal(8, limit.Max);
				Assert.Equal(9, fixedMax.Max);
				Assert.Equal(2, interceptor.Left);
			}
		}
	}
}
