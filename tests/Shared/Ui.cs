using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the program's forms as a user does: a working folder of its own for each test, clicks on
/// the forms' own controls, and answers to the dialogs that they open.
/// </summary>
public abstract class Ui : IDisposable
{
    protected readonly string Folder;
    private readonly string m_Previous = Environment.CurrentDirectory;
    private readonly System.Windows.Forms.Timer m_Watchdog = new System.Windows.Forms.Timer { Interval = 10000 };
    private readonly System.Collections.Generic.List<string> m_Unanswered = new System.Collections.Generic.List<string>();
    private Form m_Waiting;

    static Ui()
    {
        // Mono's file dialogs fall back to the desktop folder, and refuse every typed path while
        // it is missing, as ixsanex.sh also knows: an empty folder of the tests stands in for it.
        if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Desktop)))
        {
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ixsanex-test-desktop")).FullName);
        }
    }

    protected Ui()
    {
        Folder = NewFolder();
        Environment.CurrentDirectory = Folder;
        m_Watchdog.Tick += CloseUnansweredDialog;
        m_Watchdog.Start();
    }

    /// <summary>
    /// Closes a modal dialog that no answer took, such as a message box that the test doesn't
    /// expect, once it is seen on two ticks, so that the test ends and fails instead of waiting.
    /// </summary>
    private void CloseUnansweredDialog(object sender, EventArgs e)
    {
        Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
        if (dialog != null && dialog == m_Waiting)
        {
            FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            m_Unanswered.Add(dialog.Text + (message == null ? "" : ": " + message.GetValue(dialog)));
            dialog.Close();
        }
        m_Waiting = dialog;
    }

    public virtual void Dispose()
    {
        m_Watchdog.Dispose();
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
        {
            form.Close();
        }
        Application.DoEvents();
        Environment.CurrentDirectory = m_Previous;
        try
        {
            Directory.Delete(Folder, true);
        }
        catch (IOException)
        {
            // A grab thread that is still ending may hold a file for a moment; the folder is a
            // temporary one.
        }
        Assert.Empty(m_Unanswered);
    }

    protected static string NewFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "ixsanex-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    /// <summary>
    /// Creates and shows a main window as the program's Main does.
    /// </summary>
    protected static T Open<T>() where T : Form, new()
    {
        T form = new T();
        form.Show();
        Application.DoEvents();
        return form;
    }

    /// <summary>
    /// Reads a saved image without keeping its file open, once the file holds the whole image
    /// that its BMP header tells of: a grab thread may still be writing it.
    /// </summary>
    protected static System.Drawing.Bitmap ReadImage(string path)
    {
        byte[] bmp = null;
        Assert.True(WaitFor(delegate
        {
            bmp = File.ReadAllBytes(path);
            return bmp.Length > 6 && BitConverter.ToInt32(bmp, 2) == bmp.Length;
        }));
        return new System.Drawing.Bitmap(new MemoryStream(bmp));
    }

    protected static T Get<T>(object owner, string field)
    {
        return (T)owner.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    protected static void Click(object owner, string control)
    {
        object target = Get<object>(owner, control);
        if (target is MenuItem)
        {
            ((MenuItem)target).PerformClick();
        }
        else
        {
            ((Button)target).PerformClick();
        }
    }

    protected static string Text(object owner, string control)
    {
        return Get<Control>(owner, control).Text;
    }

    protected static string[] Status(Form form)
    {
        return Get<ListBox>(form, "m_listBoxStatus").Items.Cast<string>().ToArray();
    }

    protected static Form OpenForm(string text)
    {
        return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Text == text);
    }

    /// <summary>
    /// Pumps the UI until the condition holds, for at most ten seconds.
    /// </summary>
    protected static bool WaitFor(Func<bool> condition)
    {
        DateTime end = DateTime.Now.AddSeconds(10);
        while (!condition())
        {
            if (DateTime.Now > end)
            {
                return false;
            }
            Application.DoEvents();
            Thread.Sleep(20);
        }
        return true;
    }

    /// <summary>
    /// Pumps the UI for the given time.
    /// </summary>
    protected static void Pump(int milliseconds)
    {
        DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
        WaitFor(() => DateTime.Now > end);
    }

    /// <summary>
    /// Answers the next modal dialog once it is open: a file dialog gets path as its file name, a
    /// folder dialog gets it as its folder, and then its accept button is clicked. Any other
    /// dialog is handed to the given answer.
    /// </summary>
    protected static void Answer(string path, Action<Form> answer = null)
    {
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += delegate
        {
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
            if (dialog == null)
            {
                return;
            }
            timer.Dispose();
            if (answer != null)
            {
                answer(dialog);
                return;
            }
            FolderBrowserDialog folder = dialog.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog) as FolderBrowserDialog;
            if (folder != null)
            {
                folder.SelectedPath = path;
            }
            else
            {
                dialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            }
            ((Button)dialog.AcceptButton).PerformClick();
        };
        timer.Start();
    }

    /// <summary>
    /// Starts a build of the program as its README does, in the given working folder.
    /// </summary>
    protected static Process StartProgram(string build, string folder)
    {
        string repository = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(repository, "ixsanex.sh")))
        {
            repository = Path.GetDirectoryName(repository);
        }
        ProcessStartInfo start = new ProcessStartInfo("/bin/sh", "\"" + Path.Combine(repository, "ixsanex.sh") + "\" " + build);
        start.WorkingDirectory = folder;
        start.UseShellExecute = false;
        return Process.Start(start);
    }

    /// <summary>
    /// With Autostart in the ini, the main window starts grabbing while it opens, with the ini's
    /// timer of 300 ms.
    /// </summary>
    protected static T AssertAutostartGrabsFromLaunch<T>() where T : Form, new()
    {
        File.WriteAllLines("IxsaNex.ini", new[] { "CameraNumberTop=1", "CameraNumberBOTTOM=2", "TimeOut=300", "Autostart=True", "StartMinimized=False" });
        T form = Open<T>();
        Assert.Equal(new[] { "Running" }, Status(form));
        Assert.True(WaitFor(() => File.Exists("Camera_TOP_0.bmp") && File.Exists("Camera_BOTTOM_0.bmp")));
        return form;
    }

    /// <summary>
    /// With StartMinimized in the ini, the main window opens hidden in the tray; the tray's
    /// Settings shows it and Minimize hides it again.
    /// </summary>
    protected static void AssertStartMinimizedAndMinimizeHideToTheTray<T>() where T : Form, new()
    {
        File.WriteAllLines("IxsaNex.ini", new[] { "CameraNumberTop=1", "CameraNumberBOTTOM=2", "TimeOut=100", "Autostart=False", "StartMinimized=True" });
        T form = Open<T>();
        Application.DoEvents();
        Assert.False(form.Visible);
        Click(form, "mISettings");
        Assert.True(form.Visible);
        Click(form, "m_buttonMinimize");
        Assert.False(form.Visible);
    }

    /// <summary>
    /// A second start while one runs shows the message box and not the main window, which would
    /// write language/DI_LANGUAGE.xml into its working folder.
    /// </summary>
    protected static void AssertSecondStartIsRefused(string build)
    {
        string first = NewFolder();
        string second = NewFolder();
        Process running = StartProgram(build, first);
        Process again = null;
        try
        {
            Assert.True(WaitFor(() => File.Exists(Path.Combine(first, "language", "DI_LANGUAGE.xml"))));
            again = StartProgram(build, second);
            Thread.Sleep(5000);
            Assert.False(again.HasExited);
            Assert.False(Directory.Exists(Path.Combine(second, "language")));
        }
        finally
        {
            running.Kill();
            running.WaitForExit();
            if (again != null)
            {
                again.Kill();
                again.WaitForExit();
            }
            Directory.Delete(first, true);
            Directory.Delete(second, true);
        }
    }
}
