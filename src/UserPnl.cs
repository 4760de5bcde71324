using System.Drawing;
using System.Windows.Forms;

namespace WL800_Loader
{
    /// <summary>
    /// One row of the device's TCP users: number, name and ID as the device reports them, and a
    /// "Remove" check box; an unused slot shows only its number and the not-used text.
    /// </summary>
    public class UserPnl : Panel
    {
        Label lb_title = new Label();
        Label lb_name = new Label();
        Label lb_id = new Label();
        CheckBox chb_remove = new CheckBox();
        string nameLabel, notUsedText, idLabel;
        string nameVal = "", id = "";
        bool used;

        public UserPnl(bool used, int index, string name, string id, Point location, string title, string nameLabel, string notUsedText, string idLabel, string removeText)
        {
            this.nameLabel = nameLabel;
            this.notUsedText = notUsedText;
            this.idLabel = idLabel;
            // One row per user, 30 px apart below the given location.
            Location = new Point(location.X, location.Y + 30 * index);
            Size = new Size(630, 26);
            lb_title.AutoSize = true;
            lb_title.Location = new Point(0, 5);
            lb_title.Text = title + " " + (index + 1).ToString();
            lb_name.AutoSize = true;
            lb_name.Location = new Point(70, 5);
            lb_id.AutoSize = true;
            lb_id.Location = new Point(330, 5);
            chb_remove.AutoSize = true;
            chb_remove.Location = new Point(540, 3);
            chb_remove.Text = removeText;
            Controls.Add(lb_title);
            Controls.Add(lb_name);
            Controls.Add(lb_id);
            Controls.Add(chb_remove);
            nameVal = name;
            this.id = id;
            Used = used;
        }

        public bool Used
        {
            get { return used; }
            set { used = value; Show(); }
        }

        public string NameVal
        {
            get { return nameVal; }
            set { nameVal = value; Show(); }
        }

        public string ID
        {
            get { return id; }
            set { id = value; Show(); }
        }

        public bool Checked
        {
            get { return chb_remove.Checked; }
            set { chb_remove.Checked = value; }
        }

        new void Show()
        {
            lb_name.Text = used ? nameLabel + " " + nameVal.TrimEnd('\0', ' ') : notUsedText;
            lb_id.Text = used ? idLabel + " " + id : "";
            chb_remove.Visible = used;
        }
    }
}
