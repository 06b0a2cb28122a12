// Stands in for SAP .NET Connector 3 (namespace SAP.Middleware.Connector): the repository, function and data
// container members TelsaTor calls. Field and parameter names are found regardless of case.
using System;
using System.Collections;
using System.Collections.Generic;

namespace SAP.Middleware.Connector
{
    public class RfcRepository
    {
        private readonly SapSystem system;

        internal RfcRepository(SapSystem system)
        {
            this.system = system;
        }

        public IRfcFunction CreateFunction(string name)
        {
            return system.CreateFunction(name.ToUpperInvariant());
        }
    }

    public interface IRfcFunction
    {
        void SetValue(string name, object value);
        string GetString(string name);
        IRfcStructure GetStructure(string name);
        IRfcTable GetTable(string name);
        void Invoke(RfcDestination destination);
    }

    public interface IRfcField
    {
        string GetString();
    }

    public interface IRfcStructure
    {
        string GetString(string name);
        IRfcField this[string name] { get; }
    }

    /// <summary>Rows of one line type; SetValue and GetString work on the current row (the appended one, or the first after a call).</summary>
    public interface IRfcTable : IEnumerable<IRfcStructure>
    {
        int RowCount { get; }
        int ElementCount { get; }
        /// <summary>
        /// Metadata here carries only the element name, while the connector's also gives its data
        /// type and lengths.
        /// </summary>
        RfcElementMetadata GetElementMetadata(int index);
        void Append();
        void SetValue(string name, object value);
        string GetString(string name);
    }

    public class RfcElementMetadata
    {
        internal RfcElementMetadata(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    internal class RfcField : IRfcField
    {
        private readonly string value;

        internal RfcField(string value)
        {
            this.value = value;
        }

        public string GetString()
        {
            return value;
        }
    }

    internal class RfcStructure : IRfcStructure
    {
        internal readonly string[] Names;
        internal readonly string[] Values;

        internal RfcStructure(string[] names)
        {
            Names = names;
            Values = new string[names.Length];
            Clear();
        }

        internal void Clear()
        {
            for (int i = 0; i < Values.Length; i++)
            {
                Values[i] = "";
            }
        }

        internal bool Has(string name)
        {
            return Find(name) >= 0;
        }

        private int Find(string name)
        {
            return Array.FindIndex(Names, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
        }

        private int Index(string name)
        {
            int i = Find(name);
            if (i < 0)
            {
                throw new RfcBaseException("Element " + name + " unknown in line type " + string.Join(",", Names));
            }
            return i;
        }

        public string GetString(string name)
        {
            return Values[Index(name)];
        }

        public void SetValue(string name, object value)
        {
            // Any value is stored as its text with no type or length check, unlike the connector,
            // which converts by the field's declared type and throws when that fails.
            Values[Index(name)] = Convert.ToString(value) ?? "";
        }

        public IRfcField this[string name]
        {
            get { return new RfcField(GetString(name)); }
        }

        /// <summary>Copies the fields of another line that this one has too.</summary>
        internal void CopyFrom(RfcStructure other)
        {
            for (int i = 0; i < other.Names.Length; i++)
            {
                if (Has(other.Names[i]))
                {
                    SetValue(other.Names[i], other.Values[i]);
                }
            }
        }
    }

    internal class RfcTable : IRfcTable
    {
        internal readonly string[] Names;
        internal readonly List<RfcStructure> Rows = new List<RfcStructure>();
        private int current = -1;

        internal RfcTable(string[] names)
        {
            Names = names;
        }

        public int RowCount
        {
            get { return Rows.Count; }
        }

        public int ElementCount
        {
            get { return Names.Length; }
        }

        public RfcElementMetadata GetElementMetadata(int index)
        {
            return new RfcElementMetadata(Names[index]);
        }

        public void Append()
        {
            Rows.Add(new RfcStructure(Names));
            current = Rows.Count - 1;
        }

        /// <summary>Appends a row with the given values in field order.</summary>
        internal RfcStructure Append(string[] values)
        {
            Append();
            Array.Copy(values, Rows[current].Values, Math.Min(values.Length, Names.Length));
            return Rows[current];
        }

        /// <summary>Replaces the rows by copies of the given lines; the first becomes the current row.</summary>
        internal void Fill(IEnumerable<RfcStructure> lines)
        {
            Rows.Clear();
            foreach (RfcStructure line in lines)
            {
                Append();
                Rows[current].CopyFrom(line);
            }
            current = Rows.Count > 0 ? 0 : -1;
        }

        private RfcStructure Current
        {
            get
            {
                if (current < 0)
                {
                    throw new RfcBaseException("Table " + string.Join(",", Names) + " has no current row");
                }
                return Rows[current];
            }
        }

        public void SetValue(string name, object value)
        {
            Current.SetValue(name, value);
        }

        public string GetString(string name)
        {
            return Current.GetString(name);
        }

        public IEnumerator<IRfcStructure> GetEnumerator()
        {
            foreach (RfcStructure row in Rows)
            {
                yield return row;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>A function of the system: its scalar import/export parameters, structures and tables.</summary>
    internal class RfcFunction : IRfcFunction
    {
        internal readonly string Name;
        internal readonly RfcStructure Scalars;
        internal readonly Dictionary<string, RfcStructure> Structures = new Dictionary<string, RfcStructure>(StringComparer.OrdinalIgnoreCase);
        internal readonly Dictionary<string, RfcTable> Tables = new Dictionary<string, RfcTable>(StringComparer.OrdinalIgnoreCase);

        internal RfcFunction(string name, params string[] scalars)
        {
            Name = name;
            Scalars = new RfcStructure(scalars);
        }

        public void SetValue(string name, object value)
        {
            Scalars.SetValue(name, value);
        }

        public string GetString(string name)
        {
            return Scalars.GetString(name);
        }

        public IRfcStructure GetStructure(string name)
        {
            return Find(Structures, name);
        }

        public IRfcTable GetTable(string name)
        {
            return Find(Tables, name);
        }

        private T Find<T>(Dictionary<string, T> parameters, string name)
        {
            T value;
            if (!parameters.TryGetValue(name, out value))
            {
                throw new RfcBaseException("Parameter " + name + " of function " + Name + " unknown");
            }
            return value;
        }

        public void Invoke(RfcDestination destination)
        {
            // The function runs in-process on the system data file rather than going over RFC to a
            // remote system.
            destination.Logon().Run(this);
        }
    }
}
