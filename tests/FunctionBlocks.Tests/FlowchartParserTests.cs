/*
 * Fake, built on RealProxy, makes interface objects whose getters answer from a dictionary; here
 * they play the block descriptor and the parse element. The test gives
 * EzSQParser.CrossedVerifications a module of two units, each holding one call block, and expects
 * exactly one result: a warning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Omron.Common.DataModel;
using Omron.Drives.FunctionBlocks;
using Omron.Drives.FunctionBlocks.Flowcharts;
using Xunit;

namespace FunctionBlocks.Tests
{
	/// <summary>
	/// The EzSQ flowchart parser's checks across the units of a program.
	/// </summary>
	public class FlowchartParserTests
	{
		/// <summary>
		/// A call descriptor with Type set and one argument descriptor of type Subroutine; every
		/// other member answers null.
		/// </summary>
		private static readonly ICABlockDescriptor Call = Fake.Create<ICABlockDescriptor>(new Dictionary<string, object>
		{
			{ "Type", BlockType.Call },
			{ "Arguments", new List<ICABlockArgumentDescriptor> { Fake.Create<ICABlockArgumentDescriptor>(new Dictionary<string, object> { { "Type", BlockArgumentType.Subroutine } }) } },
		});

		private static ProgramUnit Unit(int number, int parent, int calls)
		{
			ProgramUnit unit = new ProgramUnit { UnitNumber = number, ParentUnitNumber = parent, IsSubroutine = parent != 0, Name = "Unit" + number };
			AtomicBlock call = new AtomicBlock("call", Call, 0);
			call.Arguments.Add(new BlockArgument { Descriptor = Call.Arguments.Single(), CurrentValue = calls });
			unit.Blocks.Add(call);
			return unit;
		}

		[Fact]
		public void ASubroutineCallingItselfIsOnlyWarnedAbout()
		{
			Module module = new Module();
			// Unit 1, whose parent is 0 so it is not a subroutine, calls unit 2; unit 2, a
			// subroutine of unit 1, calls unit 2 itself.
			module.Units.Add(Unit(1, 0, 2));
			module.Units.Add(Unit(2, 1, 2));
			ICAFlowchartParseElement element = Fake.Create<ICAFlowchartParseElement>(new Dictionary<string, object>());

			// The lambda returns the same empty element for any unit number.
			ICollection<ICACompilationResult> results = new EzSQParser().CrossedVerifications(module, unitNumber => element);

			Assert.Equal(SeverityType.Warning, results.Single().Severity);
		}
	}

	/// <summary>
	/// An interface whose properties give the values of a dictionary (by name) and whose other members do nothing.
	/// </summary>
	internal class Fake : RealProxy
	{
		private readonly IDictionary<string, object> values;

		private Fake(Type type, IDictionary<string, object> values)
			: base(type)
		{
			this.values = values;
		}

		internal static T Create<T>(IDictionary<string, object> values)
		{
			return (T)new Fake(typeof(T), values).GetTransparentProxy();
		}

		public override IMessage Invoke(IMessage msg)
		{
			IMethodCallMessage call = (IMethodCallMessage)msg;
			object result;
			// A getter's name loses "get_" to find its key, and a name with no key gets null.
			// Replace removes "get_" wherever it appears in the name, not only at the start, and
			// the reply carries no out arguments.
			this.values.TryGetValue(call.MethodName.Replace("get_", string.Empty), out result);
			return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
		}
	}
}
