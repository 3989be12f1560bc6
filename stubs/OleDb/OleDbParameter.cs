// Stand-in for System.Data.OleDb.OleDbParameter and OleDbParameterCollection (Visual FoxPro OLE DB
// provider stand-in): parameters are bound by position, their names are ignored.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace System.Data.OleDb
{
    public sealed class OleDbParameter : DbParameter
    {
        public OleDbParameter() { }
        /// <summary>
        /// Giving a value here leaves OleDbType as VarWChar and DbType as String; the real class
        /// infers both from the value's type.
        /// </summary>
        public OleDbParameter(string name, object value) { ParameterName = name; Value = value; }
        public OleDbParameter(string name, OleDbType dataType) { ParameterName = name; OleDbType = dataType; }
        public OleDbParameter(string name, OleDbType dataType, int size) : this(name, dataType) { Size = size; }
        public OleDbParameter(string name, OleDbType dataType, int size, string srcColumn) : this(name, dataType, size) { SourceColumn = srcColumn; }
        public OleDbParameter(string parameterName, OleDbType dbType, int size, ParameterDirection direction, byte precision, byte scale,
            string sourceColumn, DataRowVersion sourceVersion, bool sourceColumnNullMapping, object value) : this(parameterName, dbType, size, sourceColumn)
        {
            Direction = direction;
            Precision = precision;
            Scale = scale;
            SourceVersion = sourceVersion;
            SourceColumnNullMapping = sourceColumnNullMapping;
            Value = value;
        }

        /// <summary>
        /// OleDbType and DbType are kept apart here; in the real class, setting either one sets the
        /// other to the matching type.
        /// </summary>
        public OleDbType OleDbType { get; set; } = OleDbType.VarWChar;
        public override DbType DbType { get; set; } = DbType.String;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; } = "";
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = "";
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get; set; }
        public new byte Precision { get; set; }
        public new byte Scale { get; set; }
        public override void ResetDbType() { DbType = DbType.String; }
    }

    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        private readonly List<OleDbParameter> _items = new List<OleDbParameter>();

        public new OleDbParameter this[int index] { get { return _items[index]; } set { _items[index] = value; } }
        public new OleDbParameter this[string name] { get { return _items[IndexOf(name)]; } set { _items[IndexOf(name)] = value; } }

        /// <summary>
        /// Add takes null and a parameter already held by another collection; the real collection
        /// throws for both.
        /// </summary>
        public OleDbParameter Add(OleDbParameter value) { _items.Add(value); return value; }
        public OleDbParameter Add(string name, OleDbType type) => Add(new OleDbParameter(name, type));
        public OleDbParameter Add(string name, OleDbType type, int size) => Add(new OleDbParameter(name, type, size));
        public OleDbParameter AddWithValue(string name, object value) => Add(new OleDbParameter(name, value));

        public override int Count => _items.Count;
        public override object SyncRoot => ((ICollection)_items).SyncRoot;
        public override int Add(object value) { _items.Add((OleDbParameter)value); return _items.Count - 1; }
        public override void AddRange(Array values) { foreach (object value in values) Add(value); }
        public override void Clear() { _items.Clear(); }
        public override bool Contains(object value) => _items.Contains(value as OleDbParameter);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) { ((ICollection)_items).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() => _items.GetEnumerator();
        public override int IndexOf(object value) => _items.IndexOf(value as OleDbParameter);
        public override int IndexOf(string parameterName) => _items.FindIndex(p => p.ParameterName == parameterName);
        public override void Insert(int index, object value) { _items.Insert(index, (OleDbParameter)value); }
        public override void Remove(object value) { _items.Remove(value as OleDbParameter); }
        public override void RemoveAt(int index) { _items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { _items.RemoveAt(IndexOf(parameterName)); }
        protected override DbParameter GetParameter(int index) => _items[index];
        protected override DbParameter GetParameter(string parameterName) => this[parameterName];
        protected override void SetParameter(int index, DbParameter value) { _items[index] = (OleDbParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { this[parameterName] = (OleDbParameter)value; }
    }
}
