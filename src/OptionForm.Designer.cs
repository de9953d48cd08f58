using System.Linq;
using System.Windows.Forms;

namespace PasswordButtons
{
    public class OptionForm : System.Windows.Forms.Form
    {
        private bool updatedPasswordControls = false;
        private bool updatedPasswordName = false;

        public bool ChangedSelectedPassword = false;
        private int firstSelectedIndex;
        private System.Collections.Generic.List<Password> passwords = new System.Collections.Generic.List<Password>();

        public OptionForm()
        {
            InitializeComponent();
        }

        private void Option_Load(object sender, System.EventArgs e)
        {
            Application.Idle += new System.EventHandler(Application_Idle);

            ConfigValue config = Config.Value;

            // 設定
            PasswordsList.BeginUpdate();
            foreach (Password p in config.Password.Items)
            {
                PasswordsList.Items.Add(p.Name);
                passwords.Add(p);
            }
            PasswordsList.EndUpdate();
            PasswordsList.SelectedIndex = config.Password.SelectedIndex;
            UpdatePasswordControls();

            // 使用文字の履歴移動
            CharsComboBox.Items.AddRange(config.History.ToArray());

            // 動作
            AutoGenerateCheck.Checked = config.Settings.AutoGenerate;
            AutoUpdateCheck.Checked = config.Settings.AutoUpdate;
            ((RadioButton)CopyActionGroup.Controls[(int)config.Settings.CopyAction]).Checked = true;

            // バージョン表示
            VersionLabel.Text += Defines.Version;
            ToolTip.SetToolTip(VersionLabel, ((System.Reflection.AssemblyCopyrightAttribute)System.Reflection.Assembly.GetEntryAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false)[0]).Copyright + " (CLR: " + System.Runtime.InteropServices.RuntimeEnvironment.GetSystemVersion() + ")");

            firstSelectedIndex = config.Password.SelectedIndex;
        }

