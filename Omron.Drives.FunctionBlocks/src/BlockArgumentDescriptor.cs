/*
 * Describes one argument of a function block: its name, range, default, unit, bit position,
 * visibility, category, role and selectable options. The data comes either from an existing device
 * parameter or from one database row whose text, category and unit IDs are resolved through the
 * provider's extended-text tables. Once built, every value is exposed only through read-only
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using Omron.Common.DataModel;
using Omron.Drives.Db;

namespace Omron.Drives.FunctionBlocks
{
    public class BlockArgumentDescriptor : ICABlockArgumentDescriptor
    {
        private string index;
        private string name;
        private double minimum;
        private double maximum;
        private double defaultValue;
        private string shortDescription;
        private string longDescription;
        private string unit;
        private int bitLength;
        private int bitOffset;
        private bool visible;
        private string category;
        private BlockArgumentType type;
        private string role;
        private DatabaseManager provider;
        private int optionId;
        private int argumentNumber;
        private ICollection<ICAOption> options;

        /// <summary>
        /// Copies the descriptive values from the parameter. Index, role, bit length and bit offset
        /// are left at their defaults. OptionId and ArgumentNumber stay 0, and the type is always
        /// Input.
        /// </summary>
        public BlockArgumentDescriptor(ICAParameter parameter)
        {
            this.name = parameter.Index;
            this.longDescription = parameter.LongDescription;
            this.shortDescription = parameter.ShortDescription;
            this.minimum = parameter.Minimum;
            this.maximum = parameter.Maximum;
            this.visible = parameter.IsVisible;
            // Throws if the parameter has no category.
            this.category = parameter.Category.Caption;
            this.defaultValue = parameter.DefaultValue;
            this.unit = parameter.Unit;
            this.type = BlockArgumentType.Input;
            this.options = parameter.Options;
        }

        /// <summary>
        /// Builds the descriptor from the current row of reader, which must already be positioned
        /// on a row. The long description comes from the caller's block help text rather than from
        /// the row.
        /// </summary>
        public BlockArgumentDescriptor(DatabaseManager provider, DbDataReader reader, string blockHelp)
        {
            this.provider = provider;
            this.index = reader["Code"].ToString();
            this.name = this.index;
            this.longDescription = blockHelp;

            // The cast throws InvalidCastException unless the provider's CurrentProvider
            // implements IExtDataProvider.
            IExtDataProvider extDataProvider = (IExtDataProvider)this.provider.CurrentProvider;
            Int32 nameId = Convert.ToInt32(reader["NameID"]);
            // Both the short description and the category are looked up in the
            // FunctionBlockCategory table, by different ID columns.
            this.shortDescription = extDataProvider.GetExtText(nameId, ExtTableName.FunctionBlockCategory);

            Int32 categoryNameId = Convert.ToInt32(reader["CategoryName"]);
            this.category = extDataProvider.GetExtText(categoryNameId, ExtTableName.FunctionBlockCategory);

            Int32 unitId = Convert.ToInt32(reader["UnitID"]);
            ICAUnitExtRecord extUnit = extDataProvider.GetExtUnit(unitId);
            this.unit = extUnit.Text;
            // Only Role, OptionID and ArgumentNumber are checked for DBNull; the other columns go
            // straight to Convert, which fails on a null value.
            this.minimum = Convert.ToDouble(reader["RangeLower"]);
            this.maximum = Convert.ToDouble(reader["RangeUpper"]);
            this.bitLength = Convert.ToInt32(reader["BitLength"]);
            this.bitOffset = Convert.ToInt32(reader["BitOffset"]);
            this.visible = Convert.ToBoolean(reader["Visible"]);
            this.type = (BlockArgumentType)Convert.ToInt32(reader["Type"]);

            Object valueRole = reader["Role"];
            // Reuses valueRole as a scratch variable for the nullable columns below.
            this.role = (valueRole == DBNull.Value) ? String.Empty : (string)valueRole;
            this.defaultValue = Convert.ToDouble(reader["Default"]);
            valueRole = reader["OptionID"];
            // A null OptionID or ArgumentNumber becomes Int32.MinValue, marking the value as
            // absent.
            this.optionId = (valueRole == DBNull.Value) ? Int32.MinValue : Int32.Parse(valueRole.ToString(), CultureInfo.InvariantCulture);
            valueRole = reader["ArgumentNumber"];
            this.argumentNumber = (valueRole == DBNull.Value) ? Int32.MinValue : Int32.Parse(valueRole.ToString(), CultureInfo.InvariantCulture);
            // GetFBOptions is called even when optionId is Int32.MinValue.
            this.options = this.provider.GetFBOptions(this.optionId);
        }

        /// <summary>
        /// Null when the descriptor was built from a parameter; Name holds the parameter index in
        /// that case.
        /// </summary>
        public string Index
        {
            get { return this.index; }
        }

        public string Name
        {
            get { return this.name; }
        }

        public double Minimum
        {
            get { return this.minimum; }
        }

        public double Maximum
        {
            get { return this.maximum; }
        }

        public double DefaultValue
        {
            get { return this.defaultValue; }
        }

        public string ShortDescription
        {
            get { return this.shortDescription; }
        }

        public string LongDescription
        {
            get { return this.longDescription; }
        }

        public string Unit
        {
            get { return this.unit; }
        }

        public int BitLength
        {
            get { return this.bitLength; }
        }

        public int BitOffset
        {
            get { return this.bitOffset; }
        }

        public BlockArgumentType Type
        {
            get { return this.type; }
        }

        public string Role
        {
            get { return this.role; }
        }

        /// <summary>
        /// Int32.MinValue when the database column was null, and 0 for a descriptor built from a
        /// parameter.
        /// </summary>
        public int ArgumentNumber
        {
            get { return this.argumentNumber; }
        }

        public bool Visible
        {
            get { return this.visible; }
        }

        public string Category
        {
            get { return this.category; }
        }

        public ICollection<ICAOption> Options
        {
            get { return this.options; }
        }
    }
}
