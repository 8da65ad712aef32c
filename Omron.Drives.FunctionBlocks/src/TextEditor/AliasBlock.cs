namespace Omron.Drives.FunctionBlocks.TextEditor
{
    using System;
    using System.Text.RegularExpressions;
    using Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain;

    /// <summary>
    /// Class to store aliases.
    /// </summary>
    /// <remarks>Texts and lines need to be 1-based</remarks>
    public class AliasBlock
    {
        /// <summary>
        /// Refers to the alias applying to the whole program.
        /// </summary>
        public const string Global = "GLOBAL";

        /// <summary>
        /// Refers to the alias applying to the function block program only.
        /// </summary>
        public const string Local = "LOCAL";

        /// <summary>
        /// The line this alias is defined on.
        /// </summary>
        private int line;

        /// <summary>
        /// The alias replacement.
        /// </summary>
        private string replacement;

        /// <summary>
        /// The alias target to be replaced.
        /// </summary>
        private string target;

        /// <summary>
        /// The alias scope, either global or local.
        /// </summary>
        private AliasScope scope;

        /// <summary>
        /// The unit this alias applies to.
        /// </summary>
        private int unit;

        /// <summary>
        /// How many times alias was used by the user.
        /// </summary>
        private int usedCounter;

        /// <summary>
        /// The unit name
        /// </summary>
        private string unitName;
        /// <summary>
        /// the user comment of the AliasBlock
        /// </summary>
        private string userComment;

        /// <summary>
        /// Initializes a new instance of the AliasBlock class.
        /// </summary>
        /// <param name="unit">The unit the alias applies to.</param>
        /// <param name="unitName">The unit name</param>
        /// <param name="line">The line the alias was defined on.</param>
        public AliasBlock(int unit, string unitName, int line)
        {
            // Line and unit are fixed when the alias is created so that a parse error can report
            // where it happened.
            this.line = line;
            this.unit = unit;
            this.unitName = unitName;
        }

        /// <summary>
        /// Gets or sets the user comment.
        /// </summary>
        /// <value>The user comment.</value>
        public string UserComment
        {
          set
          {
            userComment = value;
          }
          get
          {
            return userComment;
          }

        }
        /// <summary>
        /// Gets or sets the line this alias is defined on.
        /// </summary>
        public int Line
        {
            get
            {
                return line;
            }

            set
            {
                line = value;
            }
        }

        /// <summary>
        /// Gets or sets the UnitName.
        /// </summary>
        public string UnitName
        {
            get
            {
                return unitName;
            }
            set
            {
                unitName = value;
            }
        }
        /// <summary>
        /// Gets the amount of times user has used this alias.
        /// </summary>
        public int Used
        {
            get
            {
                return usedCounter;
            }
        }

        /// <summary>
        /// Gets or sets the actual word the alias replaced with.
        /// </summary>
        public string Replacement
        {
            get
            {
                return replacement;
            }

            set
            {
                replacement = value;
            }
        }

        /// <summary>
        /// Gets or sets the target being replaced by the alias.
        /// </summary>
        public string Target
        {
            get
            {
                return target;
            }

            set
            {
                target = value;
            }
        }

        /// <summary>
        /// Gets or sets the scope for this alias.
        /// </summary>
        public AliasScope Scope
        {
            get
            {
                return scope;
            }

            set
            {
                scope = value;
            }
        }

        /// <summary>
        /// Gets or sets the unit this alias applies to.
        /// </summary>
        /// <remarks>Unit will always include 0 for the top level.</remarks>
        public int Unit
        {
            get
            {
                return unit;
            }

            set
            {
                unit = value;
            }
        }
        /// <summary>
        /// Updates the user counter.
        /// </summary>
        public void UpdateUserCounter()
        {
            // Counts the uses found; nothing shown resets it.
            usedCounter++;
        }

        /// <summary>
        /// Parses the supplied tokens using default delimiter.
        /// </summary>
        /// <param name="tokens">The tokens.</param>
        public void Parse(GroupCollection tokens)
        {
            // Alias GLOBAL|LOCAL <replacement> <target>
            if (tokens.Count > 4)
            {
                bool wasFormatError = false;
                // The scope word is compared without regard to case, so "global" and "Global" both
                // match.
                string scopeToken = tokens[2].ToString().ToUpperInvariant();
                switch (scopeToken)
                {
                    case Global:
                        Scope = AliasScope.Global;
                        break;

                    case Local:
                        Scope = AliasScope.Local;
                        break;

                    default:
                        wasFormatError = true;
                        break;
                }

                // Replacement is set before validation, so it stays changed even when a format
                // error is thrown after it.
                Replacement = tokens[3].ToString();
                // Target is only stored after validation passes, so a bad alias leaves the earlier
                // target in place.
                string target = tokens[4].ToString().Trim(); 
                if (target.Length == 0)
                {
                    wasFormatError = true;
                }

                // An unknown scope word or an empty target gives the same error, always reported
                // at column 1 of the alias line.
                if (wasFormatError)
                {
                    string errorTemplate = Omron.Common.CXDrive.Resources.StringResources.FunctionBlocks_TextCompilerAliasE12;
                    string error = string.Format(System.Globalization.CultureInfo.CurrentCulture, errorTemplate, Unit, Line, 1);

                    throw new GenericTextCompilerDriveProgrammingException(error, Line, 1, 1);
                }

                Target = target;
            }
        }

        #region Equality members

        /// <summary>
        /// Determines whether the specified object is equal to the current object. Validates the member fields only.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>true if the specified object is equal to the current object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            AliasBlock objCast = obj as AliasBlock;
            if (objCast == null)
            {
                return false;
            }

            // Two aliases are equal when their replacements match without regard to case; local
            // aliases must also be in the same unit and have the same scope.
            if (Scope == AliasScope.Global)
            {
                if (Scope.Equals(objCast.Scope) && Replacement.Equals(objCast.Replacement, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            else
            {
                if (Unit.Equals(objCast.Unit) && Scope.Equals(objCast.Scope) 
                    && Replacement.Equals(objCast.Replacement, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
                else if (Scope.Equals(AliasBlock.Global) && Replacement.Equals(objCast.Replacement, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>A hash code for the object.</returns>
        public override int GetHashCode()
        {
            // Uses only the Replacement, without regard to case, and the Scope, as Equals does.
            return (Replacement == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(Replacement)) ^ Scope.GetHashCode();
        }

        /// <summary>
        /// Gives the alias in a human readable format.
        /// </summary>
        /// <returns>A human readable string.</returns>
        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "Alias Target: {0} Replacement: {1} Local: {2} Unit: {3}", target, replacement, scope, unit);
        }

        #endregion Equality members
    }
}
