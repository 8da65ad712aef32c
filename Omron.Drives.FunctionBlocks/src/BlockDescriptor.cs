/*
 * Builds a read-only description of one function block command from the current row of a data
 * reader. The constructor resolves localized names and help text through the extended-text
 * provider, then runs a second query that loads the block's argument descriptors. The nullable
 * columns Token, Snippet, Autocomplete and IndentationProperty get defaults, while a null icon
 * column leaves its icon null. After construction, every property only returns a field filled
 * here.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Omron.Common.DataModel;
using Omron.Drives.Db.Catalog;
using System.Collections.ObjectModel;

namespace Omron.Drives.FunctionBlocks
{
    public class BlockDescriptor : ICABlockDescriptor
    {
        string index;
        string seriesName;
        string category;
        string shortDescription;
        string longDescription;
        string operatorDisplay;
        string helpIndex;
        ReadOnlyCollection<byte> largeIcon;
        ReadOnlyCollection<byte> smallIcon;
        string name;
        int length;
        BlockType type;
        /// <summary>
        /// Kept so that LoadArguments can reach CurrentProvider and CurrentLanguage during
        /// construction.
        /// </summary>
        DatabaseManager provider;
        int defaultOrder;
        string token;
        string textSnippet;
        string textAutoComplete;
        IndentationType indentationType;
        /// <summary>
        /// Key of the command row. Together with functionBlockGroupID, it selects the argument rows
        /// in LoadArguments.
        /// </summary>
        internal int id;
        internal int functionBlockGroupID;
        /// <summary>
        /// Read from the row but not exposed through a public property; only code in this assembly
        /// can see it.
        /// </summary>
        internal string VariationContext;
        ICollection<ICABlockArgumentDescriptor> arguments;

        /// <summary>
        /// The reader must already be positioned on a row, and this constructor does not advance
        /// it. The argument query runs during construction while the caller's reader is still on
        /// this row.
        /// </summary>
        public BlockDescriptor(DatabaseManager provider, string seriesName, int functionBlockGroupID, DbDataReader reader)
        {
            this.seriesName = seriesName;
            this.provider = provider;
            this.functionBlockGroupID = functionBlockGroupID;
            // Convert.ToInt32 throws InvalidCastException on DBNull, so this column and the other
            // integer columns read without a DBNull check must be non-null.
            this.id = Convert.ToInt32(reader[ "FunctionBlockCommandId" ], System.Globalization.CultureInfo.InvariantCulture);
            
            // Index and Name are both taken from the Code column, so they always return the same
            // string.
            index = Convert.ToString( reader[ "Code" ], System.Globalization.CultureInfo.InvariantCulture );
            name = Convert.ToString( reader[ "Code" ], System.Globalization.CultureInfo.InvariantCulture );

            // The cast throws InvalidCastException if the current provider does not implement
            // IExtDataProvider.
            Db.IExtDataProvider dataProvider = (Db.IExtDataProvider)provider.CurrentProvider;
            int nameID = Convert.ToInt32(reader["FuncBlockNameID"], System.Globalization.CultureInfo.InvariantCulture);
            // The name and category IDs are looked up in the FunctionBlocks text table, while the
            // help ID uses FunctionBlocksHelp.
            this.shortDescription = dataProvider.GetExtText(nameID, Omron.Drives.Db.ExtTableName.FunctionBlocks);

            int descriptorID = Convert.ToInt32(reader["HelpNameID"], System.Globalization.CultureInfo.InvariantCulture);
            this.longDescription = dataProvider.GetExtText(descriptorID, Omron.Drives.Db.ExtTableName.FunctionBlocksHelp);

            int categoryNameID = Convert.ToInt32(reader["CategoryNameID"], System.Globalization.CultureInfo.InvariantCulture);
            this.category = dataProvider.GetExtText(categoryNameID, Omron.Drives.Db.ExtTableName.FunctionBlocks);
            
            // AtomicBlock.ToString uses this text as a composite format string and fills {0}, {1}
            // and so on with the argument values in order. When this text is empty, the formatted
            // block is empty.
            this.operatorDisplay = Convert.ToString(reader["OperatorDisplay"], System.Globalization.CultureInfo.InvariantCulture);
            
            this.VariationContext = Convert.ToString(reader["VariationContext"], System.Globalization.CultureInfo.InvariantCulture);
            
            // A null column becomes an empty string, so Token, Snippet and Autocomplete are empty
            // rather than null.
            object tokenObj = reader["Token"];
            if( tokenObj != DBNull.Value )
            {
                this.token = Convert.ToString(reader["Token"], System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                this.token = string.Empty;
            }
            
            object snippetObj = reader["Snippet"];
            if( snippetObj != DBNull.Value )
            {
                this.textSnippet = Convert.ToString(reader["Snippet"], System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                this.textSnippet = string.Empty;
            }

            object autocompleteObj = reader["Autocomplete"];
            if (autocompleteObj != DBNull.Value)
            {
                this.textAutoComplete = Convert.ToString(reader["Autocomplete"], System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                this.textAutoComplete = string.Empty;
            }

            object indentationObj = reader["IndentationProperty"];
            if (indentationObj != DBNull.Value)
            {
                // The stored integer is cast to the enum without a range check, so any number
                // becomes an IndentationType value. A null column gives NoIndentation.
                indentationType = (IndentationType)Convert.ToInt32(reader["IndentationProperty"], System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                indentationType = IndentationType.NoIndentation;
            }

            object imageObj = reader["Image"];
            if( imageObj != DBNull.Value )
            {
                // The bytes are copied into a list and wrapped read-only, so callers cannot change
                // them. When the column is null, the field stays null and LargeIcon or SmallIcon
                // returns null.
                this.largeIcon = new System.Collections.Generic.List<System.Byte>((byte[])reader["Image"]).AsReadOnly();
            }
            
            object smallImageObj = reader["SmallImage"];
            if( smallImageObj != DBNull.Value )
            {
                this.smallIcon = new System.Collections.Generic.List<System.Byte>((byte[])reader["SmallImage"]).AsReadOnly();
            }

            this.length = Convert.ToInt32(reader["Length"], System.Globalization.CultureInfo.InvariantCulture);
            this.type = (BlockType)Convert.ToInt32(reader["Type"], System.Globalization.CultureInfo.InvariantCulture);
            this.helpIndex = string.Empty; // there's no info about it in DB; so currently we initialize it to the default value.
            // DefaultOrder comes from the Command column.
            this.defaultOrder = Convert.ToInt32(reader["Command"], System.Globalization.CultureInfo.InvariantCulture);
            // Must run last, because LoadArguments needs id, functionBlockGroupID and
            // longDescription, which are assigned above.
            arguments = LoadArguments();
        }
        
        public string Token
        {
            get
            {
                return this.token;
            }
        }

        public string Index
        {
            get
            {
                return this.index;
            }
        }

        public string SeriesName
        {
            get
            {
                return this.seriesName;
            }
        }

        public string Category
        {
            get
            {
                return this.category;
            }
        }

        public string ShortDescription
        {
            get
            {
                return this.shortDescription;
            }
        }

        public string LongDescription
        {
            get
            {
                return this.longDescription;
            }
        }

        public string OperatorDisplay
        {
            get
            {
                return this.operatorDisplay;
            }
        }

        public string HelpIndex
        {
            get
            {
                return this.helpIndex;
            }
        }

        public System.Collections.ObjectModel.ReadOnlyCollection<byte> LargeIcon
        {
            get
            {
                return this.largeIcon;
            }
        }

        public System.Collections.ObjectModel.ReadOnlyCollection<byte> SmallIcon
        {
            get
            {
                return this.smallIcon;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
        }

        public int Length
        {
            get
            {
                return this.length;
            }
        }

        public BlockType Type
        {
            get
            {
                return this.type;
            }
        }

        public ICollection<ICABlockArgumentDescriptor> Arguments
        {
            get
            {
                return this.arguments;
            }
        }

        public string Snippet
        {
            get
            {
                return this.textSnippet;
            }
        }

        public string Autocomplete
        {
            get
            {
                return this.textAutoComplete;
            }
        }

        public IndentationType Indentation
        {
            get
            {
                return this.indentationType;
            }
        }

        public int DefaultOrder
        {
            get
            {
                return this.defaultOrder;
            }
        }

        /// <summary>
        /// Queries arguments by command id, group id and the current language caption. Each row
        /// becomes a BlockArgumentDescriptor that also receives this block's long description. A
        /// query with no rows gives an empty list, not null. The using block disposes the reader
        /// even if a constructor throws.
        /// </summary>
        ICollection<ICABlockArgumentDescriptor> LoadArguments()
        {
            List<ICABlockArgumentDescriptor> newArguments = new List<ICABlockArgumentDescriptor>();
            using( System.Data.Common.DbDataReader argumentsReader = this.provider.CurrentProvider.GetFunctionBlockArguments( id, functionBlockGroupID, this.provider.CurrentLanguage.Caption) )
            {
                while( argumentsReader.Read() )
                {
                    newArguments.Add(new BlockArgumentDescriptor(provider, argumentsReader, longDescription));
                }
                argumentsReader.Close();
            }
            return newArguments;
        }
    }
}
