/*
 * Tests drive programming for a catalog drive that has no core device. ProgrammableDrive holds the
 * catalog connection, and CatalogFunctions is a proxy function manager that answers from a
 * supported-function list read from the database. CreateMX2 opens the catalog only long enough to
 * find the connection, then builds the function manager from the database path. Compile runs the
 * compiler manager's pre-process and compile steps over a single-unit module and gathers both
 * result lists. The other tests cover a parse of raw code bytes, the program image date format,
 * start-word extraction and program password rules.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Omron.Common.DataModel;
using Omron.Drives;
using Omron.Drives.Catalog;
using Omron.Drives.FunctionBlocks;
using Omron.Drives.FunctionBlocks.TextEditor;
using Xunit;

namespace FunctionBlocks.Tests
{
	/// <summary>
	/// Drive programming of the catalog's MX2 (function block group 1): text compile and program passwords.
	/// </summary>
	public class FunctionBlocksTests
	{
		internal const string Program =
			"entry\n" +
			":again\n" +
			"wait 10\n" +
			"u(00) := u(01) + 1\n" +
			"goto again\n" +
			"end\n";

		/// <summary>
		/// This is the same Catalog.db beside the test binaries that the catalog and
		/// DatabaseManager both read.
		/// </summary>
		private static string Database
		{
			get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Catalog.db"); }
		}

		/// <summary>
		/// The MX2 of the catalog with its function blocks of the catalog.
		/// </summary>
		private static ProgrammableDrive CreateMX2()
		{
			// The catalog is closed before the function manager is made, because CatalogFunctions
			// reads supported functions through a DatabaseManager on the path, not through the
			// catalog.
			CatalogManager catalog = new CatalogManager(DataProviderType.SQLite, LanguageType.English);
			catalog.Database = Database;
			catalog.Open();
			catalog.CurrentZone = catalog.FindZone(ZoneType.Europe);
			catalog.GetDevices();
			ProgrammableDrive drive = new ProgrammableDrive(catalog.FindConnection("3G3MX2-AB001", "10611060", ProtocolType.USB));
			catalog.Close();
			drive.FunctionManager = CatalogFunctions.Create(drive, Database);
			return drive;
		}

		private static ICollection<ICACompilationResult> Compile(ICADevice drive, string code, out TextCompilationUnit unit)
		{
			// The compiler manager the factory picks for this drive is cast to
			// EzSQCompilerManager, so a different type throws InvalidCastException here.
			EzSQCompilerManager compiler = (EzSQCompilerManager)CodeCompilerManagerFactory.Create(drive);
			unit = new TextCompilationUnit(1, 1, code) { Name = "Task 1" };
			Module module = new Module();
			module.Units.Add(unit);
			int current;
			// Pre-process results come first and compile results are appended, so callers see the
			// errors of both steps. The out value current is not used.
			List<ICACompilationResult> results = compiler.PreProcess(module).ToList();
			results.AddRange(compiler.Compile(unit, module, 1, out current));
			return results;
		}

		[Fact]
		public void TextProgramCompilesIntoBlocks()
		{
			TextCompilationUnit unit;
			ICollection<ICACompilationResult> results = Compile(CreateMX2(), Program, out unit);

			Assert.Empty(results.Where(r => r.Severity == SeverityType.Error));
			ICAAtomicBlock[] blocks = unit.Blocks.Cast<ICAAtomicBlock>().ToArray();
			// The five blocks come from the six lines. The ":again" label attaches to the wait
			// block, and the assignment compiles to an add block.
			Assert.Equal(new[] { "entry", "wait", "add", "goto", "end" }, blocks.Select(b => b.Descriptor.Name));
			Assert.Equal("again", blocks[1].Label);
			Assert.Equal(new[] { 5.0, 0, 1, 1 }, blocks[2].Arguments.Select(a => a.CurrentValue));
			// The goto's BlockNew argument holds the block number of the labelled wait block,
			// which is how the jump target is stored.
			Assert.Equal(blocks[1].BlockNumber, blocks[3].Arguments.Single(a => a.Descriptor.Type == BlockArgumentType.BlockNew).CurrentValue);
		}

		[Fact]
		public void WrongStatementIsReportedWithItsLine()
		{
			TextCompilationUnit unit;
			ICollection<ICACompilationResult> results = Compile(CreateMX2(), Program.Replace("goto again", "goto nowhere"), out unit);

			TextCompilationResult error = results.OfType<TextCompilationResult>().Single(r => r.Severity == SeverityType.Error);
			Assert.Equal(5, error.Line);
		}

		[Fact]
		public void CodeEndingInAShortTailIsParsedUpToIt()
		{
			// Two blocks of two bytes each, then one byte too short for any block.
			ICAModule module = new GenericCodeParser(CreateMX2()).Parse(new byte[] { 1, 0, 2, 0, 0 });

			ICAProgramUnit task = module.Units.Cast<ICAProgramUnit>().Single();
			// The two full blocks are numbered 0 and 1. The one-byte tail adds no block and does
			// not stop the parse.
			Assert.Equal(new[] { 0, 1 }, task.Blocks.Cast<ICAAtomicBlock>().Select(b => b.BlockNumber));
		}

		[Fact]
		public void ProgramImageWritesADateAsYearMonthDayAndDayTime()
		{
			Omron.Drives.FunctionBlocks.Program image = new Omron.Drives.FunctionBlocks.Program();
			// The image holds ASCII digits: a four-digit year, then two digits each for month,
			// day, 24-hour hour, minute and second, with no separators.
			image.AddDate(new DateTime(2024, 3, 15, 14, 30, 5));

			Assert.Equal("20240315143005", System.Text.Encoding.ASCII.GetString(image.ToArray()));
		}

		[Fact]
		public void StartWordOfALineIsUppercasedWithOrWithoutMoreWords()
		{
			// As the two cases show, leading spaces are skipped, the first word ends at a space or
			// at the end of the text, and it comes back uppercased.
			Assert.Equal("END", TextEditorTextUtilities.StartWord("end"));
			Assert.Equal("WAIT", TextEditorTextUtilities.StartWord("  wait 10"));
		}

		[Fact]
		public void ProgramPasswordFollowsTheDriveRules()
		{
			// The password manager is built from properties initialized from this drive, and the
			// length and padding rules checked below come from them.
			DeviceDependantPropertiesInitializer properties = new DeviceDependantPropertiesInitializer();
			properties.Initialize(CreateMX2());
			ProgramPasswordManager passwords = new ProgramPasswordManager(properties, null);

			// A nine-character password is too long. "1230" is refused only for its last
			// character, since "1234", which differs only there, is accepted.
			Assert.Equal(ChangePasswordResult.TooLong, passwords.Change("123456789", false));
			Assert.Equal(ChangePasswordResult.EndsWithReservedPaddingChars, passwords.Change("1230", false));
			Assert.Equal(ChangePasswordResult.Ok, passwords.Change("1234", false));
			// Validate compares against the password set by Change, and after a matching Validate,
			// Verified is true.
			Assert.False(passwords.Validate("4321"));
			Assert.True(passwords.Validate("1234"));
			Assert.True(passwords.Verified);

			// The device manager built from the program manager applies the same length rule.
			// SetDevicePassword on it throws CAException in this setup.
			DeviceProgramPasswordManager copy = new DeviceProgramPasswordManager(passwords);
			Assert.Equal(ChangePasswordResult.TooLong, copy.VerifyPasswordRules("123456789"));
			Assert.Throws<CAException>(() => copy.SetDevicePassword("1234"));
		}
	}

	/// <summary>
	/// The function manager's catalog part (its supported functions, read by DatabaseManager), for the text compile without
	/// a core device; DriveProgramTests use the function manager DeviceFactory gives a drive.
	/// </summary>
	internal class CatalogFunctions : RealProxy
	{
		/// <summary>
		/// This list is read once in Create and returned unchanged on every SupportedFunctions
		/// call.
		/// </summary>
		private readonly ICollection<ICABlockDescriptor> functions;

		/// <summary>
		/// Passing ICAFunctionManager to RealProxy makes the transparent proxy castable to that
		/// interface, with every call routed to Invoke.
		/// </summary>
		private CatalogFunctions(ICollection<ICABlockDescriptor> functions)
			: base(typeof(ICAFunctionManager))
		{
			this.functions = functions;
		}

		internal static ICAFunctionManager Create(ICADevice drive, string database)
		{
			// DatabaseManager reads the drive's supported functions from the database file, and
			// the transparent proxy is returned as the function manager.
			return (ICAFunctionManager)new CatalogFunctions(new DatabaseManager(database).GetSupportedFunctions(drive)).GetTransparentProxy();
		}

		public override IMessage Invoke(IMessage msg)
		{
			IMethodCallMessage call = (IMethodCallMessage)msg;
			// Calls are answered by method name: the SupportedFunctions getter gets the list,
			// GenerateUnitNumber gets a boxed 1, and every other member gets null. The
			// ReturnMessage has no out arguments.
			object result = call.MethodName == "get_SupportedFunctions" ? functions : call.MethodName == "GenerateUnitNumber" ? (object)1 : null;
			return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
		}
	}

	/// <summary>
	/// A drive of the catalog without a core device: only what drive programming reads.
	/// </summary>
	internal class ProgrammableDrive : IDevice
	{
		/// <summary>
		/// The connection is fixed at construction, and Parameters starts as an empty dictionary.
		/// </summary>
		private readonly ICADeviceConnection connection;

		public ProgrammableDrive(ICADeviceConnection connection)
		{
			this.connection = connection;
			Parameters = new Dictionary<string, ICAParameter>();
		}

		/// <summary>
		/// Both events have empty accessors, so handlers added to them are dropped and never
		/// called.
		/// </summary>
		public event EventHandler<CommunicationErrorEventArgs> CommunicationErrorDetected { add { } remove { } }
		public event PropertyChangedEventHandler PropertyChanged { add { } remove { } }

		public ICAFunctionManager FunctionManager { get; set; }
		public IFunctionCommunicationManager FunctionCommunicationManager { get; set; }
		public ICADeviceConnection Connection { get { return connection; } }
		public IDictionary<string, ICAParameter> Parameters { get; private set; }
		public DeviceStateType DeviceState { get; set; }
		/// <summary>
		/// All the managers drive programming does not read return null.
		/// </summary>
		public ICAAlarmManager AlarmManager { get { return null; } }
		public ICADataTraceManager DataTraceManager { get { return null; } }
		public ICAAutoTuneManager AutoTuneManager { get { return null; } }
		public ICADataTraceManager FFTManager { get { return null; } }
		public ICADataTraceManager RealTimeTraceManager { get { return null; } }
		public ICAMotorManager MotorManager { get { return null; } }
		public ICADeviceManager DeviceManager { get { return null; } }
		public ICAEncoderManager EncoderManager { get { return null; } }
		public ICAStatusManager StatusManager { get { return null; } }
		public ConnectionType ConnectionState { get { return default(ConnectionType); } }
		public ICAMessageBox Messages { get; set; }
		public ICADeviceOptions Options { get; set; }
		public bool IsOnline { get; set; }
		public bool CanGoOnline { get; set; }
		public ICAZone Zone { get { return null; } }
		public ICAParameterManager ParameterManager { get { return null; } }

		/// <summary>
		/// Nothing is held that needs releasing, so Dispose does nothing.
		/// </summary>
		public void Dispose()
		{
		}
	}
}
