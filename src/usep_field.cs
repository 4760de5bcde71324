using System;
using System.Collections.Generic;
using System.Linq;

namespace WL800_Loader
{
    /// <summary>
    /// One setting record: a leaf holds its value as one byte[] in data, a container holds child
    /// usep_fields. The record layout on the wire is described in USEP.
    /// </summary>
    public class usep_field
    {
        public ushort type;
        public bool havechild;
        public List<object> data;

        /// <summary>
        /// The second and fourth arguments are passed as false by every caller and carry nothing.
        /// </summary>
        public usep_field(ushort type, bool unused1, bool havechild, bool unused2, List<object> data)
        {
            this.type = type;
            this.havechild = havechild;
            this.data = data ?? new List<object>();
        }

        /// <summary>
        /// The value of a leaf, or null for a container or a leaf without a value list.
        /// </summary>
        public byte[] getBytes()
        {
            if (havechild || data.Count == 0) return null;
            return data[0] as byte[];
        }

        public IEnumerable<usep_field> Children { get { return havechild ? data.OfType<usep_field>() : Enumerable.Empty<usep_field>(); } }

        public string print(string indent)
        {
            if (!havechild)
            {
                byte[] b = getBytes();
                return indent + type.ToString("X4") + ": " + (b == null ? "" : BitConverter.ToString(b)) + "\n";
            }
            string s = indent + type.ToString("X4") + ":\n";
            foreach (usep_field f in Children)
                s += f.print(indent + "\t");
            return s;
        }

        /// <summary>
        /// path[0] must be this field's type; the rest leads through the children to a leaf whose
        /// value is returned. Null when the path does not exist.
        /// </summary>
        public byte[] GetData(List<ushort> path)
        {
            if (path.Count == 0 || path[0] != type) return null;
            if (path.Count == 1) return getBytes();
            List<ushort> rest = path.GetRange(1, path.Count - 1);
            foreach (usep_field f in Children)
            {
                byte[] r = f.GetData(rest);
                if (r != null) return r;
            }
            return null;
        }

        public usep_field Clone()
        {
            List<object> d = new List<object>();
            foreach (object o in data)
            {
                if (o is usep_field) d.Add((o as usep_field).Clone());
                else if (o is byte[]) d.Add((o as byte[]).Clone());
            }
            return new usep_field(type, false, havechild, false, d);
        }

        /// <summary>
        /// Takes the values of the fields of the same type in fields (a template tree) into this
        /// tree; settings that the template lacks keep their values.
        /// </summary>
        public void Update(List<object> fields)
        {
            foreach (usep_field f in fields.OfType<usep_field>())
            {
                if (f.type != type || f.havechild != havechild) continue;
                if (!havechild)
                {
                    byte[] b = f.getBytes();
                    if (b != null) data = new List<object>() { b.Clone() };
                }
                else
                    foreach (usep_field ch in Children)
                        ch.Update(f.data);
            }
        }
    }
}
