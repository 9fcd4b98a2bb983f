/*
 * Groups parameters under a section name in a dictionary keyed by parameter name, so names are
 * unique within a section. Public lookups never add entries; the internal GetParameter with
 * createNew set is how the settings class creates parameters on first write. Enumerating the
 * section yields the parameter objects themselves.
 */
#region Using namespaces

using System;
using System.Collections;
using System.Collections.Generic;

#endregion

namespace MiscLib.CustomSettings
{
    public class CustomSection : IEnumerable
    {
        #region Fields
        private string name;
        private Dictionary<string, CustomParameter> parameters;
        #endregion

        #region Constructor
        public CustomSection(string name)
        {
            this.name = name;
            this.parameters = new Dictionary<string, CustomParameter>();
        }
        #endregion

        #region Properties
        public string Name
        {
            get { return name; }
        }

        public CustomParameter this[string name]
        {
            get { return GetParameter(name, false); }
        }
        #endregion

        #region Methods
        public void Clear()
        { 
            parameters.Clear();
        }        

        /// <summary>
        /// Returns a snapshot array, so a caller can erase parameters while looping over it, which
        /// enumerating the dictionary directly would not allow.
        /// </summary>
        public string[] ReadParameters()
        {
            string[] parameters = new string[this.parameters.Keys.Count];
            this.parameters.Keys.CopyTo(parameters, 0);
            return parameters;
        }

        public bool EraseParameter(string parameterName)
        {
            if (parameterName != null)
                return parameters.Remove(parameterName);
            return false;
        }
        #endregion

        #region Internal methods
        internal CustomParameter GetParameter(string paramName, bool createNew)
        {
            CustomParameter parameter;
            // An existing parameter is returned as is even when createNew is set, so a later write
            // reuses the same object.
            if (parameters.TryGetValue(paramName, out parameter))
                return parameter;
            if (createNew)
            {
                parameter = new CustomParameter(paramName);
                parameters.Add(paramName, parameter);
                return parameter;
            }
            return null;
        }
        #endregion

        #region Enumeration Methods
        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (string paramName in parameters.Keys)
                yield return parameters[paramName];
        }
        #endregion
    }
}
