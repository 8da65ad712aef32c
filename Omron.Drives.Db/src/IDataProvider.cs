/*
 * Declares data access in three groups: connection state, catalog lookups (device types down to
 * models, firmwares and connections), and device and function block lookups (variations,
 * parameters, motors). Most calls return a DbDataReader. GetCompleteDevices, the parameterless
 * GetVoltages and GetMotorCapacities return a DataTable instead, which keeps its rows in memory.
 */
using System.Data;
using System.Data.Common;

namespace Omron.Drives.Db
{
	/// <summary>
	/// Access to the drive catalog database. Every reader must be closed by the caller.
	/// </summary>
	public interface IDataProvider
	{
		#region Connection

		bool IsOpen { get; }

		void Open(string path);

		void Close();

		void ForcedClose();

		#endregion

		#region Catalog

		DbDataReader GetTypes();

		DbDataReader GetZones();

		DbDataReader GetApplications();

		/// <summary>
		/// LanguageDataRequired declares only Full, so that is the only named value a caller can
		/// pass.
		/// </summary>
		DbDataReader GetLanguages(LanguageDataRequired required, string language);

		DbDataReader GetFamilies(int deviceType);

		DbDataReader GetModels(int deviceType, string configName);

		DbDataReader GetModels(string modelName);

		DbDataReader GetModelsFromOptionBoardName(string optionBoardName);

		/// <summary>
		/// This overload filters by series and returns a reader; the parameterless GetVoltages
		/// returns a whole DataTable.
		/// </summary>
		DbDataReader GetVoltages(string seriesName);

		DbDataReader GetVoltageDescription(string seriesName, long displayType, string voltage);

		DbDataReader GetMotorCapacityFromVoltageAndCapacity(string seriesName, long displayType, int motorCapacity, string voltage);

		DbDataReader GetFirmwares(int deviceModelId);

		DbDataReader GetConnections(string modelName, int variationGroupId);

		DataTable GetCompleteDevices(int applicationType);

		DataTable GetVoltages();

		DataTable GetMotorCapacities();

		#endregion

		#region Device

		DbDataReader GetDeviceFunctions(string functionGroupId);

		/// <summary>
		/// Finds a variation from its group plus firmware number, case number and case version; the
		/// next overload takes the variation ID alone.
		/// </summary>
		DbDataReader GetDeviceVariation(int variationGroupId, int firmwareNumber, int caseNumber, int caseVersion);

		DbDataReader GetDeviceVariation(int variationId);

		/// <summary>
		/// Option board variations follow the same two-way lookup: by group, board firmware and
		/// base parameter group, or by ID alone.
		/// </summary>
		DbDataReader GetOptionBoardVariation(int optionBoardGroupId, int boardFirmware, int baseParameterGroupId);

		DbDataReader GetOptionBoardVariation(int variationId);

		/// <summary>
		/// databaseZoneId and userZoneId are separate arguments, so callers must pass both zones.
		/// </summary>
		DbDataReader GetParameters(int databaseZoneId, long parameterGroupId, long addressType, string language, int userZoneId);

		DbDataReader GetParametersControl(int zoneId, long parameterGroupId, long addressType);

		DbDataReader GetParametersMonitor(int zoneId, long parameterGroupId, long addressType);

		DbDataReader GetParametersSpecialVariations(int parameterId, int deviceModelId, string language);

		DbDataReader GetParameterCategories(int zoneId, int parameterId, bool isCategory, string language);

		DbDataReader GetDeviceCurrents(long deviceModelId, string language);

		DbDataReader GetDeviceMotors(long deviceCurrentId, string language);

		DbDataReader GetMotorData(string seriesName, string code, MotorDataType dataType);

		#endregion

		#region Function blocks

		DbDataReader GetFunctionBlocksGroup(int functionBlockGroupId, string language);

		DbDataReader GetFunctionBlockArguments(int functionBlockCommandId, int functionBlockGroupId, string language);

		#endregion
	}
}
