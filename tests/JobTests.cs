using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: Xunit.v3.Parallelization(Mode=Xunit.Sdk.ParallelMode.None)]

namespace PasswordButtons
{
    /// <summary>
    /// One test a job of ../shared/JOBS.md, through the forms as the program joins them.
    /// </summary>
    public class JobTests
    {
        internal static readonly string Folder=Path.GetDirectoryName(Defines.ExeFile);
        // App.config sets SettingFileName to "%ExeName%.d/settings.xml".
        internal static readonly string SettingFile=Path.Combine(Folder,"PasswordButtons.Tests.d","settings.xml");
        internal const string OldXml=@"<?xml version=""1.0"" encoding=""utf-8""?>
<PasswordButtons>
  <Version>110</Version>
  <Window><Bounds><X>50</X><Y>60</Y><Width>500</Width><Height>400</Height></Bounds><State>Normal</State></Window>
  <Passwords>
    <SelectedIndex>1</SelectedIndex>
    <Password><Name>a</Name><MinLength>4</MinLength><MaxLength>4</MaxLength><FirstCharLetter>true</FirstCharLetter><AllCharsNotLetter>true</AllCharsNotLetter><Chars>ab12</Chars></Password>
    <Password><Name>b</Name><MinLength>5</MinLength><MaxLength>6</MaxLength><Chars>xyz</Chars></Password>
  </Passwords>
  <Settings><GenerateOnStart>true</GenerateOnStart><UpdateAutoPush>true</UpdateAutoPush><CopyAction>Exit</CopyAction></Settings>
  <History><Chars>xyz</Chars><Chars>ab12</Chars></History>
</PasswordButtons>";

        // Mono 6.8 may abort at exit when the runner's closing Task.Delay starts the process's
        // first timer while it shuts down; a timer started here first keeps that from happening.
        static JobTests()
        {
            new System.Threading.Timer(s => { }).Dispose();
        }

        /// <summary>
        /// Shows the form modally and runs one step each time the message loop, or a dialog's
        /// nested one, goes idle; then every open form is closed. A failed step is thrown.
        /// </summary>
        internal static void Drive(Form form,params Action[] steps)
        {
            int next=0,depth=0;
            ExceptionDispatchInfo error=null;
            EventHandler idle=(s,e) => {
                // Only the innermost open form's loop takes a step: a dialog's loop still goes idle
                // once its form has closed.
                if(depth!=Application.OpenForms.Count-1) {
                    return;
                }
                try {
                    if(next<steps.Length) {
                        depth++;
                        try {
                            steps[next++]();
                        }
                        finally {
                            depth--;
                        }
                        return;
                    }
                }
                catch(Exception ex) {
                    error=ExceptionDispatchInfo.Capture(ex);
                    next=steps.Length;
                }
                foreach(Form open in Application.OpenForms.Cast<Form>().Reverse().ToList()) {
                    open.Close();
                }
            };
            Application.Idle+=idle;
            try {
                form.ShowDialog();
            }
            finally {
                Application.Idle-=idle;
            }
            error?.Throw();
        }
        internal static T Find<T>(Control parent,string name) where T:Control
        {
            return (T)parent.Controls.Find(name,true).Single();
        }
        internal static Password RuleSet(string name,string chars="abc",int minLength=6,int maxLength=8)
        {
            return new Password(name,minLength,maxLength,false,chars,false,false);
        }
        internal static ConfigValue With(params Password[] items)
        {
            ConfigValue value=new ConfigValue() { Version=Defines.VersionID };
            value.Password.Items.AddRange(items);
            return value;
        }
        /// <summary>
        /// Leaves the settings that the next MainForm reads: these, or none.
        /// </summary>
        internal static void Saved(ConfigValue value)
        {
            Config.Value=new ConfigValue();
            File.Delete(SettingFile);
            if(value!=null) {
                new Serialize(SettingFile).Write(value);
            }
        }

        [Fact]
        public void Start_WithoutSettingsListsTheFourSamples()
        {
            Saved(null);
            MainForm form=new MainForm();
            Drive(form,() => {
                ComboBox combo=Find<ComboBox>(form,"PasswordsComboBox");
                Assert.Equal(4,combo.Items.Count);
                Assert.Equal("(サンプル) 英小文字・数字 6～8文字",combo.Text);
                Assert.Empty(Find<Control>(form,"ButtonsPanel").Controls);
            });
        }

