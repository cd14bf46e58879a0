using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace lorviVik.Tests
{
    /// <summary>
    /// Reaches the program's forms as a user would: controls and handlers through reflection, and
    /// each modal window answered by a timer while it is shown.
    /// </summary>
    static class Ui
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any | BindingFlags.DeclaredOnly);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        /// <summary>Calls a private handler, or a control's protected On... method that raises an event.</summary>
        public static void Call(object o, string method, params object[] args)
        {
            try { o.GetType().GetMethod(method, Any).Invoke(o, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        /// <summary>Clicks the button or menu item held in the named field.</summary>
        public static void Click(object form, string name)
        {
            object c = Get<object>(form, name);
            if (c is ToolStripItem) ((ToolStripItem)c).PerformClick();
            else ((Button)c).PerformClick();
        }

        /// <summary>
        /// Runs act; each window that it opens and shows is handed in turn to the next answer, or
        /// closed where none is left. Returns their captions.
        /// </summary>
        public static List<string> Modal(Action act, params Action<Form>[] answers)
        {
            var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var captions = new List<string>();
            Exception error = null;
            var watch = Stopwatch.StartNew();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && !seen.Contains(x));
                if (f == null)
                {
                    if (watch.Elapsed.TotalSeconds > 20 && error == null)
                    {
                        error = new TimeoutException("a window stayed open");
                        foreach (Form o in Application.OpenForms.Cast<Form>().Where(x => x.Modal).Reverse().ToList()) o.Close();
                    }
                    return;
                }
                seen.Add(f);
                captions.Add(f.Text);
                timer.Stop();
                try
                {
                    if (captions.Count <= answers.Length) answers[captions.Count - 1](f);
                    else f.Close();
                }
                catch (Exception ex)
                {
                    error = error ?? ex;
                    f.Close();
                }
                watch.Restart();
                timer.Start();
            };
            timer.Start();
            try { act(); }
            finally { timer.Stop(); timer.Dispose(); }
            if (error != null) throw error;
            return captions;
        }

        /// <summary>Picks 開く in the form's file menu and types path into its file dialog.</summary>
        public static List<string> Open(Form form, string path)
        {
            return FileMenu(form, "開くToolStripMenuItem", "openFileDialog1", path);
        }

        /// <summary>Picks 保存 in the form's file menu and types path into its file dialog.</summary>
        public static List<string> Save(Form form, string path)
        {
            return FileMenu(form, "保存ToolStripMenuItem", "saveFileDialog1", path);
        }

        static List<string> FileMenu(Form form, string item, string dialog, string path)
        {
            FileDialog d = Get<FileDialog>(form, dialog);
            return Modal(() => Click(form, item), f =>
            {
                Get<ComboBox>(d, "fileNameComboBox").Text = path;
                Get<Button>(d, "openSaveButton").PerformClick();
            });
        }

        /// <summary>Lets queued messages and timers run for the given time.</summary>
        public static void Pump(int ms)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }

    /// <summary>
    /// The board stand-in (stubs/board.py) on a socat pty pair; Port is the program's end.
    /// </summary>
    public sealed class Board : IDisposable
    {
        public static readonly string Root = FindRoot();
        public readonly string Port;
        readonly Process socat, board;
        readonly List<string> lines = new List<string>();

        public Board()
        {
            string id = Path.Combine(Path.GetTempPath(), "lorviVik-" + Process.GetCurrentProcess().Id);
            Port = id + "-robot";
            socat = Start("socat", "pty,raw,echo=0,link=" + Port + " pty,raw,echo=0,link=" + id + "-board");
            for (int i = 0; i < 100 && !(File.Exists(Port) && File.Exists(id + "-board")); i++) Thread.Sleep(50);
            board = Start("python3", Path.Combine(Root, "stubs", "board.py") + " " + id + "-board 10 20 30 300");
            board.OutputDataReceived += (s, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
            board.BeginOutputReadLine();
            Since(0, 1);
        }

        static string FindRoot()
        {
            string d = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(d, "stubs", "board.py"))) d = Path.GetDirectoryName(d.TrimEnd('/'));
            return d;
        }

        static Process Start(string file, string args)
        {
            var info = new ProcessStartInfo(file, args)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            return Process.Start(info);
        }

        public int Mark
        {
            get { lock (lines) return lines.Count; }
        }

        /// <summary>Waits for count lines after mark (5 s at most) and returns what came.</summary>
        public List<string> Since(int mark, int count)
        {
            for (int i = 0; i < 500 && Mark < mark + count; i++) Ui.Pump(10);
            Ui.Pump(100);
            lock (lines) return lines.Skip(mark).ToList();
        }

        public void SetReadings(string readings)
        {
            int mark = Mark;
            board.StandardInput.WriteLine(readings);
            board.StandardInput.Flush();
            Since(mark, 1);
        }

        public void Dispose()
        {
            board.Kill();
            socat.Kill();
        }
    }

    [CollectionDefinition("robot")]
    public class RobotCollection : ICollectionFixture<Board>
    {
    }

    /// <summary>
    /// Each test runs in a fresh folder, as the program reads and writes its files in the folder
    /// it was started in. The robot has slots 0, 1 on board 0, slots 3, 4 on board 1, and two
    /// slots off, in a grid of two columns by three rows.
    /// </summary>
    [Collection("robot")]
    public abstract class RobotTest : IDisposable
    {
        protected readonly Board board;
        protected readonly string dir;
        protected readonly List<Form> forms = new List<Form>();

        protected RobotTest(Board b)
        {
            board = b;
            dir = Path.Combine(Path.GetTempPath(), "lorviVik-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
        }

        protected string RobotFile(string comName)
        {
            File.WriteAllText(Path.Combine(dir, "robot.osf"),
                "<<NAME>>\nrobo\n<<COM>>\n" + comName + "\n<<BPS>>\n115200\n<<LAYOUTX>>\n2\n<<LAYOUTY>>\n3\n" +
                "<<LAYOUTAMOUNT>>\n6\n<<LAYOUTDATA>>\n0,True,0,0,127\n1,True,0,1,100\n2,False,0,0,127\n" +
                "3,True,1,0,127\n4,True,1,5,150\n5,False,0,0,127\n");
            return Path.Combine(dir, "robot.osf");
        }

        /// <summary>A motion line: name,speed, then BID,SID,offset for each of the six slots.</summary>
        protected static string Pose(string name, int speed, params int[] offsets)
        {
            int[] bid = { 0, 0, 0, 1, 1, 0 }, sid = { 0, 1, 0, 0, 5, 0 };
            string line = name + "," + speed + ",";
            for (int i = 0; i < 6; i++) line += bid[i] + "," + sid[i] + "," + offsets[i] + ",";
            return line;
        }

        protected Form1 Show()
        {
            var f = new Form1();
            forms.Add(f);
            f.Show();
            return f;
        }

        /// <summary>A main window with robot.osf opened through its menu.</summary>
        protected Form1 Opened(string comName)
        {
            Form1 f = Show();
            string path = RobotFile(comName);
            Ui.Open(f, path);
            return f;
        }

        /// <summary>A main window with robot.osf opened and its COM button pressed.</summary>
        protected Form1 Connected()
        {
            Form1 f = Opened(board.Port);
            Ui.Click(f, "comButton");
            Assert.Equal("通信中", Ui.Get<Button>(f, "comButton").Text);
            return f;
        }

        public void Dispose()
        {
            // Disposing a main window also closes its serial port.
            foreach (Form f in forms) f.Dispose();
        }
    }
}
