/*
 * Runs the main window. On load it works out the settings file path from the .config setting and a
 * -i option, reads the configuration, restores the window, fills the list, and may generate at
 * once. Generating fills the panel with as many buttons as fit, each showing a new password;
 * clicking one copies it according to CopyAction. Closing stores the window bounds and writes the
 * configuration. prevSelectedIndex remembers the selection last handled, so an unchanged choice
 * does not regenerate.
 */
using System;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using IDataObject=System.Windows.Forms.IDataObject;

namespace PasswordButtons
{
    public class MainForm:Form
    {
        private Font buttonFont;
        private System.ComponentModel.IContainer components;
        private ComboBox PasswordsComboBox;
        private FlowLayoutPanel ButtonsPanel;
        private Button GeneratePasswordButton;
        private Button OptionButton;
        private Button ExitButton;
        private Button HelpButton_;
        private int prevSelectedIndex=-1;

        public MainForm()
        {
            InitializeComponent();
        }

        private void MainForm_Load(object sender,EventArgs e)
        {
            string option_i=null;

            // Set so that the SettingFileName setting can use %ExeName%, which is expanded below.
            Environment.SetEnvironmentVariable("ExeName",Path.GetFileNameWithoutExtension(Defines.ExeFile));

            string settingFile=ConfigExe.GetSettingValue("SettingFileName");
            if(settingFile==null) {
                settingFile=Path.ChangeExtension(Defines.ExeFile,".xml");
            }
            else {
                settingFile=Environment.ExpandEnvironmentVariables(settingFile);
                // A relative setting resolves against the executable's folder; a rooted one is
                // kept as it is.
                settingFile=Path.Combine(Path.GetDirectoryName(Defines.ExeFile),settingFile);
            }

            // Accepts "-i" or "/i", optionally followed by ":" or "=": "/i:work.xml" and
            // "-iwork.xml" both give "work.xml". Arguments not starting with "-" or "/" are
            // ignored.
            foreach(var arg in Environment.GetCommandLineArgs().Skip(1)) {
                bool invalid=false;
                char c=arg[0];
                if(c.ToString().IndexOfAny("-/".ToCharArray())>=0) {
                    if(arg.Length==1) {
                        invalid=true;
                    }
                    else {
                        int pos=2;
                        if(arg.Length>pos) {
                            c=arg[pos];
                            if(c.ToString().IndexOfAny(":=".ToCharArray())>=0) pos++;
                        }
                        string val=arg.Substring(pos);
                        c=char.ToLower(arg[1]);
                        if(c=='i') {
                            option_i=val;
                        }
                        else {
                            invalid=true;
                        }
                    }
                }
                if(invalid) {
                    MessageBox.Show("起動オプションに誤りがあります。",Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
                    // Unhooking FormClosing first means an invalid start does not write the
                    // configuration.
                    FormClosing-=MainForm_FormClosing;
                    Close();
                }
            }

            if(option_i!=null) {
                // The -i name is placed in the folder of the settings path chosen above.
                settingFile=Path.Combine(Path.GetDirectoryName(settingFile),option_i);
            }

            Font=ConfigExe.ParseFontSetting("Font","MS UI Gothic",9);
            buttonFont=ConfigExe.ParseFontSetting("ButtonFont","ＭＳ ゴシック",11);

            Config.Read(settingFile);
            ConfigValue value=Config.Value;

            if(!value.Window.Bounds.IsEmpty) {
                Bounds=value.Window.Bounds;
                WindowState=value.Window.State;
            }

            UpdateControls();
            // Recorded before AutoGenerate, so that a later commit of the same entry does not
            // generate again.
            prevSelectedIndex=PasswordsComboBox.SelectedIndex;
            AutoGenerate();
        }

        private void MainForm_FormClosing(object sender,FormClosingEventArgs e)
        {
            // RestoreBounds is used when maximized or minimized, so the normal-state size is
            // saved.
            Config.Value.Window.Bounds=(WindowState==FormWindowState.Normal ? Bounds : RestoreBounds);
            Config.Value.Window.State=WindowState;
            Config.Write();
        }
        private void MainForm_Resize(object sender,EventArgs e)
        {
            if(WindowState!=FormWindowState.Minimized) {
                // Generating turns AutoScroll off so scroll bars do not take client area while
                // buttons are counted; any resize that is not a minimize turns it back on.
                ButtonsPanel.AutoScroll=true;
            }
        }
        private void PasswordsComboBox_SelectionChangeCommitted(object sender,EventArgs e)
        {
            ConfigValue value=Config.Value;
            value.Password.SelectedIndex=PasswordsComboBox.SelectedIndex;
            // Regenerates only when the committed index differs from the last one handled.
            if(prevSelectedIndex!=value.Password.SelectedIndex) {
                prevSelectedIndex=value.Password.SelectedIndex;
                AutoGenerate();
            }
        }
        private void GeneratePasswordButton_Click(object sender,EventArgs e)
        {
            Cursor=Cursors.WaitCursor;

            // The old buttons are disposed, so their window handles are released.
            foreach(Control button in ButtonsPanel.Controls.Cast<Control>().ToArray()) button.Dispose();
            ButtonsPanel.Controls.Clear();
            ButtonsPanel.Font=buttonFont;
            ButtonsPanel.AutoScroll=false;

            Graphics g=ButtonsPanel.CreateGraphics();
            // When "i" and "W" measure differently, that is, in a proportional font, two extra
            // character widths are added below.
            bool forJapaneseFont=(g.MeasureString("i",buttonFont)!=g.MeasureString("W",buttonFont));

            Password password=Config.Value.Password.SelectedItem;
            Size textSize=TextRenderer.MeasureText(g,password.ExpandedChars,buttonFont,Size.Empty,TextFormatFlags.NoPadding);
            g.Dispose();
            int padLength=Math.Max(password.MaxLength,10);
            if(forJapaneseFont) {
                padLength+=2;
            }
            // The width is the average character width of ExpandedChars times padLength, plus 20:
            // 360 px over 36 characters with MaxLength 8 in a fixed-pitch font gives 10*10+20=120.
            int width=(int)((double)textSize.Width/password.ExpandedChars.Length*padLength)+20;
            int height=textSize.Height+10;
            Size buttonSize=new Size(width,height);

            g=CreateGraphics();
            // Sizes are set at 96 dpi and then scaled by this factor.
            SizeF curDpi=new SizeF(g.DpiX/96,g.DpiY/96);
            g.Dispose();

            GeneratePassword generate=new GeneratePassword();
            ButtonsPanel.SuspendLayout();

            Button sampleButton=new Button();
            sampleButton.Size=buttonSize;
            sampleButton.Scale(curDpi);
            // The sample button is used only to get the scaled size plus margins; the +3 adds a
            // few pixels of slack. A client width of 444 with 120+6 per button fits (444+3)/126 =
            // 3 columns.
            int count_x=(ButtonsPanel.ClientSize.Width+3)/(sampleButton.Width+sampleButton.Margin.Horizontal);
            int count_y=(ButtonsPanel.ClientSize.Height+3)/(sampleButton.Height+sampleButton.Margin.Vertical);

            // Each button gets its own password from the one generator.
            for(int i=0;i<count_x*count_y;i++) {
                Button button=new Button();
                button.Size=buttonSize;
                button.FlatStyle=FlatStyle.Popup;
                button.AutoEllipsis=true;
                button.UseMnemonic=false;
                button.Text=generate.Next();
                button.Click+=PasswordButton_Click;
                button.Scale(curDpi);
                ButtonsPanel.Controls.Add(button);
            }

            ButtonsPanel.ResumeLayout();

            Cursor=Cursors.Default;
        }
        private void PasswordButton_Click(object sender,EventArgs e)
        {
            string password=(sender as Button).Text;
            // Add appends to the current clipboard text, ending each password with a newline.
            if(Config.Value.Settings.CopyAction==CopyAction.Add) {
                IDataObject data=Clipboard.GetDataObject();
                string str;
                // Mono returns no data object for an empty clipboard.
                if(data!=null && data.GetDataPresent(DataFormats.Text)) {
                    str=(string)data.GetData(DataFormats.Text);
                }
                else {
                    str=String.Empty;
                }
                password=(str+password+Environment.NewLine);
            }

            try {
                Clipboard.SetText(password);
            }
            catch(System.Runtime.InteropServices.ExternalException) {
                if(MessageBox.Show("クリップボードへの書き込みに失敗しました。",Defines.ProductName,
                        MessageBoxButtons.RetryCancel,MessageBoxIcon.Error)==DialogResult.Retry)
                {
                    // Retry runs the whole handler again, which in Add mode reads the clipboard
                    // once more.
                    PasswordButton_Click(sender,e);
                }
                return;
            }

            // Closing here goes through FormClosing, so settings are saved.
            if(Config.Value.Settings.CopyAction==CopyAction.ReplaceAndConfirm
                    && MessageBox.Show("パスワード "+password+" をクリップボードにコピーしました。\n終了しますか?",
                        Defines.ProductName,MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
            {
                Close();
                return;
            }
        }
        private void OptionButton_Click(object sender,EventArgs e)
        {
            var optionForm=new OptionForm() {
                Font=Font,
            };
            optionForm.ShowDialog();
            optionForm.Dispose();
            // The list is refreshed first; if the dialog changed the selected entry, generation
            // follows, and otherwise the commit handler regenerates only when the index differs.
            UpdateControls();

            if(optionForm.ChangedSelectedPassword) {
                prevSelectedIndex=Config.Value.Password.SelectedIndex;
                AutoGenerate();
            }
            else {
                PasswordsComboBox_SelectionChangeCommitted(sender,e);
            }
        }
        private void ExitButton_Click(object sender,EventArgs e)
        {
            Close();
        }
        private void HelpButton_Click(object sender,EventArgs e)
        {
            Help.ShowHelp(this,Defines.HelpFile,"/_RESOURCE/MainWindow.html");
        }

        private void AutoGenerate()
        {
            // PerformClick runs the same handler as the Generate button.
            if(Config.Value.Settings.AutoGenerate) {
                GeneratePasswordButton.PerformClick();
            }
        }
        private void UpdateControls()
        {
            ComboBox combo=PasswordsComboBox;
            ConfigValue value=Config.Value;

            // パスワードの選択肢の更新
            combo.Items.Clear();
            combo.Items.AddRange(value.Password.Items.Select(pw => pw.Name).ToArray());
            // The list is rebuilt from the entry names in order, so the configured index selects
            // the matching entry.
            combo.SelectedIndex=value.Password.SelectedIndex;
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && components!=null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources=new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            PasswordsComboBox=new ComboBox();
            ButtonsPanel=new FlowLayoutPanel();
            GeneratePasswordButton=new Button();
            OptionButton=new Button();
            ExitButton=new Button();
            HelpButton_=new Button();
            SuspendLayout();

            PasswordsComboBox.Anchor=AnchorStyles.Top|AnchorStyles.Left|AnchorStyles.Right;
            PasswordsComboBox.DropDownStyle=ComboBoxStyle.DropDownList;
            PasswordsComboBox.FormattingEnabled=true;
            PasswordsComboBox.Location=new Point(4,3);
            PasswordsComboBox.Name="PasswordsComboBox";
            PasswordsComboBox.Size=new Size(448,20);
            PasswordsComboBox.TabIndex=0;
            PasswordsComboBox.SelectionChangeCommitted+=PasswordsComboBox_SelectionChangeCommitted;

            ButtonsPanel.Anchor=AnchorStyles.Top|AnchorStyles.Bottom|AnchorStyles.Left|AnchorStyles.Right;
            ButtonsPanel.AutoScroll=true;
            ButtonsPanel.BorderStyle=BorderStyle.Fixed3D;
            ButtonsPanel.Location=new Point(4,28);
            ButtonsPanel.Name="ButtonsPanel";
            ButtonsPanel.Size=new Size(448,296);
            ButtonsPanel.TabIndex=1;

            GeneratePasswordButton.Anchor=AnchorStyles.Bottom|AnchorStyles.Right;
            GeneratePasswordButton.Location=new Point(82,329);
            GeneratePasswordButton.Name="GeneratePasswordButton";
            GeneratePasswordButton.Size=new Size(88,21);
            GeneratePasswordButton.TabIndex=2;
            GeneratePasswordButton.Text="生成(&G)";
            GeneratePasswordButton.UseVisualStyleBackColor=true;
            GeneratePasswordButton.Click+=GeneratePasswordButton_Click;

            OptionButton.Anchor=AnchorStyles.Bottom|AnchorStyles.Right;
            OptionButton.Location=new Point(176,329);
            OptionButton.Name="OptionButton";
            OptionButton.Size=new Size(88,21);
            OptionButton.TabIndex=3;
            OptionButton.Text="オプション(&O)";
            OptionButton.UseVisualStyleBackColor=true;
            OptionButton.Click+=OptionButton_Click;

            ExitButton.Anchor=AnchorStyles.Bottom|AnchorStyles.Right;
            ExitButton.Location=new Point(270,329);
            ExitButton.Name="ExitButton";
            ExitButton.Size=new Size(88,21);
            ExitButton.TabIndex=4;
            ExitButton.Text="終了(&X)";
            ExitButton.UseVisualStyleBackColor=true;
            ExitButton.Click+=ExitButton_Click;

            HelpButton_.Anchor=AnchorStyles.Bottom|AnchorStyles.Right;
            HelpButton_.Location=new Point(364,329);
            HelpButton_.Name="HelpButton_";
            HelpButton_.Size=new Size(88,21);
            HelpButton_.TabIndex=5;
            HelpButton_.Text="ヘルプ(&H)";
            HelpButton_.UseVisualStyleBackColor=true;
            HelpButton_.Click+=HelpButton_Click;

            AcceptButton=GeneratePasswordButton;
            AutoScaleDimensions=new SizeF(6F,12F);
            AutoScaleMode=AutoScaleMode.Font;
            ClientSize=new Size(456,355);
            Controls.Add(PasswordsComboBox);
            Controls.Add(ButtonsPanel);
            Controls.Add(GeneratePasswordButton);
            Controls.Add(OptionButton);
            Controls.Add(HelpButton_);
            Controls.Add(ExitButton);
            Icon=(Icon)resources.GetObject("$this.Icon");
            MinimumSize=new Size(400,150);
            Name="MainForm";
            Text="PasswordButtons";
            FormClosing+=MainForm_FormClosing;
            Load+=MainForm_Load;
            Resize+=MainForm_Resize;
            ResumeLayout(false);
        }
    }
}