        [Fact]
        public void SettingsFile_ComesFromTheConfigKeyOrTheStartOption()
        {
            Saved(null);
            Drive(new MainForm());
            Assert.True(File.Exists(SettingFile));

            // PasswordButtons.exe beside the tests keeps its settings in this folder, so -i names
            // sub/old.xml here; converting that old file leaves its backup.
            string sub=Path.Combine(Folder,"sub");
            if(Directory.Exists(sub)) {
                Directory.Delete(sub,true);
            }
            Directory.CreateDirectory(sub);
            File.WriteAllText(Path.Combine(sub,"old.xml"),OldXml);
            string backup=Path.Combine(sub,"old.110.xml");
            using(Process program=Process.Start(new ProcessStartInfo("mono","PasswordButtons.exe -i:sub/old.xml") { WorkingDirectory=Folder,UseShellExecute=false })) {
                for(int i=0;i<300 && !File.Exists(backup);i++) {
                    Thread.Sleep(100);
                }
                program.Kill();
            }
            Assert.True(File.Exists(backup));
        }

        [Fact]
        public void Generate_FillsThePanelFromTheSelectedRuleSetOnStart()
        {
            ConfigValue value=With(RuleSet("a"),RuleSet("digits","exp:[0-2]",5,7));
            value.Password.SelectedIndex=1;
            value.Settings.AutoGenerate=true;
            Saved(value);
            MainForm form=new MainForm();
            Drive(form,() => {
                Control.ControlCollection buttons=Find<Control>(form,"ButtonsPanel").Controls;
                Assert.NotEmpty(buttons);
                Assert.All(buttons.Cast<Control>(),b => Assert.Matches("^[0-2]{5,7}$",b.Text));
                Control old=buttons[0];
                Find<Button>(form,"GeneratePasswordButton").PerformClick();
                Assert.True(old.IsDisposed);
            });
        }

        [Fact]
        public void Copy_ReplacesOrAppendsToTheClipboard()
        {
            ConfigValue value=With(RuleSet("a"));
            value.Settings.AutoGenerate=true;
            value.Settings.CopyAction=CopyAction.Replace;
            Saved(value);
            MainForm form=new MainForm();
            Drive(form,() => {
                Control.ControlCollection buttons=Find<Control>(form,"ButtonsPanel").Controls;
                ((Button)buttons[0]).PerformClick();
                Assert.Equal(buttons[0].Text,Clipboard.GetText());
                Config.Value.Settings.CopyAction=CopyAction.Add;
                ((Button)buttons[0]).PerformClick();
                ((Button)buttons[1]).PerformClick();
                Assert.Equal(buttons[0].Text+Environment.NewLine+buttons[1].Text+Environment.NewLine,Clipboard.GetText());
            });
        }

        [Fact]
        public void RuleSets_AreAddedTemporarilyAddedAndUpdatedInTheDialog()
        {
            Config.Value=With(RuleSet("a"),RuleSet("b","exp:[0-9]",4,4));
            OptionForm dialog=new OptionForm();
            ListBox list=Find<ListBox>(dialog,"PasswordsList");
            Drive(dialog,
                () => {
                    list.SelectedIndex=1;
                    Assert.Equal("b",Find<Control>(dialog,"PasswordNameText").Text);
                    Assert.Equal("exp:[0-9]",Find<Control>(dialog,"CharsComboBox").Text);
                    Find<Control>(dialog,"PasswordNameText").Text="c";
                },
                () => Find<Button>(dialog,"AddPasswordButton").PerformClick(),
                () => Find<Button>(dialog,"AddTempPasswordButton").PerformClick(),
                () => {
                    list.SelectedIndex=0;
                    Find<Control>(dialog,"CharsComboBox").Text="xyz";
                },
                () => Find<Button>(dialog,"UpdatePasswordButton").PerformClick(),
                () => Find<Button>(dialog,"OKButton").PerformClick());
            ConfigValue value=Config.Value;
            Assert.Equal(new[] { "a","b","c","(一時設定) c" },value.Password.Items.Select(p => p.Name));
            Assert.Equal(new[] { "xyz","exp:[0-9]","exp:[0-9]","exp:[0-9]" },value.Password.Items.Select(p => p.Chars));
            Assert.Equal(new[] { "xyz","exp:[0-9]" },value.History);
        }

