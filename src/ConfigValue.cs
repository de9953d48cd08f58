/*
 * Holds the object graph that XmlSerializer writes as the settings file under the root element
 * PasswordButtons. Public fields become elements, and the XmlIgnore properties are views over
 * those fields. Config.ConvertOldVersion renames older files' elements to match these names.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace PasswordButtons
{
    [XmlRoot("PasswordButtons")]
    public class ConfigValue
    {
        public string Version;
        public _Window Window;
        public _Password Password=new _Password();
        public _Settings Settings=new _Settings();
        [XmlArrayItem("Item")]
        public List<string> History=new List<string>();

        public class _Password
        {
            public int SelectedIndex;
            [XmlIgnore]
            public Password SelectedItem {
                // Indexes Items directly, so it throws when SelectedIndex is outside the list or
                // the list is empty.
                get { return Items[SelectedIndex]; }
                set { Items[SelectedIndex]=value; }
            }
            /// <summary>
            /// Entries are written as repeated &lt;Item&gt; elements directly under
            /// &lt;Password&gt;, with no wrapper element.
            /// </summary>
            [XmlElement("Item")]
            public List<Password> Items=new List<Password>();
        }
        public class _Settings
        {
            public bool AutoGenerate;
            public bool AutoUpdate;
            private CopyAction copyAction;
            public CopyAction CopyAction {
                get { return copyAction; }
                // Choosing Add clears the clipboard, including when the serializer sets this
                // property while loading a file that holds Add.
                set { copyAction=value; if(value==CopyAction.Add) Clipboard.Clear(); }
            }
        }
        /// <summary>
        /// A struct held in a field, so Config.Value.Window.Bounds=... changes the stored value in
        /// place.
        /// </summary>
        public struct _Window
        {
            public int X,Y;
            public int Width,Height;
            public FormWindowState State;
            [XmlIgnore]
            public Rectangle Bounds {
                // A window with no saved data gives an all-zero Rectangle, which MainForm treats
                // as empty and does not apply.
                get { return new Rectangle(X,Y,Width,Height); }
                set { X=value.X; Y=value.Y; Width=value.Width; Height=value.Height; }
            }
        }
    }
}
