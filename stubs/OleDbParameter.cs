// Stand-in for System.Data.OleDb.OleDbParameter and OleDbParameterCollection of the Access/Jet
// OleDb provider. As with Jet, parameters bind to the '?' marks by position; names are not used.
using System.Collections;
using System.Collections.Generic;

namespace System.Data.OleDb
{
    public sealed class OleDbParameter
    {
        public OleDbParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        public string ParameterName { get; set; }

        public object Value { get; set; }
    }

    public sealed class OleDbParameterCollection : IEnumerable<OleDbParameter>
    {
        private readonly List<OleDbParameter> items = new List<OleDbParameter>();

        /// <summary>
        /// Unlike the OleDb provider, which throws for a null parameter or one already held by
        /// another collection, this stub adds any parameter unchecked.
        /// </summary>
        public OleDbParameter Add(OleDbParameter parameter)
        {
            items.Add(parameter);
            return parameter;
        }

        public OleDbParameter AddWithValue(string name, object value)
        {
            return Add(new OleDbParameter(name, value));
        }

        public void AddRange(Array values)
        {
            foreach (OleDbParameter parameter in values)
            {
                items.Add(parameter);
            }
        }

        public void Clear()
        {
            items.Clear();
        }

        public IEnumerator<OleDbParameter> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