        [Fact]
        public void Behaviour_IsStoredOnOkAndTheMainWindowFollows()
        {
            Saved(With(RuleSet("a"),RuleSet("digits","123",4,4)));
            MainForm form=new MainForm();
            Form dialog=null;
            Drive(form,
                () => Find<Button>(form,"OptionButton").PerformClick(),
                () => {
                    dialog=Application.OpenForms["OptionForm"];
                    Assert.Equal("version 1.11",Find<Control>(dialog,"VersionLabel").Text);
                    Find<CheckBox>(dialog,"AutoGenerateCheck").Checked=true;
                    ((RadioButton)Find<Control>(dialog,"CopyActionGroup").Controls[1]).Checked=true;
                    Find<ListBox>(dialog,"PasswordsList").SelectedIndex=1;
                    Find<Button>(dialog,"OKButton").PerformClick();
                },
                () => {
                    Assert.Equal(CopyAction.Replace,Config.Value.Settings.CopyAction);
                    Assert.Equal(1,Find<ComboBox>(form,"PasswordsComboBox").SelectedIndex);
                    Control.ControlCollection buttons=Find<Control>(form,"ButtonsPanel").Controls;
                    Assert.NotEmpty(buttons);
                    Assert.All(buttons.Cast<Control>(),b => Assert.Matches("^[123]{4}$",b.Text));
                    Find<Button>(form,"OptionButton").PerformClick();
                },
                () => {
                    dialog=Application.OpenForms["OptionForm"];
                    Find<CheckBox>(dialog,"AutoGenerateCheck").Checked=false;
                    Find<Button>(dialog,"CancelButton_").PerformClick();
                });
            Assert.True(Config.Value.Settings.AutoGenerate);
        }

        [Fact]
        public void SaveOnExit_WritesWhatTheNextStartRestores()
        {
            Saved(null);
            MainForm form=new MainForm();
            Drive(form,() => {
                form.Bounds=new Rectangle(30,40,500,300);
                Find<Button>(form,"ExitButton").PerformClick();
            });
            Config.Value=new ConfigValue();
            form=new MainForm();
            Drive(form,() => {
                Assert.Equal(new Rectangle(30,40,500,300),form.Bounds);
                Assert.Equal(4,Find<ComboBox>(form,"PasswordsComboBox").Items.Count);
            });
        }

        [Fact]
        public void OldSettings_AreConvertedAfterABackup()
        {
            string file=Path.Combine(Folder,"old.xml");
            string backup=Path.Combine(Folder,"old.110.xml");
            File.Delete(backup);
            File.WriteAllText(file,OldXml);
            Config.Value=new ConfigValue();
            Config.Read(file);
            ConfigValue value=Config.Value;
            Assert.Equal(OldXml,File.ReadAllText(backup));
            Assert.Equal(new[] { "a","b" },value.Password.Items.Select(p => p.Name));
            Assert.Equal(1,value.Password.SelectedIndex);
            Assert.True(value.Password.Items[0].FirstCharAlpha && value.Password.Items[0].AllCharsNotAlpha);
            Assert.True(value.Settings.AutoGenerate && value.Settings.AutoUpdate);
            Assert.Equal(CopyAction.ReplaceAndConfirm,value.Settings.CopyAction);
            Assert.Equal(new[] { "xyz","ab12" },value.History);
            Assert.Equal(new Rectangle(50,60,500,400),value.Window.Bounds);

            // A version 108 file may hold a selection past its rule sets; it falls back to the first.
            File.Delete(backup);
            File.WriteAllText(file,OldXml.Replace("<Version>110<","<Version>108<").Replace("<SelectedIndex>1<","<SelectedIndex>2<"));
            Config.Value=new ConfigValue();
            Config.Read(file);
            Assert.Equal(0,Config.Value.Password.SelectedIndex);
        }

        [Fact]
        public void Help_FileHoldsTheThreeTopics()
        {
            string help=System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(Defines.HelpFile));
            Assert.Contains("/_RESOURCE/MainWindow.html",help);
            Assert.Contains("/_RESOURCE/OptionDialog_Password.html",help);
            Assert.Contains("/_RESOURCE/OptionDialog_Action.html",help);
        }

        [Fact]
        public void Fonts_ComeFromTheConfigKeys()
        {
            Saved(null);
            MainForm form=new MainForm();
            Drive(form,
                () => Find<Button>(form,"GeneratePasswordButton").PerformClick(),
                () => {
                    Assert.Equal(12,form.Font.Size);
                    Assert.Equal(13,Find<Control>(form,"ButtonsPanel").Font.Size);
                });
        }
    }
}
