namespace Omron.Drives.Db
{
	/// <summary>
	/// SQL of the device calls (functions, variations, parameters, categories, motors). Values are parameters;
	/// names come in the query's language as column Name, units as UnitID, UnitType and UnitText.
	/// </summary>
	internal static class DeviceQueries
	{
		internal const string Functions =
			"SELECT ApplicationMask, Mode, FuncID FROM DeviceFunctions WHERE FuncGroupID = CAST(@group AS INTEGER) ORDER BY FuncID";

		private const string VariationColumns =
			"VariationID, FirmwareNumber, VariationPreviousID, ParameterGroupID, GraphGroupID, StatusGroupID";

		internal const string DeviceBaseVariation =
			"SELECT " + VariationColumns + ", VariationGroupID, FunctionBlockGroupId FROM DeviceVariations " +
			"WHERE VariationGroupID = @group AND FirmwareNumber = @firmware AND CaseNumber = @caseNumber AND CaseVersion = @caseVersion";

		internal const string DeviceVariation =
			"SELECT " + VariationColumns + ", VariationGroupID, FunctionBlockGroupId FROM DeviceVariations WHERE VariationID = @id";

		internal const string OptionBoardBaseVariation =
			"SELECT " + VariationColumns + ", OptionBoardGroupID FROM OptionBoardVariations " +
			"WHERE OptionBoardGroupID = @group AND FirmwareNumber = @firmware AND BaseParameterGroupID = @baseGroup";

		internal const string OptionBoardVariation =
			"SELECT " + VariationColumns + ", OptionBoardGroupID FROM OptionBoardVariations WHERE VariationID = @id";

		/// <summary>
		/// Rows of one kind (E, C, M) of a parameter group and address type, for a database zone (-1 = any; rows
		/// of zone 0 serve every zone) and a user zone (0 = every zone); rows of a code are adjacent, the zone's
		/// own row first.
		/// </summary>
		internal const string Parameters =
			"SELECT p.*, COALESCE(t.Text, '') AS Name, u.UnitType, u.Text AS UnitText FROM Parameters p " +
			"LEFT JOIN Texts t ON t.NameID = p.NameID AND t.Language = @language " +
			"LEFT JOIN Units u ON u.UnitID = p.UnitID " +
			"WHERE p.Kind = @kind AND p.ParameterGroupID = @group AND p.AddressType = @addressType " +
			"AND (@databaseZone < 0 OR p.ZoneID IN (0, @databaseZone)) AND (@zone = 0 OR (p.ZoneMask & @zoneBit) <> 0) " +
			"ORDER BY p.ParameterCode, p.ZoneID DESC";

		internal const string SpecialVariations =
			"SELECT s.*, u.UnitType, u.Text AS UnitText FROM ParameterSpecialVariations s " +
			"LEFT JOIN Units u ON u.UnitID = s.UnitID WHERE s.ParameterID = @parameter AND s.DeviceModelID = @model";

		internal const string Category =
			"SELECT c.CategoryCode, COALESCE(t.Text, '') AS Name FROM Parameters p JOIN Categories c ON c.CategoryID = p.CategoryID " +
			"LEFT JOIN Texts t ON t.NameID = c.NameID AND t.Language = @language " +
			"WHERE p.ParameterID = @parameter AND (@zone = 0 OR (p.ZoneMask & @zoneBit) <> 0)";

		internal const string SubCategory =
			"SELECT c.SubCategoryCode, COALESCE(t.Text, '') AS Name FROM Parameters p JOIN SubCategories c ON c.SubcategoryID = p.SubcategoryID " +
			"LEFT JOIN Texts t ON t.NameID = c.NameID AND t.Language = @language " +
			"WHERE p.ParameterID = @parameter AND (@zone = 0 OR (p.ZoneMask & @zoneBit) <> 0)";

		internal const string DeviceCurrents =
			"SELECT DeviceCurrentID, Code, Value, INominal, IPeak, UnitID FROM DeviceCurrents WHERE DeviceModelID = @model ORDER BY Code";

		internal const string DeviceMotors =
			"SELECT s.*, d.Code, COALESCE(t.Text, '') AS Name FROM DeviceMotors d " +
			"JOIN MotorSpecifications s ON s.MotorSpecificationID = d.MotorSpecificationID " +
			"LEFT JOIN Texts t ON t.NameID = d.NameID AND t.Language = @language " +
			"WHERE d.DeviceCurrentID = @current ORDER BY s.MotorName";

		/// <summary>
		/// Names are given in the default language (English); an empty series or code matches every row.
		/// </summary>
		internal const string MotorData =
			"SELECT d.*, COALESCE(t.Text, '') AS Name FROM MotorData d " +
			"LEFT JOIN Texts t ON t.NameID = d.NameID AND t.Language = 'English' " +
			"WHERE d.DataType = @type AND (@series = '' OR d.SeriesName = @series) AND (@code = '' OR d.Code = @code) " +
			"ORDER BY d.SeriesName, d.Code";
	}
}
