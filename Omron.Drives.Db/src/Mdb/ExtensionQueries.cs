namespace Omron.Drives.Db.Mdb
{
	/// <summary>
	/// SQL of the database extension (texts in a language, units, options, help) and of the function block
	/// tables read with it. Values are parameters; a language is given by its LCID or by its caption.
	/// </summary>
	public static class ExtensionQueries
	{
		internal const string ExtText =
			"SELECT e.Text FROM ExtTexts e JOIN Languages l ON l.LanguageFieldID = e.Language " +
			"WHERE e.TableName = @table AND e.TextID = @id AND l.LCID = @lcid";

		internal const string Name = "SELECT Text FROM Texts WHERE NameID = @id AND Language = @language";

		internal const string Help = "SELECT Text FROM Help WHERE HelpID = @id AND Language = @language";

		internal const string Unit = "SELECT UnitID, UnitType, Text FROM Units WHERE UnitID = @id";

		internal const string Options =
			"SELECT OptionID, OptionNumber, OptionOrder, Text, Misc FROM Options WHERE OptionID = @id ORDER BY OptionOrder, OptionNumber";

		internal const string FunctionBlocks =
			"SELECT * FROM FunctionBlockCommands WHERE FunctionBlockGroupId = @group ORDER BY Command, FunctionBlockCommandId";

		internal const string FunctionBlockArguments =
			"SELECT * FROM FunctionBlockArguments WHERE FunctionBlockCommandId = @command AND FunctionBlockGroupId = @group " +
			"ORDER BY ArgumentNumber";

		internal const string DatabaseVersion = "SELECT Major, Minor FROM DatabaseVersion";

		internal const string Upgrades = "SELECT UpgradeID FROM Upgrades ORDER BY UpgradeID";
	}
}
