/*
 * Gives each test a fresh temporary working directory and a 50 ms timer that records and closes
 * any visible form carrying a msgbox_text field. It also provides reflection helpers for private
 * fields and handlers. Dispose undoes the directory change and deletes the directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// 测试桌面：每个测试一个空的运行目录，弹出的消息框记下文字后关掉
sealed class Desk : IDisposable
{
    /// <summary>
    /// Instance members only, public or not, so private handlers and control fields can be reached;
    /// static members are not found.
    /// </summary>
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
    /// <summary>
    /// A GUID per instance keeps the directories of successive tests apart. Tests run serially
    /// because the working directory and PATH are process-wide.
    /// </summary>
    public readonly string Dir = Path.Combine(Path.GetTempPath(), "dat-test-" + Guid.NewGuid().ToString("N"));
    public readonly List<string> Messages = new List<string>();
    readonly string oldDir = Environment.CurrentDirectory;
    readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 };

    // 浏览器替身 stubs/IExplore.exe 放进 PATH，像 README 的启动命令那样
    static Desk()
    {
        // Climbs four levels up from the output directory to the stubs folder and prepends it to
        // PATH, so programs started by name are found there first.
        string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs"));
        Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
    }

    public Desk()
    {
        Directory.CreateDirectory(Dir);
        Environment.CurrentDirectory = Dir;
        closer.Tick += (s, e) => CloseMessageBoxes();
        closer.Start();
    }

    void CloseMessageBoxes()
    {
        foreach (Form f in OpenForms())
        {
            FieldInfo text = f.GetType().GetField("msgbox_text", Any);
            if (text != null && f.Visible)
            {
                Messages.Add((string)text.GetValue(f));
                f.Close();
            }
        }
    }

    static List<Form> OpenForms()
    {
        var forms = new List<Form>();
        foreach (Form f in Application.OpenForms) forms.Add(f);
        return forms;
    }

    // 处理窗口消息，直到条件成立
    public void Pump(Func<bool> until)
    {
        // Gives up after 20 seconds, then fails the test with the timeout message.
        DateTime end = DateTime.Now.AddSeconds(20);
        while (!until() && DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        Assert.True(until(), "等待超时");
    }

    public static T Get<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, Any).GetValue(o);
    }

    public static object Call(object o, string name, params object[] args)
    {
        return o.GetType().GetMethod(name, Any).Invoke(o, args);
    }

    public void Dispose()
    {
        closer.Dispose();
        foreach (Form f in OpenForms()) f.Dispose();
        // The working directory is restored before deletion, because Windows will not remove a
        // directory that is a process's current directory.
        Environment.CurrentDirectory = oldDir;
        Directory.Delete(Dir, true);
    }
}
