/*
 * Holds the catalog SQL as compile-time string constants. ModelColumns and ModelsWithFamily are
 * concatenated into the model queries when compiled, so an edit to either changes ModelsOfFamily,
 * ModelsByName and ModelsByOptionBoard together. Values arrive as named @ parameters rather than
 * being pasted into the text.
 */
namespace Omron.Drives.Db.Catalog
{
	/// <summary>
	/// SQL of the catalog calls (types, families, models, settings, firmwares, connections). Values are
	/// parameters; every row carries ApplicationMask, ZoneMask and CodeID.
	/// </summary>
	public static class CatalogQueries
	{
		internal const string Types =
			"SELECT DeviceTypeID, NameID, ApplicationMask, ZoneMask, CodeID FROM DeviceTypes ORDER BY DeviceTypeID";

		internal const string Zones = "SELECT ZoneID, NameID FROM Zones ORDER BY ZoneID";

		internal const string Applications = "SELECT ID, Code FROM Applications ORDER BY ID";

		internal const string Languages =
			"SELECT LanguageId, LCID, LanguageFieldID, LanguageToken FROM Languages ORDER BY LanguageId";

		internal const string Families =
			"SELECT ConfigName, FamilyCode, FamilySeries, DisplayName, DisplayType, ApplicationMask, ZoneMask, CodeID " +
			"FROM Families WHERE DeviceTypeID = @type ORDER BY DisplayName";

		/// <summary>
		/// These columns are prefixed with alias m, so every query that includes them must alias
		/// Models as m.
		/// </summary>
		private const string ModelColumns =
			"m.DeviceModelID, m.ModelName, m.TypeOption, m.Voltage, m.MotorCapacity, m.ZoneID, m.Specifications, " +
			"m.SpecialSpecifications, m.ApplicationMask, m.ZoneMask, m.CodeID";

		internal const string ModelsOfFamily =
			"SELECT " + ModelColumns + " FROM Models m JOIN Families f ON f.ConfigName = m.ConfigName " +
			"WHERE f.DeviceTypeID = @type AND m.ConfigName = @config ORDER BY m.ModelName";

		/// <summary>
		/// The trailing space lets the WHERE clause appended by ModelsByName and
		/// ModelsByOptionBoard follow the last JOIN; without it the text would read
		/// "f.DeviceTypeIDWHERE".
		/// </summary>
		private const string ModelsWithFamily =
			"SELECT t.DeviceTypeID, t.NameID, f.ConfigName, f.FamilyCode, f.FamilySeries, f.DisplayName, f.DisplayType, " +
			ModelColumns + " FROM Models m JOIN Families f ON f.ConfigName = m.ConfigName " +
			"JOIN DeviceTypes t ON t.DeviceTypeID = f.DeviceTypeID ";

		/// <summary>
		/// The name is a LIKE pattern (the catalog's model name patcher gives "%NAME%").
		/// </summary>
		internal const string ModelsByName = ModelsWithFamily + "WHERE m.ModelName LIKE @name ORDER BY m.DeviceModelID";

		internal const string ModelsByOptionBoard = ModelsWithFamily +
			"WHERE m.DeviceModelID IN (SELECT DeviceModelID FROM Connections WHERE OptionBoardName = @board) ORDER BY m.DeviceModelID";

		internal const string VoltagesOfSeries =
			"SELECT DisplayType, Code, Caption, Description FROM Voltages WHERE FamilyCode = @series ORDER BY Code";

		/// <summary>
		/// A voltage row is matched by its Caption text, within one series and display type.
		/// </summary>
		internal const string VoltageDescription =
			"SELECT Code, Caption, Description FROM Voltages WHERE FamilyCode = @series AND DisplayType = @display AND Caption = @voltage";

		internal const string CapacityDescription =
			"SELECT Code, Caption, Description FROM Capacities WHERE FamilyCode = @series AND DisplayType = @display " +
			"AND MotorCapacity = @capacity AND Voltage = @voltage";

		/// <summary>
		/// Rows are sorted by firmware number, then case number, then case version.
		/// </summary>
		internal const string Firmwares =
			"SELECT VariationGroupID, FirmwareNumber, CaseNumber, CaseVersion, IsStandard, ApplicationMask, ZoneMask, CodeID " +
			"FROM Firmwares WHERE DeviceModelID = @model ORDER BY FirmwareNumber, CaseNumber, CaseVersion";

		/// <summary>
		/// DeviceTypeID comes from the model's family, reached through Models; rows keep
		/// ConnectionID order.
		/// </summary>
		internal const string Connections =
			"SELECT c.ApplicationMask, c.ZoneMask, c.CodeID, f.DeviceTypeID, c.DeviceModelID, c.ConfigString, c.NameID, " +
			"c.OptionBoardName, c.OptionBoardGroupID, c.OptionBoardID, c.FuncGroupID, c.AddressType, c.DeviceCommsName, " +
			"c.DeviceCommsProperties FROM Connections c JOIN Models m ON m.DeviceModelID = c.DeviceModelID " +
			"JOIN Families f ON f.ConfigName = m.ConfigName WHERE m.ModelName = @name AND c.VariationGroupID = @group " +
			"ORDER BY c.ConnectionID";

		internal const string CompleteDevices =
			"SELECT * FROM CompleteDevices WHERE @app = 65535 OR (ApplicationMask & @bit) <> 0";

		/// <summary>
		/// Caption is renamed Voltage, so readers of this table use that column name.
		/// </summary>
		internal const string VoltageTable =
			"SELECT FamilyCode, DisplayType, Code, Caption AS Voltage FROM Voltages";

		internal const string CapacityTable =
			"SELECT FamilyCode, DisplayType, Code, MotorCapacity FROM Capacities";
	}
}