        private void OptionForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            Application.Idle -= new System.EventHandler(Application_Idle);
        }

        private void Application_Idle(object sender, System.EventArgs e)
        {
            ListBox passwordsListBox = this.PasswordsList;

            // 設定名の文字列を取得。
            string n = this.PasswordNameText.Text;

            // 追加ボタン、削除ボタンを切り替える
            this.AddPasswordButton.Enabled =
                n.Length > 0 &&
                !passwordsListBox.Items.Contains(n);
            this.AddTempPasswordButton.Enabled =
                n.Length > 0 &&
                !n.StartsWith("(一時設定) ") &&
                !passwordsListBox.Items.Contains("(一時設定) " + n);
            this.DeletePasswordButton.Enabled =
                passwordsListBox.Items.Count >= 2;

            // 更新ボタン情報表示
            if (this.updatedPasswordControls || this.updatedPasswordName)
            {
                if (this.updatedPasswordName)
                {
                    // 名前が不正な場合は警告する。
                    // - 名前が空文字列。
                    // - 名前が重複している場合。
                    if (n.Length == 0)
                    {
                        this.InfoLabel.Text = "設定内容が変更されましたが、名前が空文字列のため更新/追加ができません。名前を指定してください。";
                        this.UpdatePasswordButton.Enabled = false;
                        return;
                    }
                    for (int i = 0; i < passwordsListBox.Items.Count; i++)
                    {
                        // 現在の設定の名前とは重複していると判定しない
                        if (i != passwordsListBox.SelectedIndex && passwordsListBox.Items[i].ToString() == n)
                        {
                            this.InfoLabel.Text = "設定内容が変更されましたが、同名の設定が存在するため更新/追加ができません。別の名前を指定してください。";
                            this.UpdatePasswordButton.Enabled = false;
                            return;
                        }
                    }
                }

                // 名前が正常
                this.InfoLabel.Text = "設定内容が変更されました。[更新]ボタンを押すか、新しい名前を入力して[追加]ボタンを押してください。";
                this.UpdatePasswordButton.Enabled = true;
            }
            else
            {
                this.InfoLabel.Text = "";
                this.UpdatePasswordButton.Enabled = false;
            }
        }

        private void PasswordsList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (PasswordsList.SelectedIndex < 0) return;
            UpdatePasswordControls();
            PasswordNameText.Text = PasswordsList.Text;

            updatedPasswordControls = false;
            updatedPasswordName = false;
        }

        private void AddPasswordButton_Click(object sender, System.EventArgs e)
        {
            AddOrUpdatePassword(true);
        }

        private void AddTempPasswordButton_Click(object sender, System.EventArgs e)
        {
            PasswordNameText.Text = "(一時設定) " + PasswordNameText.Text;
            // PasswordNameText_TextChanged の実行を期待して、あえて PasswordNameText.Text を代入
            AddPasswordButton_Click(sender, e);
        }

        private void DeletePasswordButton_Click(object sender, System.EventArgs e)
        {
            ListBox passwordsListBox = this.PasswordsList;

            if (MessageBox.Show("設定 " + passwordsListBox.Text + " を削除しますか?", "設定の削除", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
            {
                return;
            }
            int s = passwordsListBox.SelectedIndex;
            passwords.RemoveAt(s);
            passwordsListBox.Items.RemoveAt(s);
            if (passwordsListBox.Items.Count <= s) s--;
            passwordsListBox.SelectedIndex = s;
        }

        private void UpdatePasswordButton_Click(object sender, System.EventArgs e)
        {
            AddOrUpdatePassword(false);
        }

        private void PasswordNameText_TextChanged(object sender, System.EventArgs e)
        {
            updatedPasswordName = true;
        }

        private void LengthUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (FixedLengthCheck.Checked)
            {
                MaxLengthUpDown.Value = MinLengthUpDown.Value;
            }

            updatedPasswordControls = true;
        }

        private void FixedLengthCheck_CheckedChanged(object sender, System.EventArgs e)
        {
            if (FixedLengthCheck.Checked)
            {
                MaxLengthUpDown.Enabled = false;
                MaxLengthUpDown.Tag = MaxLengthUpDown.Value;
                LengthUpDown_ValueChanged(sender, e);
            }
            else
            {
                MaxLengthUpDown.Enabled = true;
                MaxLengthUpDown.Value = System.Convert.ToDecimal(MaxLengthUpDown.Tag);
            }

            updatedPasswordControls = true;
        }

        private void CharsComboBox_TextChanged(object sender, System.EventArgs e)
        {
            // ツールチップに変換後の文字を設定。
            string a = Password.GetExpandedChars(this.CharsComboBox.Text);
            if (a == null) a = "(構文に誤りがあります)";
            if (a.Length == 0) a = "(文字がありません)";
            if (a.Length > 1024) a = a.Substring(0, 1024) + "...";
            ToolTip.SetToolTip(this.CharsComboBox, a);

            updatedPasswordControls = true;
        }

        private void AlphaCheck_CheckedChanged(object sender, System.EventArgs e)
        {
            updatedPasswordControls = true;
        }

        private void OKButton_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.None;

            // 自動更新の場合。
            if (AutoUpdateCheck.Checked && UpdatePasswordButton.Enabled)
            {
                if (!AddOrUpdatePassword(false)) return;
            }

            ConfigValue config = Config.Value;

            // 設定
            config.Password.Items.Clear();
            config.Password.Items.AddRange(passwords);
            config.Password.SelectedIndex = PasswordsList.SelectedIndex;

            // 使用文字の履歴移動
            config.History.Clear();
            config.History.AddRange(CharsComboBox.Items.Cast<string>().ToList());

            // 動作
            config.Settings.AutoGenerate = AutoGenerateCheck.Checked;
            config.Settings.AutoUpdate = AutoUpdateCheck.Checked;
            System.Collections.Generic.List<RadioButton> r = CopyActionGroup.Controls.Cast<RadioButton>().ToList();
            config.Settings.CopyAction = (CopyAction)r.FindIndex(c => c.Checked);

            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void HelpButton_Click(object sender, System.EventArgs e)
        {
            string page = TabControl.SelectedTab.Name.Replace("Page", "");
            Help.ShowHelp(this, Defines.HelpFile, "/_RESOURCE/OptionDialog_" + page + ".html");
        }

        /// <summary>
        /// スタック上の情報を Password クラスに変換
        /// </summary>
        /// <returns></returns>
        private Password MakePasswordClass()
        {
            if (MinLengthUpDown.Value > MaxLengthUpDown.Value)
            {
                decimal temp = MinLengthUpDown.Value;
                MinLengthUpDown.Value = MaxLengthUpDown.Value;
                MaxLengthUpDown.Value = temp;
            }
            return new Password(
                PasswordNameText.Text,
                (int)MinLengthUpDown.Value,
                (int)MaxLengthUpDown.Value,
                FixedLengthCheck.Checked,
                CharsComboBox.Text,
                FirstCharAlphaCheck.Checked,
                AllCharsNotAlphaCheck.Checked
            );
        }

        private bool AddOrUpdatePassword(bool isAdd)
        {
            ListBox passwordsListBox = this.PasswordsList;

            // Password オブジェクト作成
            Password p;
            try
            {
                p = MakePasswordClass();
            }
            catch (System.ArgumentException e)
            {
                TabControl.SelectedTab = PasswordPage;
                CharsComboBox.Select();
                MessageBox.Show(e.Message, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // 登録または更新
            if (isAdd)
            {
                // リストに追加
                passwords.Add(p);
                passwordsListBox.Items.Add(p.Name);
                passwordsListBox.SelectedIndex = passwordsListBox.Items.Count - 1;
            }
            else
            {
                int n = passwordsListBox.SelectedIndex;
                if (n == firstSelectedIndex && updatedPasswordControls) ChangedSelectedPassword = true;
                passwords[n] = p;
                passwordsListBox.Items[n] = p.Name;
            }

            // 文字列リストの履歴移動
            System.Windows.Forms.ComboBox c = CharsComboBox;

            // 追加・更新した文字列が、リストの中にあったかどうか調べる。
            int n2 = c.Items.IndexOf(c.Text);

            // リストの先頭に挿入する。
            c.Items.Insert(0, c.Text);
            c.SelectedIndex = 0;

            if (n2 >= 0)
            {
                // 文字列が、リストの中にあった場合。
                c.Items.RemoveAt(n2 + 1);
            }
            else
            {
                int count = c.Items.Count;
                if (count > 32) // リストの要素数が、規定数を超えた場合。
                {
                    c.Items.RemoveAt(count - 1);
                }
            }

            updatedPasswordControls = false;
            updatedPasswordName = false;
            return true;
        }

        private void UpdatePasswordControls()
        {
            Password p = passwords[PasswordsList.SelectedIndex];

            MinLengthUpDown.Value = p.MinLength;
            MaxLengthUpDown.Value = p.MaxLength;
            MaxLengthUpDown.Tag = p.MaxLength;          // FixedLengthが両方Onになることで値が変更されるのを防ぐ
            FixedLengthCheck.Checked = p.FixedLength;
            CharsComboBox.Text = p.Chars;
            FirstCharAlphaCheck.Checked = p.FirstCharAlpha;
            AllCharsNotAlphaCheck.Checked = p.AllCharsNotAlpha;
        }

        /// <summary>
        /// Disposeメソッド。Disposeパターンを使用して実装する。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // マネージ リソースの破棄
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // 基本クラスのDisposeメソッドをコールする。
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl TabControl;
        private System.Windows.Forms.TabPage PasswordPage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox PasswordsList;
        private System.Windows.Forms.Button AddPasswordButton;
        private System.Windows.Forms.Button AddTempPasswordButton;
        private System.Windows.Forms.Button DeletePasswordButton;
        private System.Windows.Forms.Button UpdatePasswordButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox PasswordNameText;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown MinLengthUpDown;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown MaxLengthUpDown;
        private System.Windows.Forms.CheckBox FixedLengthCheck;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox CharsComboBox;
        private System.Windows.Forms.CheckBox FirstCharAlphaCheck;
        private System.Windows.Forms.CheckBox AllCharsNotAlphaCheck;
        private System.Windows.Forms.Label InfoLabel;
        private System.Windows.Forms.TabPage ActionPage;
        private System.Windows.Forms.GroupBox CopyActionGroup;
        private System.Windows.Forms.CheckBox AutoGenerateCheck;
        private System.Windows.Forms.CheckBox AutoUpdateCheck;
        private System.Windows.Forms.Label VersionLabel;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button CancelButton_;
        private System.Windows.Forms.Button HelpButton_;
        private System.Windows.Forms.ToolTip ToolTip;

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TabControl = new System.Windows.Forms.TabControl();
            this.PasswordPage = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.PasswordsList = new System.Windows.Forms.ListBox();
            this.AddPasswordButton = new System.Windows.Forms.Button();
            this.AddTempPasswordButton = new System.Windows.Forms.Button();
            this.DeletePasswordButton = new System.Windows.Forms.Button();
            this.UpdatePasswordButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.PasswordNameText = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.MinLengthUpDown = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.MaxLengthUpDown = new System.Windows.Forms.NumericUpDown();
            this.FixedLengthCheck = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.CharsComboBox = new System.Windows.Forms.ComboBox();
            this.FirstCharAlphaCheck = new System.Windows.Forms.CheckBox();
            this.AllCharsNotAlphaCheck = new System.Windows.Forms.CheckBox();
            this.InfoLabel = new System.Windows.Forms.Label();
            this.ActionPage = new System.Windows.Forms.TabPage();
            this.AutoUpdateCheck = new System.Windows.Forms.CheckBox();
            this.CopyActionGroup = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.RadioButton radioButton1 = new System.Windows.Forms.RadioButton();
            System.Windows.Forms.RadioButton radioButton2 = new System.Windows.Forms.RadioButton();
            System.Windows.Forms.RadioButton radioButton3 = new System.Windows.Forms.RadioButton();
            this.AutoGenerateCheck = new System.Windows.Forms.CheckBox();
            this.VersionLabel = new System.Windows.Forms.Label();
            this.OKButton = new System.Windows.Forms.Button();
            this.CancelButton_ = new System.Windows.Forms.Button();
            this.HelpButton_ = new System.Windows.Forms.Button();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.TabControl.SuspendLayout();
            this.PasswordPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MinLengthUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxLengthUpDown)).BeginInit();
            this.ActionPage.SuspendLayout();
            this.CopyActionGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButton1
            // 
            radioButton1.AutoSize = true;
            radioButton1.Location = new System.Drawing.Point(9, 15);
            radioButton1.Margin = new System.Windows.Forms.Padding(6, 6, 18, 6);
            radioButton1.Name = "radioButton1";
            radioButton1.Size = new System.Drawing.Size(199, 16);
            radioButton1.TabIndex = 0;
            radioButton1.TabStop = true;
            radioButton1.Text = "コピーした後、終了するか確認する(&E)";
            radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            radioButton2.AutoSize = true;
            radioButton2.Location = new System.Drawing.Point(9, 34);
            radioButton2.Margin = new System.Windows.Forms.Padding(6, 6, 18, 6);
            radioButton2.Name = "radioButton2";
            radioButton2.Size = new System.Drawing.Size(166, 16);
            radioButton2.TabIndex = 1;
            radioButton2.TabStop = true;
            radioButton2.Text = "コピーした後も、終了しない(&R)";
            radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton3
            // 
            radioButton3.AutoSize = true;
            radioButton3.Location = new System.Drawing.Point(9, 53);
            radioButton3.Margin = new System.Windows.Forms.Padding(6, 6, 18, 6);
            radioButton3.Name = "radioButton3";
            radioButton3.Size = new System.Drawing.Size(169, 16);
            radioButton3.TabIndex = 2;
            radioButton3.TabStop = true;
            radioButton3.Text = "追加コピーして、終了しない(&A)";
            radioButton3.UseVisualStyleBackColor = true;
            // 
            // TabControl
            // 
            this.TabControl.Controls.Add(this.PasswordPage);
            this.TabControl.Controls.Add(this.ActionPage);
            this.TabControl.Location = new System.Drawing.Point(9, 9);
            this.TabControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedIndex = 0;
            this.TabControl.Size = new System.Drawing.Size(576, 333);
            this.TabControl.TabIndex = 0;
            // 
            // PasswordPage
            // 
            this.PasswordPage.Controls.Add(this.label1);
            this.PasswordPage.Controls.Add(this.PasswordsList);
            this.PasswordPage.Controls.Add(this.AddPasswordButton);
            this.PasswordPage.Controls.Add(this.AddTempPasswordButton);
            this.PasswordPage.Controls.Add(this.DeletePasswordButton);
            this.PasswordPage.Controls.Add(this.UpdatePasswordButton);
            this.PasswordPage.Controls.Add(this.label2);
            this.PasswordPage.Controls.Add(this.PasswordNameText);
            this.PasswordPage.Controls.Add(this.label3);
            this.PasswordPage.Controls.Add(this.MinLengthUpDown);
            this.PasswordPage.Controls.Add(this.label4);
            this.PasswordPage.Controls.Add(this.MaxLengthUpDown);
            this.PasswordPage.Controls.Add(this.FixedLengthCheck);
            this.PasswordPage.Controls.Add(this.label5);
            this.PasswordPage.Controls.Add(this.CharsComboBox);
            this.PasswordPage.Controls.Add(this.FirstCharAlphaCheck);
            this.PasswordPage.Controls.Add(this.AllCharsNotAlphaCheck);
            this.PasswordPage.Controls.Add(this.InfoLabel);
            this.PasswordPage.Location = new System.Drawing.Point(4, 22);
            this.PasswordPage.Name = "PasswordPage";
            this.PasswordPage.Padding = new System.Windows.Forms.Padding(3);
            this.PasswordPage.Size = new System.Drawing.Size(568, 307);
            this.PasswordPage.TabIndex = 0;
            this.PasswordPage.Text = "パスワード";
            this.PasswordPage.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "設定(&S):";
            // 
            // PasswordsList
            // 
            this.PasswordsList.ItemHeight = 12;
            this.PasswordsList.Location = new System.Drawing.Point(6, 18);
            this.PasswordsList.Name = "PasswordsList";
            this.PasswordsList.Size = new System.Drawing.Size(462, 112);
            this.PasswordsList.TabIndex = 1;
            this.PasswordsList.SelectedIndexChanged += new System.EventHandler(this.PasswordsList_SelectedIndexChanged);
            // 
            // AddPasswordButton
            // 
            this.AddPasswordButton.Location = new System.Drawing.Point(474, 18);
            this.AddPasswordButton.Name = "AddPasswordButton";
            this.AddPasswordButton.Size = new System.Drawing.Size(88, 21);
            this.AddPasswordButton.TabIndex = 2;
            this.AddPasswordButton.Text = "追加(&A)";
            this.AddPasswordButton.UseVisualStyleBackColor = true;
            this.AddPasswordButton.Click += new System.EventHandler(this.AddPasswordButton_Click);
            // 
            // AddTempPasswordButton
            // 
            this.AddTempPasswordButton.Location = new System.Drawing.Point(474, 45);
            this.AddTempPasswordButton.Name = "AddTempPasswordButton";
            this.AddTempPasswordButton.Size = new System.Drawing.Size(88, 21);
            this.AddTempPasswordButton.TabIndex = 3;
            this.AddTempPasswordButton.Text = "一時追加(&T)";
            this.AddTempPasswordButton.UseVisualStyleBackColor = true;
            this.AddTempPasswordButton.Click += new System.EventHandler(this.AddTempPasswordButton_Click);
            // 
            // DeletePasswordButton
            // 
            this.DeletePasswordButton.Location = new System.Drawing.Point(474, 72);
            this.DeletePasswordButton.Name = "DeletePasswordButton";
            this.DeletePasswordButton.Size = new System.Drawing.Size(88, 21);
            this.DeletePasswordButton.TabIndex = 4;
            this.DeletePasswordButton.Text = "削除(&D)";
            this.DeletePasswordButton.UseVisualStyleBackColor = true;
            this.DeletePasswordButton.Click += new System.EventHandler(this.DeletePasswordButton_Click);
            // 
            // UpdatePasswordButton
            // 
            this.UpdatePasswordButton.Location = new System.Drawing.Point(474, 99);
            this.UpdatePasswordButton.Name = "UpdatePasswordButton";
            this.UpdatePasswordButton.Size = new System.Drawing.Size(88, 21);
            this.UpdatePasswordButton.TabIndex = 5;
            this.UpdatePasswordButton.Text = "更新(&U)";
            this.UpdatePasswordButton.UseVisualStyleBackColor = true;
            this.UpdatePasswordButton.Click += new System.EventHandler(this.UpdatePasswordButton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 155);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "名前(&N):";
            // 
            // PasswordNameText
            // 
            this.PasswordNameText.Location = new System.Drawing.Point(81, 152);
            this.PasswordNameText.Name = "PasswordNameText";
            this.PasswordNameText.Size = new System.Drawing.Size(481, 19);
            this.PasswordNameText.TabIndex = 7;
            this.PasswordNameText.TextChanged += new System.EventHandler(this.PasswordNameText_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 179);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 12);
            this.label3.TabIndex = 8;
            this.label3.Text = "文字列長(&L):";
            // 
            // MinLengthUpDown
            // 
            this.MinLengthUpDown.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MinLengthUpDown.Location = new System.Drawing.Point(81, 177);
            this.MinLengthUpDown.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.MinLengthUpDown.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.MinLengthUpDown.Name = "MinLengthUpDown";
            this.MinLengthUpDown.Size = new System.Drawing.Size(40, 19);
            this.MinLengthUpDown.TabIndex = 9;
            this.MinLengthUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.MinLengthUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.MinLengthUpDown.ValueChanged += new System.EventHandler(this.LengthUpDown_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(127, 179);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 10;
            this.label4.Text = "～";
            // 
            // MaxLengthUpDown
            // 
            this.MaxLengthUpDown.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MaxLengthUpDown.Location = new System.Drawing.Point(150, 177);
            this.MaxLengthUpDown.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.MaxLengthUpDown.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.MaxLengthUpDown.Name = "MaxLengthUpDown";
            this.MaxLengthUpDown.Size = new System.Drawing.Size(40, 19);
            this.MaxLengthUpDown.TabIndex = 11;
            this.MaxLengthUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.MaxLengthUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.MaxLengthUpDown.ValueChanged += new System.EventHandler(this.LengthUpDown_ValueChanged);
            // 
            // FixedLengthCheck
            // 
            this.FixedLengthCheck.AutoSize = true;
            this.FixedLengthCheck.Location = new System.Drawing.Point(209, 178);
            this.FixedLengthCheck.Name = "FixedLengthCheck";
            this.FixedLengthCheck.Size = new System.Drawing.Size(71, 16);
            this.FixedLengthCheck.TabIndex = 12;
            this.FixedLengthCheck.Text = "固定長(&I)";
            this.FixedLengthCheck.UseVisualStyleBackColor = true;
            this.FixedLengthCheck.CheckedChanged += new System.EventHandler(this.FixedLengthCheck_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 205);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(71, 12);
            this.label5.TabIndex = 13;
            this.label5.Text = "使用文字(&C):";
            // 
            // CharsComboBox
            // 
            this.CharsComboBox.Location = new System.Drawing.Point(81, 202);
            this.CharsComboBox.MaxDropDownItems = 16;
            this.CharsComboBox.Name = "CharsComboBox";
            this.CharsComboBox.Size = new System.Drawing.Size(481, 20);
            this.CharsComboBox.TabIndex = 14;
            this.CharsComboBox.TextChanged += new System.EventHandler(this.CharsComboBox_TextChanged);
            // 
            // FirstCharAlphaCheck
            // 
            this.FirstCharAlphaCheck.AutoSize = true;
            this.FirstCharAlphaCheck.Location = new System.Drawing.Point(8, 228);
            this.FirstCharAlphaCheck.Name = "FirstCharAlphaCheck";
            this.FirstCharAlphaCheck.Size = new System.Drawing.Size(183, 16);
            this.FirstCharAlphaCheck.TabIndex = 15;
            this.FirstCharAlphaCheck.Text = "先頭文字をアルファベットにする(&F)";
            this.FirstCharAlphaCheck.UseVisualStyleBackColor = true;
            this.FirstCharAlphaCheck.CheckedChanged += new System.EventHandler(this.AlphaCheck_CheckedChanged);
            // 
            // AllCharsNotAlphaCheck
            // 
            this.AllCharsNotAlphaCheck.AutoSize = true;
            this.AllCharsNotAlphaCheck.Location = new System.Drawing.Point(8, 250);
            this.AllCharsNotAlphaCheck.Name = "AllCharsNotAlphaCheck";
            this.AllCharsNotAlphaCheck.Size = new System.Drawing.Size(208, 16);
            this.AllCharsNotAlphaCheck.TabIndex = 16;
            this.AllCharsNotAlphaCheck.Text = "すべての文字をアルファベットにしない(&E)";
            this.AllCharsNotAlphaCheck.UseVisualStyleBackColor = true;
            this.AllCharsNotAlphaCheck.CheckedChanged += new System.EventHandler(this.AlphaCheck_CheckedChanged);
            // 
            // InfoLabel
            // 
            this.InfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.InfoLabel.Location = new System.Drawing.Point(8, 288);
            this.InfoLabel.Name = "InfoLabel";
            this.InfoLabel.Size = new System.Drawing.Size(554, 14);
            this.InfoLabel.TabIndex = 17;
            this.InfoLabel.Tag = "";
            this.InfoLabel.Text = "InfoLabel";
            this.InfoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.InfoLabel.UseMnemonic = false;
            // 
            // ActionPage
            // 
            this.ActionPage.Controls.Add(this.AutoUpdateCheck);
            this.ActionPage.Controls.Add(this.CopyActionGroup);
            this.ActionPage.Controls.Add(this.AutoGenerateCheck);
            this.ActionPage.Location = new System.Drawing.Point(4, 22);
            this.ActionPage.Name = "ActionPage";
            this.ActionPage.Padding = new System.Windows.Forms.Padding(3);
            this.ActionPage.Size = new System.Drawing.Size(568, 307);
            this.ActionPage.TabIndex = 1;
            this.ActionPage.Text = "動作";
            this.ActionPage.UseVisualStyleBackColor = true;
            // 
            // AutoUpdateCheck
            // 
            this.AutoUpdateCheck.AutoSize = true;
            this.AutoUpdateCheck.Location = new System.Drawing.Point(6, 120);
            this.AutoUpdateCheck.Name = "AutoUpdateCheck";
            this.AutoUpdateCheck.Size = new System.Drawing.Size(339, 16);
            this.AutoUpdateCheck.TabIndex = 2;
            this.AutoUpdateCheck.Text = "オプション ダイアログの[OK]が押されたら、[更新]も自動的に押す(&U)";
            this.AutoUpdateCheck.UseVisualStyleBackColor = true;
            // 
            // CopyActionGroup
            // 
            this.CopyActionGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.CopyActionGroup.Controls.Add(radioButton1);
            this.CopyActionGroup.Controls.Add(radioButton2);
            this.CopyActionGroup.Controls.Add(radioButton3);
            this.CopyActionGroup.Location = new System.Drawing.Point(6, 6);
            this.CopyActionGroup.Name = "CopyActionGroup";
            this.CopyActionGroup.Size = new System.Drawing.Size(220, 76);
            this.CopyActionGroup.TabIndex = 0;
            this.CopyActionGroup.TabStop = false;
            this.CopyActionGroup.Text = "コピー動作";
            // 
            // AutoGenerateCheck
            // 
            this.AutoGenerateCheck.AutoSize = true;
            this.AutoGenerateCheck.Location = new System.Drawing.Point(6, 98);
            this.AutoGenerateCheck.Name = "AutoGenerateCheck";
            this.AutoGenerateCheck.Size = new System.Drawing.Size(259, 16);
            this.AutoGenerateCheck.TabIndex = 1;
            this.AutoGenerateCheck.Text = "起動時/別の設定選択時などに自動生成する(&G)";
            this.AutoGenerateCheck.UseVisualStyleBackColor = true;
            // 
            // VersionLabel
            // 
            this.VersionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.VersionLabel.Location = new System.Drawing.Point(11, 351);
            this.VersionLabel.Margin = new System.Windows.Forms.Padding(3);
            this.VersionLabel.Name = "VersionLabel";
            this.VersionLabel.Size = new System.Drawing.Size(87, 12);
            this.VersionLabel.TabIndex = 1;
            this.VersionLabel.Text = "version ";
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(309, 347);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(88, 21);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CancelButton_
            // 
            this.CancelButton_.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.CancelButton_.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton_.Location = new System.Drawing.Point(403, 347);
            this.CancelButton_.Name = "CancelButton_";
            this.CancelButton_.Size = new System.Drawing.Size(88, 21);
            this.CancelButton_.TabIndex = 3;
            this.CancelButton_.Text = "キャンセル";
            this.CancelButton_.UseVisualStyleBackColor = true;
            // 
            // HelpButton_
            // 
            this.HelpButton_.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.HelpButton_.Location = new System.Drawing.Point(497, 347);
            this.HelpButton_.Name = "HelpButton_";
            this.HelpButton_.Size = new System.Drawing.Size(88, 21);
            this.HelpButton_.TabIndex = 4;
            this.HelpButton_.Text = "ヘルプ(&H)";
            this.HelpButton_.UseVisualStyleBackColor = true;
            this.HelpButton_.Click += new System.EventHandler(this.HelpButton_Click);
            // 
            // OptionForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelButton_;
            this.ClientSize = new System.Drawing.Size(594, 373);
            this.Controls.Add(this.TabControl);
            this.Controls.Add(this.VersionLabel);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CancelButton_);
            this.Controls.Add(this.HelpButton_);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "オプション";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OptionForm_FormClosing);
            this.Load += new System.EventHandler(this.Option_Load);
            this.TabControl.ResumeLayout(false);
            this.PasswordPage.ResumeLayout(false);
            this.PasswordPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MinLengthUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxLengthUpDown)).EndInit();
            this.ActionPage.ResumeLayout(false);
            this.ActionPage.PerformLayout();
            this.CopyActionGroup.ResumeLayout(false);
            this.CopyActionGroup.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
