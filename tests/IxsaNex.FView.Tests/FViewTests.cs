/*
 * Drives the FView window through its controls by name, using helpers inherited from Ui to open
 * forms, read private fields, click controls and read the status lines. Answer is always called
 * before the click that opens a dialog, with either a callback that works the dialog or a value
 * for it to return. Each test sets camera IDs, paths or timer text, presses a button or tray item,
 * and asserts on the status lines, grabbed bitmap files or form state. Without an output path,
 * frames are written as Camera_TOP_0.bmp and Camera_BOTTOM_0.bmp in the working folder. The
 * runtime test edits a registry copy and rebuilds one v4 entry in finally, so later tests still
 * find an installed runtime.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IxsaNex;
using Microsoft.Win32;
using Xunit;

/// <summary>
/// The jobs of the FView build, through FView as its Main creates it, with CameraSDK and
/// CameraChoose. The runtime check reads Mono's registry, which the test command points at a copy
/// of stubs/registry.
/// </summary>
public class FViewTests : Ui
{
    /// <summary>
    /// Writes the IDs straight into the two text boxes, skipping the selection dialog, so Start
    /// reads them as if typed.
    /// </summary>
    private static void SetCameras(FView form, string top, string bottom)
    {
        Get<TextBox>(form, "m_textBoxSelectCamTop").Text = top;
        Get<TextBox>(form, "m_textBoxSelectCamBottom").Text = bottom;
    }

    /// <summary>
    /// The handler must be registered before the click that opens the dialog; row -1 clears the
    /// selection, and OK then writes "-1".
    /// </summary>
    private static void Choose(string side, FView form, int row)
    {
        Answer(null, dialog =>
        {
            Get<ListBox>(dialog, "m_listBoxCameras").SelectedIndex = row;
            Click(dialog, "m_buttonOK");
        });
        Click(form, "m_buttonSelectCam" + side);
    }

    [Fact]
    public void StartShowsTheTextsOfTheLanguageFile()
    {
        FView form = Open<FView>();
        Assert.True(File.Exists("language/DI_LANGUAGE.xml"));
        Assert.Equal("Start", Text(form, "m_buttonStart"));
        Assert.Equal("Camera BOTTOM", Text(form, "m_labelCameraBottom"));
    }

    [Fact]
    public void ASecondStartIsRefused()
    {
        AssertSecondStartIsRefused("FView");
    }

    [Fact]
    public void WithoutRuntime35TheWindowClosesAtLoad()
    {
        // The key is taken away from the copy that the test command made, never from Mono's own.
        Assert.NotNull(System.Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH"));
        string key = @"SOFTWARE\Microsoft\NET Framework Setup\NDP";
        // Removing the whole NDP subtree leaves no runtime entry, so InstalledDotNetVersions
        // returns an empty list.
        Registry.LocalMachine.DeleteSubKeyTree(key);
        try
        {
            Assert.Empty(FView.InstalledDotNetVersions());
            string caption = null;
            // The error box comes up inside Open, so its handler is set first; pressing the accept
            // button lets Open return.
            Answer(null, dialog =>
            {
                caption = dialog.Text;
                ((Button)dialog.AcceptButton).PerformClick();
            });
            FView form = Open<FView>();
            Assert.Equal("Runtime Error", caption);
            Assert.True(form.IsDisposed);
        }
        finally
        {
            // Only v4\Full is rebuilt, with Install 1 and a Version string, so afterwards the copy
            // holds this single runtime entry whatever it held before.
            using (RegistryKey full = Registry.LocalMachine.CreateSubKey(key + @"\v4\Full"))
            {
                full.SetValue("Install", 1);
                full.SetValue("Version", "4.8.03761");
            }
        }
    }

    [Fact]
    public void SavedSettingsAreReadAtTheNextStart()
    {
        FView form = Open<FView>();
        SetCameras(form, "2", "1");
        Get<TextBox>(form, "m_textBoxTimer").Text = "400";
        Click(form, "m_buttonSaveSettings");
        Assert.Equal(new[] { "setting is saved" }, Status(form));
        // Closing and opening a new form makes the three boxes show values read back from the
        // saved settings rather than kept in memory.
        form.Close();
        form = Open<FView>();
        Assert.Equal("2", Text(form, "m_textBoxSelectCamTop"));
        Assert.Equal("1", Text(form, "m_textBoxSelectCamBottom"));
        Assert.Equal("400", Text(form, "m_textBoxTimer"));
    }

    [Fact]
    public void SelectListsTheCamerasAndOkWritesTheChosenID()
    {
        FView form = Open<FView>();
        Answer(null, dialog =>
        {
            // One row per camera, its three fields separated by four spaces; the Cancel must leave
            // the Top box empty.
            Assert.Equal(new[] { "1    SIM-MONO-640    4000000001", "2    SIM-MONO-640    4000000002" }, Get<ListBox>(dialog, "m_listBoxCameras").Items.Cast<string>());
            Click(dialog, "m_buttonCancel");
        });
        Click(form, "m_buttonSelectCamTop");
        Assert.Equal("", Text(form, "m_textBoxSelectCamTop"));
        // Row 1 is the second camera, so Top gets ID 2, and Bottom, from row 0, gets 1; valid
        // choices add no status line.
        Choose("Top", form, 1);
        Choose("Bottom", form, 0);
        Assert.Equal("2", Text(form, "m_textBoxSelectCamTop"));
        Assert.Equal("1", Text(form, "m_textBoxSelectCamBottom"));
        Assert.Empty(Status(form));
    }

    [Fact]
    public void SelectOkWithNoCameraChosenWritesMinusOne()
    {
        FView form = Open<FView>();
        Choose("Top", form, -1);
        Choose("Bottom", form, -1);
        Assert.Equal("-1", Text(form, "m_textBoxSelectCamTop"));
        // One error line per side shows that each -1 is checked on its own.
        Assert.Equal(new[] { "Error: false camera ID for camera TOP", "Error: false camera ID for the camera BOTTOM" }, Status(form));
    }

    [Fact]
    public void StartGrabsNewFramesInTheSizeOfTheParameterFileIntoTheChosenFolders()
    {
        // Both cameras get this 320 by 240 parameter file, and the saved bitmap's size shows it
        // took effect.
        File.WriteAllText("small.ini", "Width=320\nHeight=240");
        string top = Directory.CreateDirectory(Path.Combine(Folder, "top")).FullName;
        string bottom = Directory.CreateDirectory(Path.Combine(Folder, "bottom")).FullName;
        FView form = Open<FView>();
        SetCameras(form, "1", "2");
        foreach (string side in new[] { "Top", "Bottom" })
        {
            // Two answers per side, each set just before the click whose dialog takes it: first
            // the parameter file, then the output folder.
            Answer(Path.Combine(Folder, "small.ini"));
            Click(form, "m_buttonCameraParameter" + side);
            Answer(side == "Top" ? top : bottom);
            Click(form, "m_buttonOutputpath" + side);
        }
        Assert.Equal(Path.Combine(Folder, "small.ini"), Text(form, "m_textBoxCameraParameterBottom"));
        // The chosen folder comes back with a trailing backslash, so image names are appended
        // straight to it.
        Assert.Equal(top + "\\", Text(form, "m_textBoxOutputpathTop"));

        Click(form, "m_buttonStart");
        Assert.Equal(new[] { "Running" }, Status(form));
        string image = Path.Combine(top, "Camera_TOP_0.bmp");
        Assert.True(WaitFor(() => File.Exists(image) && File.Exists(Path.Combine(bottom, "Camera_BOTTOM_0.bmp"))));
        // The bytes kept after this pause are the baseline; the next WaitFor holds only once a
        // later frame has rewritten the file with different bytes.
        Thread.Sleep(300);
        byte[] first = File.ReadAllBytes(image);
        using (Bitmap frame = ReadImage(image))
        {
            Assert.Equal(new Size(320, 240), frame.Size);
        }
        Assert.True(WaitFor(() => !File.ReadAllBytes(image).SequenceEqual(first)));
        Assert.True(WaitFor(() => Get<PictureBox>(form, "m_uEyeTop").BackgroundImage != null && Get<PictureBox>(form, "m_uEyeBottom").BackgroundImage != null));
    }

    [Fact]
    public void TheTraysStartAndStopRunAndEndTheGrabThread()
    {
        FView form = Open<FView>();
        SetCameras(form, "1", "2");
        // Non-numeric timer text is reported and replaced by 100 before the grab starts, which is
        // why the error line comes before "Running".
        Get<TextBox>(form, "m_textBoxTimer").Text = "fast";
        Click(form, "mIStart");
        Assert.Equal(new[] { "Error: Timer number not conform", "Running" }, Status(form));
        Assert.Equal("100", Text(form, "m_textBoxTimer"));
        // The thread is fetched while it runs so that its end can still be checked after Stop.
        Thread grab = Get<Thread>(form, "m_grabThread");
        Assert.True(WaitFor(() => File.Exists("Camera_TOP_0.bmp")));
        Click(form, "mIStop");
        Assert.Equal("Stopped", Status(form).Last());
        Assert.True(WaitFor(() => !grab.IsAlive));
        Assert.True(Get<Button>(form, "m_buttonStart").Enabled);
    }

    [Fact]
    public void StopWaitsForTheGrabThreadSoThatAStartWithinOneIntervalRunsOneOnly()
    {
        FView form = Open<FView>();
        SetCameras(form, "1", "2");
        Get<TextBox>(form, "m_textBoxTimer").Text = "1000";
        Click(form, "m_buttonStart");
        Thread first = Get<Thread>(form, "m_grabThread");
        Assert.True(WaitFor(() => File.Exists("Camera_TOP_0.bmp")));
        Click(form, "m_buttonStop");
        // The restart comes at once, well within the 1000 interval, yet the first thread is
        // already dead, so Stop has ended the old thread before returning and only one grab thread
        // runs.
        Click(form, "m_buttonStart");
        Assert.False(first.IsAlive);
        Assert.Equal(new[] { "Running", "Stopped", "Running" }, Status(form));
    }

    [Fact]
    public void TheCamerasToggleClosesItAndOpensItAgain()
    {
        FView form = Open<FView>();
        SetCameras(form, "1", "2");
        Click(form, "m_buttonStart");
        Click(form, "m_buttonStop");
        object top = Get<object>(form, "camTop");
        // camTop is reached through reflection, so Init_Camera, GrabImage and CameraOpen are
        // looked up by name at run time.
        System.Func<string, object> call = name => top.GetType().GetMethod(name).Invoke(top, null);
        System.Func<bool> open = () => (bool)top.GetType().GetProperty("CameraOpen").GetValue(top);
        // After Start and Stop the camera is still open, so the first Init_Camera closes it and
        // the second opens it again; GrabImage then writes a fresh file.
        call("Init_Camera");
        Assert.False(open());
        call("Init_Camera");
        Assert.True(open());
        File.Delete("Camera_TOP_0.bmp");
        call("GrabImage");
        Assert.True(File.Exists("Camera_TOP_0.bmp"));
    }

    [Theory]
    [InlineData("", "-1", "", "Error: Cameras not started")]
    [InlineData("7", "2", "", "Error: Could not connect to the camera TOP|Error: Cameras not started")]
    [InlineData("1", "1", "", "Error: Could not connect to the camera BOTTOM|Error: Cameras not started")]
    [InlineData("one", "2", "", "Error: Camera initialisation error to the camera TOP|Error: Cameras not started")]
    [InlineData("1", "2", "missing.ini", "Error: Camera parameter for camera TOP missing|Running")]
    public void StartReportsWhatKeepsACameraFromStarting(string top, string bottom, string parameterTop, string lines)
    {
        // Expected lines are split on '|'. An empty Top ID with Bottom -1 gives only "Cameras not
        // started", ID 7 matches neither listed camera, ID 1 on both sides fails for BOTTOM, "one"
        // fails initialisation, and a missing parameter file is reported while the grab still
        // runs.
        FView form = Open<FView>();
        SetCameras(form, top, bottom);
        Get<TextBox>(form, "m_textBoxCameraParameterTop").Text = parameterTop;
        Click(form, "m_buttonStart");
        Assert.Equal(lines.Split('|'), Status(form));
    }

    [Fact]
    public void AboutShowsTheProgramAndItsMaker()
    {
        FView form = Open<FView>();
        Click(form, "m_buttonAbout");
        Assert.Equal("Version 2.0.0", Text(OpenForm("About"), "m_labelVersion"));
    }

    [Fact]
    public void MinimizeAndStartMinimizedHideToTheTray()
    {
        AssertStartMinimizedAndMinimizeHideToTheTray<FView>();
    }

    [Fact]
    public void AutostartGrabsFromLaunch()
    {
        AssertAutostartGrabsFromLaunch<FView>();
    }

    [Fact]
    public void QuitClosesBothCameras()
    {
        FView form = Open<FView>();
        SetCameras(form, "1", "2");
        Click(form, "m_buttonStart");
        Click(form, "m_buttonExit");
        Assert.True(form.IsDisposed);
        // None of the listed cameras still in use shows that Exit closed both before the form was
        // disposed.
        uEye.Types.CameraInformation[] cameras;
        uEye.Camera.GetCameraList(out cameras);
        Assert.All(cameras, camera => Assert.False(camera.InUse));
    }
}
