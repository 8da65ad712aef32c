/*
 * Each test gets a fresh class instance, whose constructor opens the SQLite Catalog.db beside the
 * test binaries and points the process-wide DeviceFactory.Instance at it. Create then builds a
 * drive from the catalog's connection for a model, firmware and protocol. CompiledMX2 compiles a
 * text program for an MX2 on USB and is the starting point of most tests. Those tests turn its
 * code back into blocks, send it over USB to a DriveStandIn drive and read it back, save and
 * reopen it as a program file or a drive document, and check altered files. The last two tests
 * carry trace points through ReviewWriter and ReviewReader for an R88D on EtherCAT.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Omron.Common.DataModel;
using Omron.Drives;
using Omron.Drives.Catalog;
using Omron.Drives.Core;
using Omron.Drives.FunctionBlocks;
using Omron.Drives.FunctionBlocks.TextEditor;
using Omron.Drives.Persistence;
using Xunit;

namespace FunctionBlocks.Tests
{
	/// <summary>
	/// Drive programs of the catalog's MX2 made by DeviceFactory as MainForm makes it, with its drive rules (the factory
	/// gives a drive its function manager): code generation and decompile, program files, drive documents and trace
	/// reviews, and the transfer to the drive stand-in over USB.
	/// </summary>
	public class DriveProgramTests : IDisposable
	{
		private readonly CatalogManager catalog;

		public DriveProgramTests()
		{
			// Programs carry the entry assembly's title and version; the test domain has none until an assembly runs in it.
			if (System.Reflection.Assembly.GetEntryAssembly() == null)
			{
				AppDomain.CurrentDomain.ExecuteAssembly(typeof(DriveProgramTests).Assembly.Location);
			}

			this.catalog = new CatalogManager(DataProviderType.SQLite, LanguageType.English);
			this.catalog.Database = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Catalog.db");
			this.catalog.Open();
			// The zone and application are chosen before GetDevices, and the factory below copies
			// them along with the catalog's language and database.
			this.catalog.CurrentZone = this.catalog.FindZone(ZoneType.Europe);
			this.catalog.CurrentApplication = this.catalog.FindApplication(ApplicationType.CXDrive);
			this.catalog.GetDevices();
			// The factory is a singleton, so each new instance of this class replaces the settings
			// the previous test left on it.
			DeviceFactory factory = (DeviceFactory)DeviceFactory.Instance;
			factory.CatalogManager = this.catalog;
			factory.Database = this.catalog.Database;
			factory.CurrentLanguage = this.catalog.CurrentLanguage;
			factory.CurrentZone = this.catalog.CurrentZone;
			factory.CurrentApplication = this.catalog.CurrentApplication;
			factory.CurrentProviderType = DataProviderType.SQLite;
			factory.Logger = new Omron.Drives.Core.TraceLogger();
		}

		/// <summary>
		/// An empty entry point, so that running the assembly in the constructor only makes it the
		/// entry assembly.
		/// </summary>
		private static void Main()
		{
		}

		public void Dispose()
		{
			this.catalog.Close();
		}

		/// <summary>
		/// FindConnection picks the catalog's connection for the model, firmware and protocol; the
		/// other two arguments are null.
		/// </summary>
		private ICADevice Create(string model, string firmware, ProtocolType protocol)
		{
			return DeviceFactory.Instance.Create(this.catalog.FindConnection(model, firmware, protocol), null, null);
		}

		/// <summary>
		/// The MX2 on its USB port with the program compiled from text, and its user parameter P100 at 7.
		/// </summary>
		private CAFunctionManager CompiledMX2()
		{
			ICADevice mx2 = this.Create("3G3MX2-AB001", "10611060", ProtocolType.USB);
			// P100 is set before compiling, so the program file and drive document tests can find
			// the 7 carried over.
			mx2.Parameters["P100"].CurrentValue = 7;
			CAFunctionManager manager = Assert.IsType<CAFunctionManager>(mx2.FunctionManager);
			EzSQCompilerManager compiler = (EzSQCompilerManager)manager.CompilationManager;
			TextCompilationUnit unit = new TextCompilationUnit(1, 1, FunctionBlocksTests.Program) { Name = "Task 1" };
			Module module = new Module();
			module.Units.Add(unit);
			int current;
			// The text is pre-processed across the module and compiled as unit 1, and the module
			// is then compiled by the function manager too; warnings pass, but any error fails the
			// test.
			List<ICACompilationResult> results = compiler.PreProcess(module).Concat(compiler.Compile(unit, module, 1, out current)).ToList();
			results.AddRange(manager.Compile(module));
			Assert.DoesNotContain(results, r => r.Severity == SeverityType.Error);
			return manager;
		}

		[Fact]
		public void CompiledProgramDecompilesIntoItsBlocks()
		{
			CAFunctionManager manager = this.CompiledMX2();

			// The code is a whole number of 32-byte pieces.
			Assert.Equal(0, manager.Code.Length % 32);
			// Single requires exactly one program unit to come back.
			ICAAtomicBlock[] blocks = manager.Decompile().Units.Cast<ICAProgramUnit>().Single().Blocks.Cast<ICAAtomicBlock>().ToArray();
			Assert.Equal(new[] { "entry", "label", "wait", "add", "goto", "end" }, blocks.Select(b => b.Descriptor.Name));
			// The add block's four arguments come back as 5, 0, 1 and 1.
			Assert.Equal(new[] { 5.0, 0, 1, 1 }, blocks[3].Arguments.Select(a => a.CurrentValue));
			// The goto's BlockNew argument holds the label's block number, so the jump target
			// survives.
			Assert.Equal(blocks[1].BlockNumber, blocks[4].Arguments.Single(a => a.Descriptor.Type == BlockArgumentType.BlockNew).CurrentValue);
		}

		/// <summary>
		/// Takes the drive online as Drive > Online does: its connection opens and the drive on it is identified.
		/// </summary>
		private static void GoOnline(ICADevice drive)
		{
			// The assert reads the flag back, so a drive that cannot go online fails here.
			drive.IsOnline = true;
			Assert.True(drive.IsOnline);
		}

		private static IEnumerable<string> Blocks(CAFunctionManager manager)
		{
			return manager.Decompile().Units.Cast<ICAProgramUnit>().Single().Blocks.Cast<ICAAtomicBlock>().Select(b => b.Descriptor.Name);
		}

		[Fact]
		public void ProgramTravelsToTheMX2OverUsb()
		{
			// Port 0 is handed to the server, and the port it reports is written to DRIVE_USB_PORT
			// before the MX2 is created.
			DriveStandIn.Drive drive = DriveStandIn.Drive.FromCatalog(this.catalog.Database, "3G3MX2-AB001", null);
			using (DriveStandIn.UsbServer usb = new DriveStandIn.UsbServer(drive, 0, drive.AnswerModbus))
			{
				Environment.SetEnvironmentVariable("DRIVE_USB_PORT", usb.Port.ToString(System.Globalization.CultureInfo.InvariantCulture));
				CAFunctionManager manager = this.CompiledMX2();
				GoOnline(manager.Device);

				manager.Download(null);
				// Each register from 0x4000 on holds two bytes of code, so a 64-byte program fills
				// registers 0x4000 to 0x401F.
				Assert.Equal(manager.Code, Enumerable.Range(0x4000, manager.Code.Length / 2).SelectMany(r => drive.Registers[r]));
				Assert.Equal(ProgramsComparisonResult.Identical, manager.Compare(null));
				manager.StartExecution();
				// Register 0x3F00 reads 1, 0 after StartExecution and 0, 0 after StopExecution.
				Assert.Equal(new byte[] { 1, 0 }, drive.Registers[0x3F00]);
				manager.StopExecution();
				Assert.Equal(new byte[] { 0, 0 }, drive.Registers[0x3F00]);

				// A second MX2, made afresh, uploads from the same served drive and must give back
				// the same blocks.
				CAFunctionManager fresh = (CAFunctionManager)this.Create("3G3MX2-AB001", "10611060", ProtocolType.USB).FunctionManager;
				GoOnline(fresh.Device);
				fresh.Upload(null);
				// The drive's program memory: the program, then empty words.
				Assert.Equal(manager.Code, fresh.Code.Take(manager.Code.Length));
				Assert.All(fresh.Code.Skip(manager.Code.Length), b => Assert.Equal(0, b));
				Assert.Equal(Blocks(manager), Blocks(fresh));
				fresh.Device.IsOnline = false;
				manager.Device.IsOnline = false;
			}
		}

		[Fact]
		public void OnlyDrivesThatCarryProgramsGetAFunctionManager()
		{
			// The same MX2 over EtherCAT gets no function manager, so the choice depends on the
			// connection as well as the model.
			Assert.Null(this.Create("3G3MX2-AB001", "10611060", ProtocolType.EtherCat_Tcp_MPI).FunctionManager);
			Assert.Null(this.Create("R88D-KN01H-ECT", "4096", ProtocolType.EtherCat_Tcp_MPI).FunctionManager);
		}

		[Fact]
		public void ProgramFileBringsBackCodeAndVariables()
		{
			CAFunctionManager manager = this.CompiledMX2();

			CAFunctionManager other = (CAFunctionManager)this.Create("3G3MX2-AB001", "10611060", ProtocolType.USB).FunctionManager;
			// The program file carries device parameters too: P100 was never set on this second
			// drive.
			Assert.True(other.Deserialize(manager.Serialize()));
			Assert.Equal(manager.Code, other.Code);
			Assert.Equal(7, other.Device.Parameters["P100"].CurrentValue);
		}

		[Fact]
		public void ProgramFileKeepsItsPassword()
		{
			CAFunctionManager manager = this.CompiledMX2();
			// The second argument is false; the change must return Ok before the file is written.
			Assert.Equal(ChangePasswordResult.Ok, manager.PasswordManager.Change("1234", false));
			string file = manager.Serialize();
			// The password appears nowhere in the file as plain text, yet reading the file brings
			// it back.
			Assert.DoesNotContain("1234", file);

			CAFunctionManager other = (CAFunctionManager)this.Create("3G3MX2-AB001", "10611060", ProtocolType.USB).FunctionManager;
			Assert.True(other.Deserialize(file));
			Assert.True(other.PasswordManager.HasPasswordInDocument);
			Assert.Equal("1234", other.PasswordManager.PasswordAsString);
			Assert.Equal(manager.Code, other.Code);
		}

		[Fact]
		public void DamagedProgramFilesAreRefused()
		{
			CAFunctionManager manager = this.CompiledMX2();
			XmlDocument file = new XmlDocument();
			file.LoadXml(manager.Serialize());
			XmlNamespaceManager names = new XmlNamespaceManager(file.NameTable);
			// XPath 1.0 names without a prefix match only elements outside any namespace, so the
			// document's namespace is bound to the prefix p.
			names.AddNamespace("p", file.DocumentElement.NamespaceURI);

			XmlNode rawData = file.SelectSingleNode("//p:RawData", names);
			byte[] code = Convert.FromBase64String(rawData.InnerText);
			// Inverting every bit of the byte at offset 0x100 and encoding the code again changes
			// the content while the XML stays well formed.
			code[0x100] ^= 0xFF;
			rawData.InnerText = Convert.ToBase64String(code);
			Assert.Throws<CAException>(() => manager.Deserialize(file.OuterXml));

			file.DocumentElement.RemoveChild(file.SelectSingleNode("//p:Header", names));
			Assert.Throws<CAException>(() => manager.Deserialize(file.OuterXml));
		}

		/// <summary>
		/// Saves the drive as File > Save drive does and opens the file again as File > Open drive does.
		/// </summary>
		private ICADevice SaveAndOpen(ICADevice drive)
		{
			StringWriter text = new StringWriter();
			using (XmlWriter xml = XmlWriter.Create(text))
			{
				new DeviceWriter(xml).WriteDevice(drive);
			}

			using (XmlReader xml = XmlReader.Create(new StringReader(text.ToString()), new XmlReaderSettings { IgnoreWhitespace = true }))
			{
				// The reader is given the factory and the catalog so it can make the drive anew;
				// whitespace is skipped while reading.
				return new DeviceReader(xml) { DeviceFactory = DeviceFactory.Instance, CatalogManager = this.catalog }.ReadDevice();
			}
		}

		[Fact]
		public void DriveDocumentKeepsTheProgram()
		{
			CAFunctionManager manager = this.CompiledMX2();
			ICADevice opened = this.SaveAndOpen(manager.Device);

			Assert.Equal(ProtocolType.USB, opened.Connection.Type);
			Assert.Equal(manager.Code, opened.FunctionManager.Code);
			Assert.Equal(7, opened.Parameters["P100"].CurrentValue);

			// A drive with no program compiled saves its parameters and opens with no program.
			ICADevice drive = this.Create("3G3MX2-AB001", "10611060", ProtocolType.USB);
			drive.Parameters["P100"].CurrentValue = 5;
			opened = this.SaveAndOpen(drive);
			Assert.Equal(5, opened.Parameters["P100"].CurrentValue);
			// With nothing compiled, the reopened drive's function manager has null Code.
			Assert.Null(opened.FunctionManager.Code);
		}

		[Fact]
		public void TraceReviewBringsBackThePlottedPoints()
		{
			// Two separate R88D drives: points go into the first trace of one and are read into
			// the other.
			ICADevice saved = this.Create("R88D-KN01H-ECT", "4096", ProtocolType.EtherCat_Tcp_MPI);
			ICADevice opened = this.Create("R88D-KN01H-ECT", "4096", ProtocolType.EtherCat_Tcp_MPI);
			ICATracePlot plot = saved.DataTraceManager.CurrentTraceCapture.Traces.First();
			plot.AddPoint(0, 1.5);
			plot.AddPoint(0.5, -2);
			StringWriter text = new StringWriter();
			// Fragment conformance lets the writer and reader handle content that has no single
			// document element.
			using (XmlWriter xml = XmlWriter.Create(text, new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Fragment }))
			{
				new ReviewWriter(xml).WriteDevice(saved);
			}

			using (XmlReader xml = XmlReader.Create(new StringReader(text.ToString()), new XmlReaderSettings { ConformanceLevel = ConformanceLevel.Fragment }))
			{
				// As the drive document's reader, with the device's parameters open to the values of the file.
				((IParameterManager)opened.ParameterManager).SerializeMode = true;
				ReviewReader reader = new ReviewReader(xml);
				reader.Read();
				reader.ReadDevice(opened);
			}

			ICATracePlot read = opened.DataTraceManager.CurrentTraceCapture.Traces.First();
			Assert.Equal(plot.MonitoredParameter.Index, read.MonitoredParameter.Index);
			Assert.Equal(new[] { 0, 0.5 }, read.Select(p => p.Timestamp));
			Assert.Equal(new[] { 1.5, -2 }, read.Select(p => p.Value));
		}

		[Fact]
		public void TraceReviewWithMoreHistoriesThanTheOpenedDriveHasStillLoads()
		{
			// Two stored runs; a drive made afresh holds only one stored capture.
			ICADevice saved = this.Create("R88D-KN01H-ECT", "4096", ProtocolType.EtherCat_Tcp_MPI);
			ICADevice opened = this.Create("R88D-KN01H-ECT", "4096", ProtocolType.EtherCat_Tcp_MPI);
			saved.DataTraceManager.CurrentTraceCapture.Traces.First().AddPoint(0, 1.5);
			// A second trace capture, so the file holds two captures, while the drive it is read
			// into holds one.
			saved.DataTraceManager.TraceCaptureCollection.Add(new Omron.Drives.BaseClasses.TraceCapture { Description = "Second run" });
			StringWriter text = new StringWriter();
			using (XmlWriter xml = XmlWriter.Create(text, new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Fragment }))
			{
				new ReviewWriter(xml).WriteDevice(saved);
			}

			using (XmlReader xml = XmlReader.Create(new StringReader(text.ToString()), new XmlReaderSettings { ConformanceLevel = ConformanceLevel.Fragment }))
			{
				((IParameterManager)opened.ParameterManager).SerializeMode = true;
				ReviewReader reader = new ReviewReader(xml);
				reader.Read();
				reader.ReadDevice(opened);
			}

			// Only the current capture's points are checked, and they come back intact.
			Assert.Equal(new[] { 1.5 }, opened.DataTraceManager.CurrentTraceCapture.Traces.First().Select(p => p.Value));
		}
	}
}
