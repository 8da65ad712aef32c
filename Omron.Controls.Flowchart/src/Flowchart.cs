/*
 * Holds a program unit's number, name, subroutine flag and list of blocks, and picks its entry
 * block from that list. EntryPoint prefers the SubroutineEntry block with the lowest block number;
 * if there is none, it falls back to the lowest-numbered block of any type. ParentUnitNumber
 * reports the stored task unit number only while the unit is a subroutine.
 */
using System;
using System.Collections.Generic;
using Omron.Common.DataModel;
using System.Xml.Serialization;

namespace Omron.Controls.Flowchart
{
    public class Flowchart : ICAProgramUnit
    {
        public Flowchart()
        {
        }

        #region Fields
        int unitNumber;
        string name = string.Empty;
        bool subroutine = false;
        int taskUnitNumber = 0;

        /// <summary>
        /// This list is exposed directly through Blocks, so callers add and remove blocks on it in
        /// place.
        /// </summary>
        List<ICABlock> blocks = new List<ICABlock>();        
        #endregion  

        #region ICAProgramUnit Members

        public int UnitNumber
        {
            get
            {
                return this.unitNumber;
            }
            set
            {
                this.unitNumber = value;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public System.Collections.Generic.ICollection<ICABlock> Blocks
        {
            get { return this.blocks; }
        }

        /// <summary>
        /// Gets the entry point associated with this @e ICAProgramUnit.
        /// </summary>
        /// <remarks>
        /// If this property cannot resolve an entry point <b>null</b> is
        /// returned.
        /// </remarks>
        /// <date>01/09/2008</date>
        public ICABlock EntryPoint
        {
            get
            {
                ICAAtomicBlock entryBlock = null;
                // If an entry point isn't present we will select the subroutine
                //  block with the lowest block number. 
                bool foundSubroutine = false;
                // The foreach casts each entry to ICAAtomicBlock, so every block in the list must
                // implement that interface or the cast throws InvalidCastException.
                foreach (ICAAtomicBlock block in this.blocks)
                {
                    if (block == null || block.Descriptor == null)
                    {
                        continue;
                    }
                    // The first usable block seeds the search. Null blocks and blocks without a
                    // descriptor are ignored, so an empty list, or one with no usable block,
                    // yields null.
                    if (entryBlock == null)
                    {
                        entryBlock = block;
                        foundSubroutine = block.Descriptor.Type == BlockType.SubroutineEntry;
                        continue;
                    }

                    if (block != null && block.Descriptor != null)
                    {
                        // Once a SubroutineEntry block is seen it replaces any plain candidate
                        // regardless of number, and later plain blocks are no longer considered.
                        // For blocks numbered 5, 3, 7 (SubroutineEntry) and 4 (SubroutineEntry),
                        // the candidate goes 5, 3, 7, 4, and 4 is returned.
                        if (block.Descriptor.Type  == BlockType.SubroutineEntry)
                        {
                            // If we're already tracking a subroutine block then we 
                            // must compare again that block.
                            if (foundSubroutine)
                            {
                                // The comparison is strict, so of two blocks with equal numbers
                                // the one earlier in the list is kept.
                                if (block.BlockNumber < entryBlock.BlockNumber)
                                {
                                    entryBlock = block;
                                }
                            }
                            else
                            {
                                // the current block is the first subroutine block
                                // found so use that in place of the lowest block
                                // number
                                entryBlock = block;
                                foundSubroutine = true;
                            }
                            continue;
                        }
                        else if (!foundSubroutine && block.BlockNumber < entryBlock.BlockNumber)
                        {
                            entryBlock = block;
                        }
                    }

                }
                return entryBlock;
            }
        }

        public bool IsSubroutine
        {
            get
            {
                return this.subroutine;
            }
            set
            {
                this.subroutine = value;
            }
        }

        public int ParentUnitNumber
        {
            get
            {
                // A unit that is not a subroutine reports 0 even when a task unit number has been
                // set. The stored value is kept and is reported again once IsSubroutine becomes
                // true.
                return this.IsSubroutine ? this.taskUnitNumber : 0;
            }
            set
            {
                this.taskUnitNumber = value;
            }
        }

        /// <summary>
        /// Returns true without checking any state.
        /// </summary>
        public bool Invariant()
        {
            return true;
        }

        #endregion
    }
}
