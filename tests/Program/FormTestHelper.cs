/*
 * Drives the real main window in-process for the form tests. Start shows BaseForm, finds the
 * MainForm it opens and pumps messages until startup has finished; Quit closes it through its own
 * menu and disposes what is left. Meanwhile a 100 ms timer runs Dismiss, which records the message
 * text of each newly shown modal window and answers it from the shared Answers queue on the UI
 * thread. The reflection helpers Field and Call reach private members and handlers, and Pptx,
 * Notes and Wav create and read the input files the tests use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using BraroNex.Forms;
using BraroNex.Settings;
using DocumentFormat.OpenXml.Packaging;
using OXMLControl.PPT;
using Xunit;

// Windows Forms の画面と共有の設定・レジストリは並行に動かせない
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests.Program
{
    /// <summary>
    /// プログラムと同じく BaseForm からメイン画面を起動し、非公開のハンドラを呼び、モーダル画面に答える
    /// </summary>
    static class App
    {
        /// <summary>
        /// Binding flags matching members of any visibility, instance or static.
        /// </summary>
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        public static readonly string PlayList = Defines.Application.AppDataPath + @"\" + Defines.Application.DefaultPlayList;

        /// 表示されたメッセージボックスの本文（起動メッセージを含む）
        public static List<string> Messages = new List<string>();

        /// 次のモーダル画面への答え（空なら Yes）: DialogResult、パス（ファイル・フォルダ選択）、float（フォントサイズ）、Color、Action&lt;Form&gt;（プログラムの画面）
        /// ボタンが OK だけのメッセージボックスには答えを使わずに OK
        public static Queue<object> Answers = new Queue<object>();

        // Application.Run のメッセージループと同じく、処理のたびにアイドルを知らせる
        static readonly MethodInfo raiseIdle = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("RaiseIdle", All);
        /// <summary>
        /// Created in each Start and disposed in Quit, so a finished test leaves no timer answering
        /// the next test's windows.
        /// </summary>
        static System.Windows.Forms.Timer dismisser;
        /// <summary>
        /// Forms already handled; without it every tick would answer the same open modal window
        /// again.
        /// </summary>
        static HashSet<Form> seen = new HashSet<Form>();

        public static MainForm Start()
        {
            // Messages, Answers and seen are static, so each start resets them.
            Messages.Clear();
            Answers.Clear();
            seen.Clear();
            BraroNex.Properties.Settings.Default.Reload();     // 起動し直すのと同じく保存済みの設定を読む
            dismisser = new System.Windows.Forms.Timer { Interval = 100 };
            dismisser.Tick += Dismiss;
            dismisser.Start();
            new BaseForm().Show();
            // Last() picks the MainForm just opened if an older one is still listed.
            MainForm m = Application.OpenForms.OfType<MainForm>().Last();
            System.Windows.Forms.Timer startup = m.Field<System.Windows.Forms.Timer>("timerStartup");
            // First waits for the main form to go idle with its startup timer stopped, then for
            // every visible processing window to close.
            Pump(() => m.Idled && !startup.Enabled);
            Pump(() => !Application.OpenForms.OfType<ProcessingForm>().Any(f => f.Visible));
            return m;
        }

        /// 終了メニューで閉じ、残った画面を片付ける
        public static void Quit(MainForm m)
        {
            // Skips the menu when the form is already gone, for example when the test closed it.
            if (!m.IsDisposed)
            {
                m.Call("ToolStripMenuItem_Quit_Click");
            }
            Pump(() => m.IsDisposed);
            // These two forms are disposed explicitly, then every form still open, then the
            // answering timer.
            m.timerActivationForm.Dispose();
            m.actSelectForm.Dispose();
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                f.Dispose();
            }
            dismisser.Dispose();
        }

        /// モーダル画面を見つけたら本文を記録し、答えをその画面のメッセージとして送る（答えの中で開く画面にも答えられる）
        static void Dismiss(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                // Only visible modal forms not seen before; processing windows are left to close
                // on their own.
                if (!f.Modal || !f.Visible || f is ProcessingForm || !seen.Add(f))
                {
                    continue;
                }
                // Message boxes are recognised by this field; other modal forms give null here.
                string text = f.Field<string>("msgbox_text");
                if (text != null)
                {
                    Messages.Add(text);
                    if (f.Text == " ")
                    {
                        continue;   // 起動メッセージは自分で閉じる
                    }
                }
                // An OK-only message box is answered OK without taking from the queue; otherwise
                // the next queued answer is used, or Yes when the queue is empty.
                object a = text != null && f.Field<MessageBoxButtons>("msgbox_buttons") == MessageBoxButtons.OK ? DialogResult.OK
                    : Answers.Count > 0 ? Answers.Dequeue() : DialogResult.Yes;
                // BeginInvoke defers the answer until this tick returns, so a window opened by the
                // answer is found on a later tick.
                f.BeginInvoke((MethodInvoker)delegate { Answer(f, a); });
            }
        }

        static void Answer(Form f, object a)
        {
            try
            {
                // owner is the dialog component behind the form, such as a FolderBrowserDialog or
                // ColorDialog, read by field.
                AnswerAs(f, a, f.Field<object>("owner"));
            }
            catch (Exception e)
            {
                // Recording the failure makes the test's Messages assertions fail, and Cancel
                // closes the window so the test does not hang.
                Messages.Add("答えられない画面: " + f.Text + " " + e.Message);    // 閉じてテストを失敗させる
                f.DialogResult = DialogResult.Cancel;
            }
        }

        static void AnswerAs(Form f, object a, object owner)
        {
            // An Action drives the form itself and must close it.
            if (a is Action<Form>)
            {
                ((Action<Form>)a)(f);
            }
            else if (a is string && owner is FolderBrowserDialog)
            {
                ((FolderBrowserDialog)owner).SelectedPath = (string)a;
                f.DialogResult = DialogResult.OK;
            }
            else if (a is string || a is float)
            {
                // A path or a font size is typed into every editable combo box.
                foreach (ComboBox c in f.Controls.OfType<ComboBox>().Where(c => c.DropDownStyle == ComboBoxStyle.DropDown))
                {
                    c.Text = a.ToString();
                }
                if (a is float)
                {
                    // For a font size the rightmost list box holds the sizes; 20f selects the
                    // entry "20".
                    ListBox sizes = f.Controls.OfType<ListBox>().OrderBy(l => l.Left).Last();
                    sizes.SelectedIndex = sizes.FindStringExact(a.ToString());
                }
                // Throws when no OK, Save or Open button exists, which Answer turns into a
                // recorded failure.
                f.Controls.OfType<Button>().First(b => new[] { "OK", "Save", "Open" }.Contains(b.Text)).PerformClick();
            }
            else if (a is Color)
            {
                ((ColorDialog)owner).Color = (Color)a;
                f.DialogResult = DialogResult.OK;
            }
            else
            {
                // Any other answer must be a DialogResult; a wrong type throws and Answer reports
                // it.
                f.DialogResult = (DialogResult)a;
            }
        }

        /// 条件が成り立つまでメッセージを処理する
        public static void Pump(Func<bool> until, int timeoutMs = 15000)
        {
            // Default limit 15 s; the condition is checked before each round, so a condition
            // already true returns at once.
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!until())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                // DoEvents alone raises no Idle event, so it is raised here as the Application.Run
                // loop would.
                raiseIdle.Invoke(null, new object[] { EventArgs.Empty });
                Thread.Sleep(10);
            }
        }

        public static void Wait(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            // Pumps messages for the whole wait instead of sleeping, so timers and handlers keep
            // running.
            Pump(() => DateTime.Now > end);
        }

        /// 非公開フィールド（なければプロパティ）
        public static T Field<T>(this object o, string name)
        {
            // GetField does not return private fields of base classes, so each type in the chain
            // is searched with DeclaredOnly.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, All | BindingFlags.DeclaredOnly);
                if (f != null)
                {
                    return (T)f.GetValue(o);
                }
            }
            // Falls back to a property of the runtime type; default(T) when neither exists.
            PropertyInfo p = o.GetType().GetProperty(name, All);
            return p == null ? default(T) : (T)p.GetValue(o);
        }

        /// 非公開メソッド（引数なしでイベントハンドラなら (null, EventArgs.Empty)）
        public static object Call(this object o, string name, params object[] args)
        {
            // Matches by name and, when arguments are given, by parameter count; with no arguments
            // the first method of that name is taken.
            MethodInfo mi = o.GetType().GetMethods(All).First(x => x.Name == name && (args.Length == 0 || x.GetParameters().Length == args.Length));
            // A two-parameter method called with no arguments is treated as an event handler.
            if (args.Length == 0 && mi.GetParameters().Length == 2)
            {
                args = new object[] { null, EventArgs.Empty };
            }
            try
            {
                return mi.Invoke(o, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the handler's own exception with its stack trace, so failures show the
                // real error instead of TargetInvocationException.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// 新しいフォルダ
        public static string Dir()
        {
            // A unique folder for each call under a shared parent in the temp folder.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "BraroNexTests", Guid.NewGuid().ToString("N"))).FullName;
        }

        /// ノート付きの .pptx（title が null ならタイトルなし、最後のスライドにクリック効果 clicks 個）
        public static string Pptx(string file, string title, int clicks, params string[] notes)
        {
            // MakePptx creates one slide per note under a temporary name, moved here to the
            // requested path.
            File.Move(Library.PPTControlTests.MakePptx(notes.Length), file);
            using (PresentationDocument doc = PresentationDocument.Open(file, true))
            {
                // null leaves the package without a title.
                doc.PackageProperties.Title = title;
                // Timing node ids 1 and 2 belong to the root and the main sequence, so effects
                // start at 3; clicks 2 gives ids 3 and 4.
                string effects = string.Concat(Enumerable.Range(3, clicks).Select(i => "<p:par><p:cTn id=\"" + i + "\" nodeType=\"clickEffect\"/></p:par>"));
                doc.PresentationPart.SlideParts.Last().Slide.Append(new DocumentFormat.OpenXml.Presentation.Timing(
                    "<p:timing xmlns:p=\"http://schemas.openxmlformats.org/presentationml/2006/main\"><p:tnLst><p:par><p:cTn id=\"1\" nodeType=\"tmRoot\"><p:childTnLst><p:seq><p:cTn id=\"2\" nodeType=\"mainSeq\"><p:childTnLst>"
                    + effects + "</p:childTnLst></p:cTn></p:seq></p:childTnLst></p:cTn></p:par></p:tnLst></p:timing>"));
            }
            using (PPTControl pc = new PPTControl(file))
            {
                Assert.True(pc.OpenPackage());
                // Notes go to slides 1..n in order, and every write must succeed.
                for (int i = 0; i < notes.Length; i++)
                {
                    Assert.True(pc.WriteNoteText(i + 1, notes[i]));
                }
            }
            return file;
        }

        public static List<string> Notes(string file)
        {
            using (PPTControl pc = new PPTControl(file))
            {
                Assert.True(pc.OpenPackage());
                return pc.GetNoteTextList();
            }
        }

        /// 無音の WAV（16 kHz、16 ビット、モノラル）
        public static string Wav(string file, int ms)
        {
            // 16000 samples per second at 2 bytes each is 32 bytes per millisecond; 500 ms gives
            // 16000 data bytes.
            int n = 32 * ms;
            using (BinaryWriter w = new BinaryWriter(File.Create(file)))
            {
                w.Write(System.Text.Encoding.ASCII.GetBytes("RIFF"));
                // The RIFF size counts the 36 header bytes after this field plus the data.
                w.Write(36 + n);
                w.Write(System.Text.Encoding.ASCII.GetBytes("WAVEfmt "));
                // Each int packs two 16-bit fields little-endian: 0x10001 is format 1 with 1
                // channel, 0x100002 is block align 2 with 16 bits.
                foreach (int v in new[] { 16, 0x10001, 16000, 32000, 0x100002 })
                {
                    w.Write(v);   // fmt: 長さ、PCM・1ch、16000 Hz、32000 B/s、2 B・16 bit
                }
                w.Write(System.Text.Encoding.ASCII.GetBytes("data"));
                w.Write(n);
                // All-zero samples, so the file is silent.
                w.Write(new byte[n]);
            }
            return file;
        }
    }
}
