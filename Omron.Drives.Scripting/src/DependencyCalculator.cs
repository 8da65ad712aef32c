/*
 * Works out, for each parameter, the full set of parameters its rule depends on through CALL
 * chains, and then the reverse list of parameters each one affects. Calculate first indexes every
 * parameter by its upper-cased Index. Parameters with no calls are marked done and the rest are
 * queued. A queued parameter is resolved only once all its callees are done; at that point it
 * inherits their dependent lists plus the callees themselves. Parameters must be set before
 * Calculate, which changes the DependentParameters and AffectedParameters lists of those
 * parameters in place.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Omron.Drives.Scripting
{
    internal class DependencyCalculator
    {
        /// <summary>
        /// Bookkeeping for one Calculate run. Processed turns true once the parameter's dependent
        /// list is final, so callers may copy from it.
        /// </summary>
        private class MapEntry
        {
            public bool Processed { get; set; }
            public IScriptParameter Parameter { get; set; }
        }

        public ICollection<IScriptParameter> Parameters { get; set; }

        public void Calculate()
        {
            if (Parameters == null)
            {
                throw new ScriptException("Property Parameters is null.");
            }

            Dictionary<string, MapEntry> map = new Dictionary<string, MapEntry>();
            Queue<IScriptParameter> processingQueue = new Queue<IScriptParameter>();

            //create map
            foreach (IScriptParameter par in Parameters)
            {
                MapEntry entry = new MapEntry();
                entry.Parameter = par;
                // Keys are upper-cased with the invariant culture, so CALL names in any case find
                // the entry. A later parameter with the same upper-cased Index replaces the
                // earlier one.
                map[par.Index.ToUpper(CultureInfo.InvariantCulture)] = entry;

                if (par.CalledParameters.Count > 0)
                {
                    entry.Processed = false;
                    processingQueue.Enqueue(par);
                }
                else
                {
                    entry.Processed = true;
                }
            }

            //Process and calculate all the dependent parameters
            int unprocessedRun = 0;
            while (processingQueue.Count > 0)
            {
                IScriptParameter par = processingQueue.Dequeue();
                bool processed = true;
                string parentRef = String.Empty;

                //check if there is unresolved dependency
                foreach (string dep in par.CalledParameters)
                {
                    parentRef = dep.ToUpper(CultureInfo.InvariantCulture);

                    if (map.ContainsKey(parentRef))
                    {
                        // Any callee not yet processed keeps this parameter pending. The loop
                        // still checks every callee, so an unknown one raises an error at once.
                        processed &= map[parentRef].Processed;
                    }
                    else
                    {
                        throw new ScriptException("Cannot find dependancy parameter " + dep + " for parameter " + par.Index + ".");
                    }
                }

                if (processed)
                {
                    //set the dependant parameters of the CalledParameter                   
                    foreach (string dep in par.CalledParameters)
                    {
                        parentRef = dep.ToUpper(CultureInfo.InvariantCulture);

                        MapEntry entry = map[parentRef];
                        IScriptParameter p = entry.Parameter;

                        // Copying the callee's final list makes dependencies transitive: if A
                        // calls B and B sets C, A ends up with both C and B.
                        foreach (string d in p.DependentParameters)
                        {
                            if (par.DependentParameters.Contains(d) == false)
                            {
                                par.DependentParameters.Add(d);
                            }
                        }

                        if(par.DependentParameters.Contains(parentRef) == false)
                        {
                            par.DependentParameters.Add(parentRef);
                        }
                    }

                    parentRef = par.Index.ToUpper(CultureInfo.InvariantCulture);
                    map[parentRef].Processed = true;
                    // A success resets the count of consecutive requeues, since a newly processed
                    // parameter may unblock others still in the queue.
                    unprocessedRun = 0;
                }
                else
                {
                    // Requeued until all its callees are processed. If the calls form a cycle,
                    // no queued parameter can progress and the calculation stops.
                    unprocessedRun++;
                    // Once consecutive requeues exceed the remaining queue length, every entry has
                    // been retried with no progress. Example with A and B calling each other,
                    // queue [A,B]: A is requeued (1 > 1 is false), then B fails with 2 > 1, and
                    // the error names B.
                    if (unprocessedRun > processingQueue.Count)
                    {
                        throw new ScriptException("Cyclic dependency found for parameter " + par.Index + ".");
                    }
                    processingQueue.Enqueue(par);
                }
            }

            //calculate the list of parameters that make the current parameter not valid
            CalculateAffectedParameters(ref map);
        }

        /// <summary>
        /// Inverts the dependent lists. For each parameter P and each name N in P's list, P's
        /// upper-cased Index goes into N's AffectedParameters. Skipped are P itself, duplicates,
        /// hidden parameters, and names that are not exact map keys.
        /// </summary>
        private void CalculateAffectedParameters(ref Dictionary<string, MapEntry> map)
        {
            foreach (IScriptParameter par in Parameters)
            {
                foreach (string str in par.DependentParameters)
                {
                    if (map.ContainsKey(str))
                    {
                        IScriptParameter p = map[str].Parameter;
                        var indexUpper = par.Index.ToUpper(CultureInfo.InvariantCulture);
                        if (indexUpper != str
                           && !p.AffectedParameters.Contains(indexUpper)
                           && par.Hidden == false)
                        {
                            p.AffectedParameters.Add(indexUpper);
                        }
                    }
                }
            }
        }
    }
}
