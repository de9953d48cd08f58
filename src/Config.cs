/*
 * Loads and saves the program's settings file, keeping the result in the static Value that the
 * rest of the program reads and changes. Read must run before Write, because Read records the path
 * that Write saves to. When the file is missing, Read adds sample password entries and returns
 * without touching disk. Otherwise Read first upgrades an older file in place, after copying the
 * original to a backup, and then deserializes it through Serialize. Write drops entries whose
 * names carry the "(一時設定) " prefix and finds the selection again by name before it saves.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace PasswordButtons
{
    internal static class Config
    {
        /// <summary>
        /// Replaced as a whole by Read, so other code should read Config.Value each time rather
        /// than keep an old reference.
        /// </summary>
        public static ConfigValue Value=new ConfigValue();
        private static string xmlFileName;
        // The file's Version as read, before ConvertOldVersion rewrites it.
        private static string fileVersion;

        public static void Read(string fileName)
        {
            ConfigValue._Password password=Value.Password;

            // A name with no extension gets one, so "settings" becomes "settings.xml"; the path is
            // stored before the existence check so that Write targets it even when no file exists
            // yet.
            if(Path.GetExtension(fileName).Length==0) {
                fileName+=".xml";
            }
            xmlFileName=fileName;

            // SelectedIndex stays 0 here, and the file is first created by Write.
            if(!File.Exists(fileName)) {
                password.Items.Add(new Password("(サンプル) 英小文字・数字 6～8文字",6,8,false,"abcdefghijklmnopqrstuvwxyz0123456789",false,false));
                password.Items.Add(new Password("(拡張書式サンプル) 英小文字・数字 6～8文字",6,8,false,"exp:[a-z][0-9]",false,false));
                password.Items.Add(new Password("(拡張書式サンプル) 英小文字・数字 (i, l, 1 を除く) 6～8文字",6,8,false,"exp:[a-z][0-9][^il1]",false,false));
                password.Items.Add(new Password("(拡張書式サンプル) 英小/大文字 8文字固定",8,8,true,"exp:[a-z][A-Z]",false,false));
                return;
            }

            // Only ApplicationException is caught; on it the message is shown and the process ends
            // with exit code 1.
            try {
                ConvertOldVersion();
            }
            catch(ApplicationException e) {
                MessageBox.Show(e.Message,Defines.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Error);
                Environment.Exit(1);
            }

            Serialize serialize=new Serialize(xmlFileName);
            // Serialize.Read returns a new object rather than filling the one passed in, so
            // password is fetched again on the next line.
            Value=serialize.Read(Value);
            password=Value.Password;

            // fileVersion is the version before conversion; for files at "108" or below, a saved
            // index past the end of the list is reset so that SelectedItem does not throw.
            if(fileVersion.CompareTo("108")<=0
                    && password.SelectedIndex>=password.Items.Count)
            {
                password.SelectedIndex=0;
            }
        }

        public static void Write()
        {
            Value.Version=Defines.VersionID;

            ConfigValue._Password password=Value.Password;
            // The selected name is read before the removals shift the indexes.
            string selectedName=password.SelectedItem.Name;

            // The loop runs backwards so that RemoveAt does not skip the following entry; the
            // Count>1 test keeps one entry, so if every name is prefixed the first one survives.
            for(int i=password.Items.Count-1;i>=0;i--) {
                if(password.Items[i].Name.StartsWith("(一時設定) ") && password.Items.Count>1) {
                    password.Items.RemoveAt(i);
                }
            }
            if(selectedName.StartsWith("(一時設定) ")) {
                // For example, "(一時設定) A" becomes "A".
                selectedName=selectedName.Substring("(一時設定) ".Length);
            }

            // The selection is found again by name, so a removed prefixed entry maps to the saved
            // entry with the same remaining name. The first match wins; otherwise index 0 is used.
            int index=password.Items.Select(i => i.Name).ToList().FindIndex(s => s==selectedName);
            password.SelectedIndex=(index>=0 ? index : 0);

            {
                Serialize serialize=new Serialize(xmlFileName);
                serialize.Write(Value);
            }
        }

        /// <summary>
        /// Upgrades files older than version "111" by editing the raw XML: it renames elements to
        /// the names ConfigValue serializes, maps one CopyAction value, and copies the window
        /// bounds children up one level. Elements are taken by name, so each one that is used must
        /// exist. Before saving, the original is copied to a ".110" backup; a file whose name
        /// contains ".110" is refused instead.
        /// </summary>
        private static void ConvertOldVersion()
        {
            // Version による処理の分岐は行いません。
            // 設定が消えてしまうのを防ぐために、最低限必要な変換処理だけ行います。

            XmlDocument doc=new XmlDocument();
            // With no resolver, loading does not fetch external resources such as DTDs.
            doc.XmlResolver=null;
            doc.Load(xmlFileName);
            XmlElement eRoot=doc.DocumentElement;
            fileVersion=eRoot["Version"].InnerText;

            // String comparison, so "110" sorts below "111" and is converted.
            if(fileVersion.CompareTo("111")>=0) {
                return;
            }
            if(xmlFileName.Contains(".110")) {
                throw new ApplicationException("version 1.10 以下の設定バックアップ ファイルは開けません。");
            }

            eRoot["Version"].InnerText=Defines.VersionID;
            // RenameTag takes the new name first: here <Password> becomes <Item>, and then
            // <Passwords> becomes <Password>. Reversing these two calls would turn the new
            // <Password> into <Item>.
            RenameTag(eRoot,"Item","Password");
            RenameTag(eRoot,"Password","Passwords");
            // Fetched again after the renames because setting InnerXml rebuilds the child
            // elements, which leaves earlier references stale.
            RenameTag(eRoot["Password"],"FirstCharAlpha","FirstCharLetter");
            RenameTag(eRoot["Password"],"AllCharsNotAlpha","AllCharsNotLetter");
            XmlElement eSettings=eRoot["Settings"];
            RenameTag(eSettings,"AutoGenerate","GenerateOnStart");
            RenameTag(eSettings,"AutoUpdate","UpdateAutoPush");
            XmlElement eCopyAction=eSettings["CopyAction"];
            // The old "Exit" value becomes "ReplaceAndConfirm" so that the CopyAction enum can
            // read it.
            if(eCopyAction.InnerText=="Exit") {
                eCopyAction.InnerText="ReplaceAndConfirm";
            }
            RenameTag(eRoot["History"],"Item","Chars");
            // X, Y, Width and Height are copied from Window/Bounds into Window itself to match the
            // fields of _Window; the old Bounds element is left in place.
            XmlNode oldBounds=eRoot["Window"]["Bounds"];
            AddAnotherElement(oldBounds.ParentNode,oldBounds["X"]);
            AddAnotherElement(oldBounds.ParentNode,oldBounds["Y"]);
            AddAnotherElement(oldBounds.ParentNode,oldBounds["Width"]);
            AddAnotherElement(oldBounds.ParentNode,oldBounds["Height"]);

            // 互換性のためのバックアップ ファイルを作成。
            string backFile=Path.ChangeExtension(xmlFileName,".110"+Path.GetExtension(xmlFileName));
            File.Copy(xmlFileName,backFile);

            doc.Save(xmlFileName);
        }
        /// <summary>
        /// Matches only bare opening and closing tags with no attributes or spaces: oldName
        /// "Password" matches "&lt;Password&gt;" and "&lt;/Password&gt;" but not
        /// "&lt;Passwords&gt;".
        /// </summary>
        private static void RenameTag(XmlNode node,string newName,string oldName)
        {
            node.InnerXml=Regex.Replace(node.InnerXml,"<(?<isEnd>/?)"+oldName+">","<${isEnd}"+newName+">");
        }
        /// <summary>
        /// Copies only the element name and inner XML, not its attributes, and appends the copy as
        /// the last child of parentNode.
        /// </summary>
        private static void AddAnotherElement(XmlNode parentNode,XmlNode oldNode)
        {
            XmlElement adding=oldNode.OwnerDocument.CreateElement(oldNode.Name);
            adding.InnerXml=oldNode.InnerXml;
            parentNode.AppendChild(adding);
        }
    }
}
