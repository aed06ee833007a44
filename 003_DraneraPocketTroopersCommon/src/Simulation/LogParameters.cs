/*
 * Stores log values in a dictionary keyed by LogKey. SetParameter puts values in and stores enums
 * as int; GetParameter reads them back as object or cast to a type; ToString joins them as
 * key=value pairs.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

#endregion

namespace Dranera.PocketTroopers.Common.Simulation
{
    public class LogParameters
    {
        #region Constructors

        public LogParameters(Dictionary<LogKey, object> parameters = null)
        {
            // A null argument gets a fresh dictionary. A supplied dictionary is used by reference,
            // so later changes made by either side are shared.
            Parameters = parameters ?? new Dictionary<LogKey, object>();
        }

        private LogParameters()
        {
        }

        #endregion Constructors

        #region Public members

        public Dictionary<LogKey, object> Parameters { get; private set; }

        #region Methods

        public object GetParameter(LogKey key)
        {
            // The Dictionary indexer throws KeyNotFoundException when the key is missing; the
            // generic overload does the same.
            return Parameters[key];
        }

        public T GetParameter<T>(LogKey key)
        {
            return (T)Parameters[key];
        }

        public void SetParameter(LogKey key, object value)
        {
            // Enums are stored as their int value, so ToString shows the number rather than the
            // name. The cast throws InvalidCastException for an enum whose underlying type is not
            // int.
            if (value is Enum)
                Parameters[key] = (int)value;
            else
                Parameters[key] = value;
        }

        #endregion Methods

        public override string ToString()
        {
            var builder = new StringBuilder();
            foreach (var parameter in Parameters)
            {
                LogKey key = parameter.Key;
                // Output looks like "A=1; B=x; ", with a trailing separator, in the dictionary's
                // enumeration order.
                builder.Append(string.Format("{0}={1}; ", key, parameter.Value));
            }

            return builder.ToString();
        }

        #endregion Public members
    }
}
