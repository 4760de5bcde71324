/*
 * Binds one device setting field to a WinForms control or custom panel, and converts its value
 * between raw bytes and the control in both directions. Each link holds a field type number, a
 * conversion kind and a control. Links nest through Child: a parent matches a container field and
 * passes its inner list to the child, and an Indexed link repeats over a List<Object> of
 * per-element controls. Load decodes received usep_field items into controls, GetData encodes
 * control values into new usep_field items, and the remaining methods follow the same Child chain
 * down to the leaf. Load, Check and SetEnabled reassign the grandchild's LinkedControl on every
 * pass, and Load also overwrites the child's Type, so a link tree keeps state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace WL800_Loader
{
    public class SettToIFLink
    {
        /// <summary>
        /// Chooses the byte layout used by both Load and GetData and, for the custom panels, which
        /// panel property is read or written. Several members share one layout; for example
        /// out_inv, out_pulse and in_rst are one-byte flags handled like tbool.
        /// </summary>
        public enum ConversionType
        {
                tbool,
                u16,
                u16hex,
                u32,
                u32_10digits,
                ip,
                mac,
                ascii,
                hexstr,
                /// <summary>
                /// On save idx writes one byte, idx16 two little-endian bytes and idxByVal four
                /// bytes. On load all of them accept a field of 1, 2 or 4 bytes.
                /// </summary>
                idx,
                idx16,
                /// <summary>
                /// Load subtracts one from the stored number and GetData adds one back, so a stored
                /// 1 selects list position 0.
                /// </summary>
                idx_nuo_1,
                auth,
                unicodeBE,
                /// <summary>
                /// Stores the number written in the selected list item rather than its position; on
                /// load, the item whose text parses to the stored number is selected.
                /// </summary>
                idxByVal,

                //in/out CPU cards specific
                out_f,
                out_inv,
                out_pulse,
                out_pulseLen,
                in_f,
                in_lt,
                in_rst,
                in_sens,
                in_no_react,
                in_max_trg,
                in_cid,

                /// <summary>
                /// The inverse of tbool: a stored 0 checks the control, and saving writes 1 for
                /// unchecked and 0 for checked.
                /// </summary>
                tbool_inverted
        }

        /// <summary>
        /// Field type number matched against usep_field.type. For the child of an indexed parent,
        /// Load overwrites it with the element index on each pass.
        /// </summary>
        public ushort Type;
        /// <summary>
        /// Next link down the chain; a link without Child is a leaf that owns a real control.
        /// </summary>
        SettToIFLink Child;
        /// <summary>
        /// Marks a link whose LinkedControl is a List&lt;Object&gt; of per-element controls instead
        /// of a single control.
        /// </summary>
        bool Indexed;
        /// <summary>
        /// A WinForms control, one of the custom panels, or the element list of an indexed link;
        /// the leaf code dispatches on its runtime type.
        /// </summary>
        object LinkedControl;
        ConversionType ConvType;
        /// <summary>
        /// When set, GetData appends nothing for this link or anything below it.
        /// </summary>
        public bool ReadOnly;
        /// <summary>
        /// When set, Load reports success without decoding anything.
        /// </summary>
        public bool WriteOnly;
        /// <summary>
        /// Optional; used by Check for TextBox text and as an index range for ComboBox and ListBox.
        /// </summary>
        V Validator;
        /// <summary>
        /// Returned by GetTab from the leaf of the chain.
        /// </summary>
        string tab;
        bool mandatory;

        /// <summary>
        /// Full constructor; it is the only one that stores tab, and it defaults mandatory to
        /// false.
        /// </summary>
        public SettToIFLink(ushort type, bool ro, bool wo, object control, ConversionType t, bool indexed, V validator, SettToIFLink ch, string tab, bool mandatory = false)
        {
            Type = type;
            LinkedControl = control;
            ConvType = t;
            Indexed = indexed;
            Child = ch;
            ReadOnly = ro;
            WriteOnly = wo;
            Validator = validator;
            this.tab = tab;
            this.mandatory = mandatory;
        }

        /// <summary>
        /// Shorter constructor: tab is always null and mandatory is always true. Clone builds its
        /// copy through this one.
        /// </summary>
        public SettToIFLink(ushort type, bool ro, bool wo, object control, ConversionType t, bool indexed = false, V validator = null, SettToIFLink ch = null)
        {
            Type = type;
            LinkedControl = control;
            ConvType = t;
            Indexed = indexed;
            Child = ch;
            ReadOnly = ro;
            WriteOnly = wo;
            Validator = validator;
            this.tab = null;
            this.mandatory = true;
        }

        /// <summary>
        /// Returns true once a matching field has been decoded into the control, or at once for a
        /// write-only link when indat has at least one item. Returns false when indat is empty,
        /// when no item has this Type, or when no handler fits the control and conversion kind. The
        /// foreach casts every item to usep_field, so an item of another type throws
        /// InvalidCastException.
        /// </summary>
        public bool Load(List<Object> indat)
        {
            foreach (usep_field f in indat)
            {
                if (WriteOnly) 
                    return true;

                // Each handled branch returns, so normally only the first item with this Type is
                // used. An item that matches but reaches no handler lets the scan continue to
                // later items.
                if (f.type == Type)
                {
                    // Container field with a child link: the child decodes the inner list f.data
                    // instead of this item.
                    if (f.havechild && Child != null)
                    {
                        //svarbu sugautinti visus s_data vardijamus masyvo tipus
                        if (Child.Indexed)
                        {
                            // Stays true only if every element loaded successfully.
                            bool rez = true;

                            // For each index i, element i of the child's control list becomes the
                            // grandchild's control, and the child's Type is set to i. The child's
                            // own scan of f.data therefore picks the inner field typed i; for
                            // example, inner fields typed 0, 1 and 2 fill list[0], list[1] and
                            // list[2]. If the list is shorter than f.data, the grandchild keeps
                            // the control assigned last.
                            for (int i=0; i<f.data.Count; i++)
                            {
                                if (Child.Child != null && (Child.LinkedControl as List<Object>).Count > i)
                                    Child.Child.LinkedControl = (Child.LinkedControl as List<Object>)[i];
                                Child.Type = (ushort)i;
                                rez &= Child.Load(f.data);
                            }
                            // True only if every element loaded.
                            return rez;
                        }
                        else
                            return Child.Load(f.data);
                    }
                    else
                    {
                        // Leaf case. A field marked havechild that reaches a link with no Child is
                        // not decoded, and the scan moves on.
                        if (!f.havechild && LinkedControl != null)
                        {
                            //Konvertuojam is binaro i teksta
                            byte[] data = f.getBytes();
                            // A null byte array skips the item and the scan continues.
                            if (data != null)
                            {
                                // Defaults: empty text, false flag, idx -1 and an empty cid. Each
                                // conversion fills only the variable it uses, so a control whose
                                // type does not fit the kind receives the default; for example, a
                                // TextBox bound with tbool shows an empty string.
                                string text = "";
                                bool tbool = false;
                                int idx = -1;
                                byte[] cid = new byte[0];

                                switch (ConvType)
                                {
                                    // Writes the bytes in stored order as uppercase hex pairs
                                    // joined by dashes, e.g. {0x00,0x1A,0x2B,0x3C,0x4D,0x5E}
                                    // becomes "00-1A-2B-3C-4D-5E". The check removes the trailing
                                    // dash and also guards against empty data.
                                    case ConversionType.mac:
                                        foreach (byte b in data)
                                            text += b.ToString("X2") + "-";
                                        if (text.Length > 0) text = text.Substring(0, text.Length - 1);
                                        break;

                                    case ConversionType.ip:
                                        if (data.Length == 4)
                                            text = data[3] + "." + data[2] + "." + data[1] + "." + data[0];
                                        break;

                                    // Any nonzero first byte counts as set.
                                    case ConversionType.tbool:
                                    case ConversionType.out_inv:
                                    case ConversionType.out_pulse:
                                    case ConversionType.in_rst:
                                        if (data[0] != 0)
                                            tbool = true;
                                        break;

                                    case ConversionType.tbool_inverted:
                                        if (data[0] == 0)
                                            tbool = true;
                                        break;

                                    // All index-like kinds read a 1-, 2- or 4-byte number through
                                    // BitConverter in the machine's byte order. Any other length
                                    // leaves idx at -1.
                                    case ConversionType.idx:
                                    case ConversionType.idx16:
                                    case ConversionType.idx_nuo_1:
                                    case ConversionType.idxByVal:

                                    case ConversionType.out_f:
                                    case ConversionType.out_pulseLen:
                                    case ConversionType.in_f:
                                    case ConversionType.in_lt:
                                    case ConversionType.in_sens:
                                    case ConversionType.in_no_react:
                                    case ConversionType.in_max_trg:

                                        if (data.Length == 1) idx = data[0];
                                        if (data.Length == 2) idx = BitConverter.ToUInt16(data, 0);
                                        if (data.Length == 4) idx = (int)BitConverter.ToUInt32(data, 0);
                                        // For example, a stored 1 becomes position 0.
                                        if (ConvType == ConversionType.idx_nuo_1) idx--;
                                        
                                        // The text form feeds a Label or TextBox; the list and
                                        // panel branches below use idx itself.
                                        text = idx.ToString();
                                        break;

                                    // The raw value is replaced by an entry of a fixed lookup
                                    // table when it falls inside the table; larger values stay as
                                    // read. Only idx is set, so text stays empty.
                                    case ConversionType.auth:
                                        if (data.Length == 1) idx = data[0];
                                        if (data.Length == 2) idx = BitConverter.ToUInt16(data, 0);
                                        if (data.Length == 4) idx = (int) BitConverter.ToUInt32(data, 0);
                                        byte[] auTypes = { 0xFF,0,1,0xFF,2,3 };
                                        if (idx < auTypes.Length)
                                            idx = auTypes[idx];
                                        break;

                                    // Encoding.Default is the system ANSI code page on .NET
                                    // Framework, so the result depends on the machine's locale.
                                    case ConversionType.ascii:
                                        text = Encoding.Default.GetString(data);
                                        break;

                                    // UTF-16 big-endian, two bytes per character.
                                    case ConversionType.unicodeBE:
                                        text = Encoding.BigEndianUnicode.GetString(data);
                                        break;

                                    // No separators, e.g. {0xAB,0x01} becomes "AB01".
                                    case ConversionType.hexstr:
                                        foreach (byte b in data) { text += b.ToString("X2"); }
                                        break;

                                    // Reads the first two bytes; any further bytes are ignored.
                                    case ConversionType.u16:
                                        text = BitConverter.ToUInt16(data, 0).ToString();
                                        break;

                                    case ConversionType.u32:
                                        text = BitConverter.ToUInt32(data, 0).ToString();
                                        break;

                                    // Pads to ten digits, e.g. 42 becomes "0000000042".
                                    case ConversionType.u32_10digits:
                                        text = BitConverter.ToUInt32(data, 0).ToString("D10");
                                        break;

                                    // Four uppercase hex digits, e.g. 255 becomes "00FF".
                                    case ConversionType.u16hex:
                                        text = BitConverter.ToUInt16(data, 0).ToString("X4");
                                        break;

                                    // Copied so that the panel gets its own array rather than the
                                    // field's buffer.
                                    case ConversionType.in_cid:
                                        cid = new byte[data.Length];
                                        Array.Copy(data, cid, data.Length);
                                        break;
                                }

                                // Controls are tested in a fixed order, and the first type that
                                // matches receives the value and ends the load with true.
                                if (LinkedControl is Label)
                                {
                                    (LinkedControl as Label).Text = text;
                                    return true;
                                }

                                if (LinkedControl is TextBox)
                                {
                                    (LinkedControl as TextBox).Text = text;
                                    return true;
                                }

                                if (LinkedControl is CheckBox)
                                {
                                    (LinkedControl as CheckBox).Checked = tbool;
                                    return true;
                                }

                                if (LinkedControl is RadioButton)
                                {
                                    (LinkedControl as RadioButton).Checked = tbool;
                                    return true;
                                }

                                // For idxByVal the stored number is looked up among the item
                                // texts. For other kinds, an index past the last item is reset to
                                // 0, while a negative idx such as -1 passes through and clears the
                                // selection.
                                if (LinkedControl is ComboBox)
                                {
                                    if (ConvType == ConversionType.idxByVal)
                                    {
                                        bool exa = false;
                                        // Each item is parsed with Convert.ToUInt32 and compared
                                        // with the raw stored value, so non-numeric item text
                                        // throws. For example, items "9600" and "19200" with a
                                        // stored 19200 select index 1; when nothing matches, index
                                        // 0 is selected.
                                        for (int i=0; i<(LinkedControl as ComboBox).Items.Count; i++)
                                            if (Convert.ToUInt32((LinkedControl as ComboBox).Items[i] as string) == idx)
                                            {
                                                idx = i;
                                                exa = true;
                                                break;
                                            }

                                        if (!exa) idx = 0;
                                    }
                                    else
                                    if (idx >= (LinkedControl as ComboBox).Items.Count)
                                        idx = 0;

                                    (LinkedControl as ComboBox).SelectedIndex = idx;
                                    return true;
                                }

                                // Same selection rules as the ComboBox branch.
                                if (LinkedControl is ListBox)
                                {
                                    if (ConvType == ConversionType.idxByVal)
                                    {
                                        bool exa = false;
                                        for (int i = 0; i < (LinkedControl as ListBox).Items.Count; i++)
                                            if (Convert.ToUInt32((LinkedControl as ListBox).Items[i] as string) == idx)
                                            {
                                                idx = i;
                                                exa = true;
                                                break;
                                            }

                                        if (!exa) idx = 0;
                                    }
                                    else
                                    if (idx >= (LinkedControl as ListBox).Items.Count)
                                        idx = 0;

                                    (LinkedControl as ListBox).SelectedIndex = idx;
                                    return true;
                                }

                                // idx is taken as seconds of the day on a fixed date, e.g. 3725
                                // gives 01:02:05. A value of 86400 or more makes the hour invalid,
                                // and the DateTime constructor throws.
                                if (LinkedControl is DateTimePicker)
                                {
                                    (LinkedControl as DateTimePicker).Value = new DateTime(2000, 1, 1, idx / 3600, idx % 3600 / 60, (idx % 3600) % 60);
                                    return true;
                                }

                                // Only tbool, unicodeBE and hexstr are handled for this panel;
                                // other kinds fall through to the remaining checks.
                                if (LinkedControl is UserPnl)
                                {
                                    if (ConvType == ConversionType.tbool)
                                    {
                                        (LinkedControl as UserPnl).Used = tbool;
                                        return true;
                                    }
                                    else
                                        if (ConvType == ConversionType.unicodeBE)
                                        {
                                            (LinkedControl as UserPnl).NameVal = text;
                                            return true;
                                        }
                                        else
                                            if (ConvType == ConversionType.hexstr)
                                            {
                                                (LinkedControl as UserPnl).ID = text;
                                                return true;
                                            }
                                }

                                // TrimEnd with an empty array trims trailing white space.
                                if (LinkedControl is ParamPair)
                                {
                                    if (ConvType == ConversionType.unicodeBE)
                                    {
                                        text = text.TrimEnd(new char[0]);
                                        (LinkedControl as ParamPair).tb_Name.Text = text;
                                        return true;
                                    }
                                    else
                                        if (ConvType == ConversionType.tbool)
                                        {
                                            (LinkedControl as ParamPair).chb_InUse.Checked = tbool;
                                            return true;
                                        }
                                }

                                // Each input kind goes to its own panel property; in_max_trg
                                // returns true without touching the panel.
                                if (LinkedControl is InputsPnl)
                                {
                                    if (ConvType == ConversionType.in_f)
                                    {
                                        (LinkedControl as InputsPnl).Function = idx;
                                        return true;
                                    }
                                    if (ConvType == ConversionType.in_lt)
                                    {
                                        (LinkedControl as InputsPnl).LoopType = idx;
                                        return true;
                                    }
                                    if (ConvType == ConversionType.in_rst)
                                    {
                                        (LinkedControl as InputsPnl).Restore = tbool;
                                        return true;
                                    }
                                    if (ConvType == ConversionType.in_sens)
                                    {
                                        (LinkedControl as InputsPnl).LoopSpeed = idx;
                                        return true;
                                    }
                                    if (ConvType == ConversionType.in_no_react)
                                    {
                                        (LinkedControl as InputsPnl).LoopNoReact = idx;
                                        return true;
                                    }
                                    if (ConvType == ConversionType.in_max_trg)
                                    {
                                        //nera naudojamas 
                                        return true;
                                    }
                                    if (ConvType == ConversionType.in_cid)
                                    {
                                        (LinkedControl as InputsPnl).Cid = cid;
                                        return true;
                                    }
                                }

                                // Each output kind goes to its own panel property; other kinds
                                // fall through.
                                if (LinkedControl is OutputsPnl)
                                {
                                    if (ConvType == ConversionType.out_f)
                                    {
                                        (LinkedControl as OutputsPnl).Function = idx;
                                        return true;
                                    }
                                    if (ConvType == ConversionType.out_inv)
                                    {
                                        (LinkedControl as OutputsPnl).Inverted = tbool;
                                        return true;
                                    }
                                    if (ConvType == ConversionType.out_pulse)
                                    {
                                        (LinkedControl as OutputsPnl).Pulse = tbool;
                                        return true;
                                    }
                                    if (ConvType == ConversionType.out_pulseLen)
                                    {
                                        (LinkedControl as OutputsPnl).PulseLen = idx;
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Reached when no item matched this Type or none was handled.
            return false;
        }


        /// <summary>
        /// Appends this link's encoded value or values to rez. Nothing is appended for a read-only
        /// link, a skipped control, or a value that cannot be encoded. With getall false, disabled
        /// controls are skipped; with getall true they are included, although several panel kinds
        /// check Enabled or InUse regardless of getall.
        /// </summary>
        public void GetData(ref List<Object> rez, bool getall)
        {
            if (ReadOnly)
                return;

            if (Child != null)
            {
                // Unlike Load, which tests Child.Indexed, here the link itself is indexed: its own
                // LinkedControl is the element list, and its Child is pointed at each element in
                // turn.
                if (Indexed)
                {
                    usep_field ex_field = null;

                    for (int i = 0; i < (LinkedControl as List<Object>).Count; i++)
                    {
                        List<Object> dataFromChilds = new List<Object>();

                        Child.LinkedControl = (LinkedControl as List<Object>)[i];
                        Child.GetData(ref dataFromChilds, getall);

                        // Output for element i is merged into an existing rez item typed i, so
                        // sibling indexed links fill the same per-element group; for example, two
                        // such links each yielding a value for element 0 end up in one field of
                        // type 0 with two inner items. Every rez item is cast to usep_field.
                        if (dataFromChilds.Count != 0)
                        {
                            bool exI = false;
                            for (int j = 0; j < rez.Count; j++)
                            {
                                ex_field = (usep_field)rez[j];
                                if (ex_field.type == i)
                                {
                                    exI = true;
                                    break;
                                }
                            }

                            // No existing group for this index, so a new container field typed i
                            // is created.
                            if (!exI)
                                ex_field = new usep_field((ushort)i, false, true, false, new List<Object>());

                            ex_field.data.AddRange(dataFromChilds);

                            // Only a new field is added here; an existing one was already extended
                            // in place.
                            if (!exI && ex_field.data.Count != 0) rez.Add(ex_field);
                        }
                    }

                    return;
                }

                // Non-indexed container: inner fields go into an existing rez item with the same
                // Type, so several links sharing a Type build one container. Otherwise a new
                // container is added, but only if the child produced something.
                bool exists = false;
                foreach (usep_field f in rez)
                {
                    if (f.type == Type)
                    {
                        // The child appends directly into the existing field's inner list.
                        Child.GetData(ref f.data, getall);
                        exists = true;
                        break;
                    }
                }

                if (!exists)
                {
                    List<Object> data = new List<Object>();
                    Child.GetData(ref data, getall);

                    if (data.Count != 0)
                        rez.Add(new usep_field(Type, false, true, false, data));
                }
            }
            else
            {
                // Leaf: first read the control into text, tbool, idx or cid, then encode according
                // to ConvType.
                if (LinkedControl != null )
                {
                    // Same defaults as in Load. A control type not handled below leaves them
                    // unchanged, and the encoding then uses the defaults.
                    string text = "";
                    bool tbool = false;
                    int idx = -1;
                    byte[] cid = new byte[0];


                    if (LinkedControl is Label)
                    {
                        // Each plain control is skipped when it is disabled, unless getall is set.
                        if (!getall && !(LinkedControl as Label).Enabled)
                            return;

                        text = (LinkedControl as Label).Text;
                    }

                    if (LinkedControl is TextBox)
                    {
                        if (!getall && !(LinkedControl as TextBox).Enabled)
                            return;

                        text = (LinkedControl as TextBox).Text;
                    }
                    
                    if (LinkedControl is CheckBox)
                    {
                        if (!getall && !(LinkedControl as CheckBox).Enabled)
                            return;

                        tbool = (LinkedControl as CheckBox).Checked;
                    }

                    if (LinkedControl is RadioButton)
                    {
                        if (!getall && !(LinkedControl as RadioButton).Enabled)
                            return;

                        tbool = (LinkedControl as RadioButton).Checked;
                    }

                    if (LinkedControl is ComboBox)
                    {
                        if (!getall && !(LinkedControl as ComboBox).Enabled)
                            return;

                        // SelectedIndex is -1 when nothing is selected. For idxByVal the selected
                        // item text is turned into its number, e.g. "19200" becomes 19200.
                        idx = (LinkedControl as ComboBox).SelectedIndex;
                        if (ConvType == ConversionType.idxByVal && idx >= 0)
                            idx = (int)Convert.ToUInt32((LinkedControl as ComboBox).Items[idx] as string);
                    }

                    if (LinkedControl is ListBox)
                    {
                        if (!getall && !(LinkedControl as ListBox).Enabled)
                            return;

                        idx = (LinkedControl as ListBox).SelectedIndex;
                        if (ConvType == ConversionType.idxByVal && idx >= 0)
                            idx = (int)Convert.ToUInt32((LinkedControl as ListBox).Items[idx] as string);
                    }

                    if (LinkedControl is DateTimePicker)
                    {
                        if (!getall && !(LinkedControl as DateTimePicker).Enabled)
                            return;

                        DateTime time = (LinkedControl as DateTimePicker).Value;
                        // The time part becomes seconds of the day and is clamped to 3..65535 so
                        // it fits two bytes. For example, 01:02:05 gives 3725, 23:59:59 gives
                        // 86399 and is clamped to 65535, and 00:00:01 is raised to 3.
                        idx = 3600 * time.Hour + 60 * time.Minute + time.Second;
                        if (idx > ushort.MaxValue) idx = ushort.MaxValue;
                        if (idx < 3) idx = 3;
                    }

                    if (LinkedControl is UserPnl)
                    {
                        if (!getall && !(LinkedControl as UserPnl).Enabled)
                            return;

                        // A UserPnl bound with tbool emits nothing when it is unchecked; when it
                        // is checked, tbool is reset, so the byte encoded below is 0.
                        if (ConvType == ConversionType.tbool)
                        {
                            tbool = (LinkedControl as UserPnl).Checked;
                            if (!tbool)
                                return;
                            else
                                tbool = false; //reikia atkurti tbool reiksme
                        }
                    }

                    if (LinkedControl is ParamPair)
                    {
                        // The name is cut to 16 characters, which is at most 32 bytes once encoded
                        // as UTF-16BE. The tbool part below checks chb_InUse.Enabled even when
                        // getall is set.
                        if (ConvType == ConversionType.unicodeBE)
                        {
                            if (!getall && !(LinkedControl as ParamPair).tb_Name.Enabled)
                                return;

                            text = (LinkedControl as ParamPair).tb_Name.Text;
                            if (text.Length > 16)
                                text = text.Substring(0, 16);
                        }

                        if (ConvType == ConversionType.tbool)
                        {
                            if (!(LinkedControl as ParamPair).chb_InUse.Enabled)
                                return;

                            tbool = (LinkedControl as ParamPair).chb_InUse.Checked;
                        }
                    }

                    // in_f depends on the panel's Enabled state and every other input kind on
                    // InUse; getall is not consulted.
                    if (LinkedControl is InputsPnl)
                    {
                        if (ConvType == ConversionType.in_f)
                        {
                            if (!(LinkedControl as InputsPnl).Enabled)
                                return;
                            idx = (LinkedControl as InputsPnl).Function;
                        }

                        if (ConvType == ConversionType.in_lt)
                        {
                            if (!(LinkedControl as InputsPnl).InUse)
                                return;
                            idx = (LinkedControl as InputsPnl).LoopType;
                        }

                        if (ConvType == ConversionType.in_rst)
                        {
                            if (!(LinkedControl as InputsPnl).InUse)
                                return;
                            tbool = (LinkedControl as InputsPnl).Restore;
                        }

                        if (ConvType == ConversionType.in_sens)
                        {
                            if (!(LinkedControl as InputsPnl).InUse)
                                return;
                            idx = (LinkedControl as InputsPnl).LoopSpeed;
                        }

                        if (ConvType == ConversionType.in_no_react)
                        {
                            if (!(LinkedControl as InputsPnl).InUse)
                                return;
                            idx = (LinkedControl as InputsPnl).LoopNoReact;
                        }

                        if (ConvType == ConversionType.in_max_trg)
                        {
                            if (!(LinkedControl as InputsPnl).InUse)
                                return;
                            // in_max_trg always encodes 0.
                            idx = 0;
                        }

                        if (ConvType == ConversionType.in_cid)
                        {
                            if (!(LinkedControl as InputsPnl).InUse)
                                return;
                            // Copied so that the field does not share the panel's array.
                            cid = new byte[(LinkedControl as InputsPnl).Cid.Length];
                            Array.Copy((LinkedControl as InputsPnl).Cid, cid, cid.Length);
                        }
                    }

                    // out_f depends on the panel's Enabled state and the other output kinds on
                    // InUse; getall is not consulted.
                    if (LinkedControl is OutputsPnl)
                    {
                        if (ConvType == ConversionType.out_f)
                        {
                            if (!(LinkedControl as OutputsPnl).Enabled)
                                return;
                            idx = (LinkedControl as OutputsPnl).Function;
                        }

                        if (ConvType == ConversionType.out_inv)
                        {
                            if (!(LinkedControl as OutputsPnl).InUse)
                                return;
                            tbool = (LinkedControl as OutputsPnl).Inverted;
                        }

                        if (ConvType == ConversionType.out_pulse)
                        {
                            if (!(LinkedControl as OutputsPnl).InUse)
                                return;
                            tbool = (LinkedControl as OutputsPnl).Pulse;
                        }

                        if (ConvType == ConversionType.out_pulseLen)
                        {
                            if (!(LinkedControl as OutputsPnl).InUse)
                                return;
                            idx = (LinkedControl as OutputsPnl).PulseLen;
                        }
                    }

                    // If data is still null after the switch, no field is appended.
                    byte[] data = null;

                    switch (ConvType)
                    {
                        case ConversionType.ip:
                            data = new byte[4];
                            string[] ips = text.Split('.');
                            data[3] = Convert.ToByte(ips[0]);
                            data[2] = Convert.ToByte(ips[1]);
                            data[1] = Convert.ToByte(ips[2]);
                            data[0] = Convert.ToByte(ips[3]);
                            break;

                        case ConversionType.tbool:
                        case ConversionType.out_inv:
                        case ConversionType.out_pulse:
                        case ConversionType.in_rst:
                            data = new byte[1];
                            data[0] = 0;
                            if (tbool) data[0] = 1;
                            break;

                        case ConversionType.tbool_inverted:
                            data = new byte[1];
                            data[0] = 0;
                            if (!tbool) data[0] = 1;
                            break;

                        case ConversionType.idx:
                        case ConversionType.out_f:
                        case ConversionType.in_f:
                        case ConversionType.in_lt:
                        case ConversionType.in_sens:
                        case ConversionType.in_max_trg:
                            // One byte, truncated: values above 255 wrap around, and no selection
                            // (-1) becomes 0xFF.
                            data = new byte[1];
                            data[0] = (byte)idx;
                            break;
                        
                        case ConversionType.idx16:
                        case ConversionType.out_pulseLen:
                        case ConversionType.in_no_react:
                            // Two bytes, low byte first, e.g. 3725 becomes {0x8D,0x0E}.
                            data = new byte[2];
                            data[0] = (byte)idx;
                            data[1] = (byte)(idx >> 8);
                            break;

                        case ConversionType.idxByVal:
                            // Four bytes in machine order; -1 from an empty selection becomes
                            // 0xFFFFFFFF.
                            data = BitConverter.GetBytes((uint)idx);
                            break;

                        // For example, position 0 is stored as 1.
                        case ConversionType.idx_nuo_1:
                            data = new byte[1];
                            data[0] = (byte)(idx + 1);
                            break;

                        // The selected list position is used as an index into the table.
                        case ConversionType.auth:
                            data = new byte[1];
                            // This maps the list position to the device auth code. No selection or
                            // a position past the table sends no field at all.
                            int[] auTypes = {1,2,4,5};

                            if (idx >= 0 && idx < auTypes.Length)
                                data[0] = (byte)auTypes[idx];
                            else
                                return; //none

                            break;

                        case ConversionType.ascii:
                            // Uses the same ANSI code page as Load, so characters outside it do
                            // not survive the round trip.
                            data = Encoding.Default.GetBytes(text);
                            break;

                        case ConversionType.unicodeBE:
                            data = Encoding.BigEndianUnicode.GetBytes(text);
                            break;

                        case ConversionType.hexstr:
                            // Odd-length text drops its last character, e.g. "ABC" becomes {0xAB}.
                            // A pair that is not hex throws.
                            data = new byte[text.Length / 2];
                            for (int i = 0; i < text.Length / 2; i++)
                                data[i] = Convert.ToByte(text.Substring(i * 2, 2), 16);
                            break;

                        case ConversionType.u16:
                            // Convert.ToUInt16 throws on text that is empty, non-numeric or above
                            // 65535.
                            data = BitConverter.GetBytes(Convert.ToUInt16(text));
                            break;

                        case ConversionType.u32:
                        // The ten-digit padding only affects display; any value up to 4294967295
                        // is accepted.
                        case ConversionType.u32_10digits:
                            data = BitConverter.GetBytes(Convert.ToUInt32(text));
                            break;

                        case ConversionType.u16hex:
                            // The text is parsed as hex, e.g. "00FF" gives 255 and the bytes
                            // {0xFF,0x00}.
                            data = BitConverter.GetBytes(Convert.ToUInt16(text, 16));
                            break;

                        case ConversionType.in_cid:
                            // Always five bytes; a cid of any other length is sent as five zeros.
                            data = new byte[5];
                            if (cid.Length == 5)
                                Array.Copy(cid, data, 5);
                            break;

                        case ConversionType.mac:
                            // Dashes and spaces are removed. Only exactly 12 remaining characters
                            // are encoded, in order, into 6 bytes; any other length leaves data
                            // null, so no field is sent.
                            text = text.Replace("-", "");
                            text = text.Replace(" ", "");
                            if (text.Length == 12)
                            {
                                data = new byte[6];
                                for (int i = 0; i < 6; i++)
                                    data[i] = Convert.ToByte(text.Substring(i * 2, 2), 16);
                            }
                            break;
                    }

                    if (data == null) return;

                    List<Object> lst = new List<object>();
                    lst.Add(data);
                    // A leaf field whose inner list holds exactly one byte array.
                    usep_field f = new usep_field(Type, false, false, false, lst);
                    rez.Add(f);
                }
            }
        }

        /// <summary>
        /// Returns false if any validated control fails and paints each failing control red. The
        /// colour is reset before testing so an earlier red mark clears, and disabled controls
        /// always pass.
        /// </summary>
        public bool Check()
        {
            bool All = true;

            if (Child != null)
            {
                // The grandchild's control is repointed per element as in Load, but the child's
                // Type is left unchanged.
                if (Child.Indexed)
                {
                    for (int i = 0; i < (Child.LinkedControl as List<Object>).Count; i++)
                    {
                        if (Child.Child != null)
                            Child.Child.LinkedControl = (Child.LinkedControl as List<Object>)[i];
                        All &= Child.Check();
                    }
                    return All;
                }
                else
                    return Child.Check();
            }

            // Only a TextBox with a validator is checked against V; a TextBox without one falls
            // through and passes.
            if (Validator != null && LinkedControl is TextBox)
            {
                (LinkedControl as TextBox).BackColor = SystemColors.Window;
                if ((LinkedControl as TextBox).Enabled)
                {
                    All = Validator.Check((LinkedControl as TextBox).Text);
                    if (!All)
                        (LinkedControl as TextBox).BackColor = Color.Red;
                }
            }
            else
                if (LinkedControl is ComboBox)
                {
                    (LinkedControl as ComboBox).BackColor = SystemColors.Window;
                    if ((LinkedControl as ComboBox).Enabled)
                    {
                        // The default range is positions 0 to Items.Count-1. A validator replaces
                        // it with Min to Max-1, so Max is exclusive here, unlike V's number
                        // bounds. For example, Min 1 and Max 4 accept positions 1, 2 and 3, and no
                        // selection (-1) fails under the default range.
                        int min = 0, max = (LinkedControl as ComboBox).Items.Count;
                        if (Validator != null)
                        {
                            min = Validator.Min;
                            max = Validator.Max;
                        }
                        if ((LinkedControl as ComboBox).SelectedIndex < min || (LinkedControl as ComboBox).SelectedIndex >= max)
                        {
                            (LinkedControl as ComboBox).BackColor = Color.Red;
                            All = false;
                        }
                    }
                }
                else if (LinkedControl is ListBox)
                {
                    (LinkedControl as ListBox).BackColor = SystemColors.Window;
                    if ((LinkedControl as ListBox).Enabled)
                    {
                        // Same range rule as the ComboBox branch.
                        int min = 0, max = (LinkedControl as ListBox).Items.Count;
                        if (Validator != null)
                        {
                            min = Validator.Min;
                            max = Validator.Max;
                        }
                        if ((LinkedControl as ListBox).SelectedIndex < min || (LinkedControl as ListBox).SelectedIndex >= max)
                        {
                            (LinkedControl as ListBox).BackColor = Color.Red;
                            All = false;
                        }
                    }
                }


            // Controls with no matching rule pass.
            return All;
        }

        /// <summary>
        /// Applied to the leaf control; a ParamPair has both of its inner parts switched.
        /// </summary>
        public void SetEnabled(bool enabled)
        {
            if (Child != null)
            {
                if (Child.Indexed)
                {
                    for (int i = 0; i < (Child.LinkedControl as List<Object>).Count; i++)
                    {
                        if (Child.Child != null)
                            Child.Child.LinkedControl = (Child.LinkedControl as List<Object>)[i];
                        Child.SetEnabled(enabled);
                    }
                }
                else
                    Child.SetEnabled(enabled);
            }
            else
            {
                if (LinkedControl is ParamPair)
                {
                    (LinkedControl as ParamPair).tb_Name.Enabled = enabled;
                    (LinkedControl as ParamPair).chb_InUse.Enabled = enabled;
                }
                else
                    if (LinkedControl is ComboBox)
                    {
                        (LinkedControl as ComboBox).Enabled = enabled;
                    }
                    else
                        (LinkedControl as Control).Enabled = enabled;
            }
        }

        /// <summary>
        /// The flag is taken from the deepest link of the chain.
        /// </summary>
        public bool GetMandatory()
        {
            if (Child != null)
                return Child.GetMandatory();
            return mandatory;
        }

        /// <summary>
        /// The tab is taken from the deepest link of the chain.
        /// </summary>
        public string GetTab()
        {
            if (Child != null)
                return Child.GetTab();
            return tab;
        }

        /// <summary>
        /// Copies the whole Child chain, so per-pass changes to Type and LinkedControl in the copy
        /// do not reach the source. The control and validator objects are passed to the copy as the
        /// same references. Because the shorter constructor is used, the copy has a null tab and
        /// reports mandatory as true.
        /// </summary>
        public SettToIFLink Clone()
        {
            SettToIFLink ch = null;

            if (Child != null) ch = Child.Clone();

            return new SettToIFLink(Type, ReadOnly, WriteOnly, LinkedControl, ConvType, Indexed, Validator, ch);
        }

        /// <summary>
        /// For example, Type 0x1A gives "Type=001A Control=" followed by the control's Name.
        /// </summary>
        public string Print()
        {
            string c = "null";
            if (LinkedControl != null) 
                c = (LinkedControl as Control).Name;
            return "Type="+Type.ToString("X4") + " Control=" + c;
        }
    }
}
