/*
 * Drives the main program's window end to end. Each test opens Form1, sets text boxes or the ini
 * and language files, clicks buttons or tray menu items, and then checks the status lines, the
 * control texts and the images that grabbing writes. Relative names such as IxsaNex.ini, small.ini
 * and Camera_TOP_0.bmp resolve inside Folder, the working folder. Tests that need particular
 * settings write the ini before Open, because the form takes its values as it opens. Frames come
 * from simulated cameras and are saved on timer ticks, so file checks poll with WaitFor rather
 * than read at once.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxsaNex;
using Xunit;

/// <summary>
/// The jobs of the main program, through Form1 as its Main creates it, with the camera library's
/// Camera of Camera.CameraLibrary.cs.
/// </summary>
public class Form1Tests : Ui
{
    /// <summary>
    /// Replaces the whole ini with just these lines, so the form sees only the keys a test lists.
    /// </summary>
    private static void WriteIni(params string[] lines)
    {
        File.WriteAllLines("IxsaNex.ini", lines);
    }

    [Fact]
    public void StartShowsTheTextsOfTheLanguageFile()
    {
        Form1 form = Open<Form1>();
        // The first open must leave a language file in place, because the second half reads it
        // back and edits it.
        Assert.True(File.Exists("language/DI_LANGUAGE.xml"));
        Assert.Equal("Start", Text(form, "m_buttonStart"));
        form.Close();

        // Swapping one text in the XML and reopening shows that the labels are read from this file
        // at each start. The tray menu's Start item takes the same text as the button.
        File.WriteAllText("language/DI_LANGUAGE.xml", File.ReadAllText("language/DI_LANGUAGE.xml").Replace(">Start<", ">Los<"));
        form = Open<Form1>();
        Assert.Equal("Los", Text(form, "m_buttonStart"));
        Assert.Equal("Los", Get<MenuItem>(form, "mIStart").Text);
    }

    [Fact]
    public void ALanguageFileWithoutTextsIsReportedAndDefaultsShow()
    {
        // The folder is created first so the write does not fail when no earlier open has made it.
        Directory.CreateDirectory("language");
        File.WriteAllText("language/DI_LANGUAGE.xml", "<IXSANEX />");
        Form1 form = Open<Form1>();
        // A root element with no texts gives these two status lines, the second indented with
        // exactly these spaces, and the controls keep their built-in English texts.
        Assert.Equal(new[] { "Error: XML File is corrupted", "         GUI with Default values" }, Status(form));
        Assert.Equal("Save Settings", Text(form, "m_buttonSaveSettings"));
    }

    [Fact]
    public void ASecondStartIsRefused()
    {
        AssertSecondStartIsRefused("main");
    }

    [Fact]
    public void SettingsAtStartComeFromTheIni()
    {
        // A value may hold its key, and a longer key that begins with a key may come before it.
        WriteIni("ParameterCameraBOTTOM=b.ini", "ParameterCameraTOP=ParameterCameraTOP.ini", "ImagePathCameraBOTTOM=out/b/", "ImagePathCameraTOP=out/t/",
            "CameraNumberBOTTOM=0", "CameraNumberTop=2", "TimeOut2=50", "TimeOut=250", "Autostart=False", "StartMinimized=False");
        // TimeOut2=50 comes before TimeOut=250, yet the timer shows 250, and the TOP parameter
        // keeps its whole value, so a key is matched in full. CameraNumberTop in mixed case is
        // still found.
        Form1 form = Open<Form1>();
        Assert.Equal("ParameterCameraTOP.ini", Text(form, "m_textBoxCameraParameterTop"));
        Assert.Equal("b.ini", Text(form, "m_textBoxCameraParameterBottom"));
        Assert.Equal("out/t/", Text(form, "m_textBoxOutputpathTop"));
        Assert.Equal("out/b/", Text(form, "m_textBoxOutputpathBottom"));
        Assert.Equal("2", Text(form, "m_textBoxSelectCamTop"));
        Assert.Equal("0", Text(form, "m_textBoxSelectCamBottom"));
        Assert.Equal("250", Text(form, "m_textBoxTimer"));
    }

    [Fact]
    public void AnAutostartThatIsNoBooleanFallsBackToTimer100()
    {
        // Autostart=maybe is not a boolean, so the TimeOut of 250 is dropped. The box and the
        // timer both fall back to 100, and autostart stays off.
        WriteIni("TimeOut=250", "Autostart=maybe", "StartMinimized=False");
        Form1 form = Open<Form1>();
        Assert.Equal("100", Text(form, "m_textBoxTimer"));
        Assert.Equal(100, Get<Timer>(form, "timer").Interval);
        Assert.False(Get<CheckBox>(form, "m_checkBoxAutoStart").Checked);
    }

    [Fact]
    public void SaveSettingsWritesTheNineKeys()
    {
        // No ini is written here, so the camera numbers keep their start values, 1 for top and 2
        // for bottom. That is why they appear in the saved file though only the timer and the
        // check box change.
        Form1 form = Open<Form1>();
        Get<TextBox>(form, "m_textBoxTimer").Text = "300";
        Get<CheckBox>(form, "m_checkBoxStartMinimized").Checked = true;
        Click(form, "m_buttonSaveSettings");
        Assert.Equal(new[] { "setting is saved" }, Status(form));
        // The nine keys come out in this fixed order, with empty paths and booleans as True and
        // False. The file holds nothing else, so any earlier content is replaced.
        Assert.Equal(new[] { "ParameterCameraBOTTOM=", "ParameterCameraTOP=", "ImagePathCameraBOTTOM=", "ImagePathCameraTOP=",
            "CameraNumberBOTTOM=2", "CameraNumberTop=1", "TimeOut=300", "Autostart=False", "StartMinimized=True" }, File.ReadAllLines("IxsaNex.ini"));
    }

    [Fact]
    public void SelectListsTheCamerasAndWritesTheClickedIndex()
    {
        Form1 form = Open<Form1>();
        // One dialog serves both sides; which text box it writes depends on the button that opened
        // it.
        foreach (string side in new[] { "Top", "Bottom" })
        {
            Click(form, "m_buttonSelectCam" + side);
            Form select = OpenForm("Select camera");
            ToolStripItemCollection items = Get<ToolStripMenuItem>(select, "MenuItem_SelectCamera").DropDownItems;
            // The menu has one item per simulated camera, three here. Clicking the first writes
            // its index 0 into the opening side's text box.
            Assert.Equal(new[] { "Simulated camera 0", "Simulated camera 1", "Simulated camera 2" }, items.Cast<ToolStripItem>().Select(i => i.Text));
            items[0].PerformClick();
            Assert.Equal("0", Text(form, "m_textBoxSelectCam" + side));
            // Clicking an item leaves the dialog open, so it is closed before the other side opens
            // its own.
            select.Close();
        }
    }

    [Fact]
    public void SelectShowsLiveFramesAndTheCameraSettings()
    {
        Form1 form = Open<Form1>();
        Click(form, "m_buttonSelectCamTop");
        Form select = OpenForm("Select camera");
        foreach (string button in new[] { "Button_Start", "Button_LiveImage" })
        {
            Click(select, button);
            // Both buttons open a window titled after the camera. The wait ends once a frame is
            // drawn as its background, and the window is closed so the next button's window is the
            // only one with that title.
            Assert.True(WaitFor(() => OpenForm("Simulated camera 0") != null && OpenForm("Simulated camera 0").BackgroundImage != null));
            OpenForm("Simulated camera 0").Close();
        }
        Click(select, "Button_Setting");
        Assert.NotEmpty(OpenForm("Simulated camera 0 settings").Controls.OfType<PropertyGrid>());
    }

    [Fact]
    public void SelectSavesLoadsAndKeepsTheLibrarySettings()
    {
        // The lines are separated by \n alone, yet the saved copy comes back as the same three
        // lines, one key per line.
        File.WriteAllText("small.ini", "Mode=SINGLE_SHOT\nWidth=320\nHeight=240");
        Form1 form = Open<Form1>();
        Click(form, "m_buttonSelectCamTop");
        Form select = OpenForm("Select camera");
        // Each Answer is given just before the click whose file dialog takes it.
        Answer(Path.Combine(Folder, "small.ini"));
        Click(select, "Button_LoadINI");
        Answer(Path.Combine(Folder, "saved.ini"));
        Click(select, "Button_SaveINI");
        Assert.Equal(new[] { "Mode=SINGLE_SHOT", "Width=320", "Height=240" }, File.ReadAllLines("saved.ini"));

        // Cancel goes first to show that hiding without confirming writes no CameraLibrary_0.ini.
        // Only Ok then writes it, with the settings loaded above.
        Click(select, "Button_Cancel");
        Assert.False(select.Visible);
        Assert.False(File.Exists("CameraLibrary_0.ini"));
        select.Show();
        Click(select, "Button_Ok");
        Assert.False(select.Visible);
        Assert.Equal(File.ReadAllLines("saved.ini"), File.ReadAllLines("CameraLibrary_0.ini"));
    }

    [Fact]
    public void SelectRecordsVideoIntoTheChosenFolder()
    {
        Form1 form = Open<Form1>();
        Click(form, "m_buttonSelectCamTop");
        Form select = OpenForm("Select camera");
        // Saving before a video folder is chosen only hides the dialog and records no AVI anywhere
        // under Folder.
        Click(select, "Button_Save");
        Assert.False(select.Visible);
        Assert.Empty(Directory.GetFiles(Folder, "*.avi", SearchOption.AllDirectories));

        string videos = Directory.CreateDirectory(Path.Combine(Folder, "videos")).FullName;
        select.Show();
        Answer(videos);
        // After the folder is chosen, Pump(1000) keeps messages flowing so frames can be recorded
        // before Video.avi is read.
        Get<ToolStripMenuItem>(select, "selectVideoPathToolStripMenuItem").PerformClick();
        Pump(1000);
        Click(form, "m_buttonSelectCamTop");
        byte[] avi = File.ReadAllBytes(Path.Combine(videos, "Video.avi"));
        // The recording must begin with the RIFF signature of an AVI container.
        Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(avi, 0, 4));
        Assert.True(System.BitConverter.ToInt32(avi, 48) > 0);
    }

    [Fact]
    public void CameraParameterAndOutputPathComeFromTheDialogs()
    {
        File.WriteAllText("small.ini", "Width=320\nHeight=240");
        string top = Directory.CreateDirectory(Path.Combine(Folder, "top")).FullName;
        string bottom = Directory.CreateDirectory(Path.Combine(Folder, "bottom")).FullName;
        Form1 form = Open<Form1>();
        foreach (string side in new[] { "Top", "Bottom" })
        {
            Answer(Path.Combine(Folder, "small.ini"));
            Click(form, "m_buttonCameraParameter" + side);
            Assert.Equal(Path.Combine(Folder, "small.ini"), Text(form, "m_textBoxCameraParameter" + side));
            Answer(side == "Top" ? top : bottom);
            Click(form, "m_buttonOutputpath" + side);
            // The folder dialog's result gets a trailing backslash, while the parameter dialog
            // returns the file path unchanged.
            Assert.Equal((side == "Top" ? top : bottom) + "\\", Text(form, "m_textBoxOutputpath" + side));
        }
        Click(form, "m_buttonStart");
        // Each side saves Camera_<side>_0.bmp in its own output folder. The top image takes its
        // 320 by 240 size from the parameter file chosen above.
        Assert.True(WaitFor(() => File.Exists(Path.Combine(top, "Camera_TOP_0.bmp")) && File.Exists(Path.Combine(bottom, "Camera_BOTTOM_0.bmp"))));
        using (Bitmap image = ReadImage(Path.Combine(top, "Camera_TOP_0.bmp")))
        {
            Assert.Equal(new Size(320, 240), image.Size);
        }
    }

    [Fact]
    public void StartFromTheButtonAndTheTrayGrabsANewFrameEachTick()
    {
        Form1 form = Open<Form1>();
        // Start reports Running and disables its own button.
        Click(form, "m_buttonStart");
        Assert.Equal(new[] { "Running" }, Status(form));
        Assert.False(Get<Button>(form, "m_buttonStart").Enabled);
        Assert.True(WaitFor(() => File.Exists("Camera_TOP_0.bmp") && File.Exists("Camera_BOTTOM_0.bmp")));
        byte[] first = File.ReadAllBytes("Camera_TOP_0.bmp");
        // Every tick overwrites the same file name, so a change in its bytes proves a new grab.
        Assert.True(WaitFor(() => !File.ReadAllBytes("Camera_TOP_0.bmp").SequenceEqual(first)));

        Click(form, "m_buttonStop");
        // The old frame is deleted after Stop, so the restart from the tray's Start item is judged
        // by the file reappearing.
        File.Delete("Camera_TOP_0.bmp");
        Click(form, "mIStart");
        Assert.Equal("Running", Status(form).Last());
        Assert.True(WaitFor(() => File.Exists("Camera_TOP_0.bmp")));
    }

    [Fact]
    public void ATimerThatIsNoNumberGives100()
    {
        Form1 form = Open<Form1>();
        Get<TextBox>(form, "m_textBoxTimer").Text = "fast";
        Click(form, "m_buttonStart");
        // A timer text that is not a number is reported and reset to 100 in both the box and the
        // timer. Start still goes on, so Running follows the error.
        Assert.Equal(new[] { "Error: Timer number not conform", "Running" }, Status(form));
        Assert.Equal("100", Text(form, "m_textBoxTimer"));
        Assert.Equal(100, Get<Timer>(form, "timer").Interval);
    }

    /// <summary>
    /// Expected lines are joined with |. Empty and -1 IDs are both reported, though the bottom
    /// message reads "the camera". A failed connection on top leaves the bottom unmentioned. A
    /// non-numeric ID gives an initialisation error. A missing parameter file is reported while
    /// grabbing still starts.
    /// </summary>
    [Theory]
    [InlineData("", "-1", "", "Error: false camera ID for camera TOP|Error: false camera ID for the camera BOTTOM|Error: Cameras not started")]
    [InlineData("7", "2", "", "Error: Could not connect to the camera TOP|Error: Cameras not started")]
    [InlineData("1", "9", "", "Error: Could not connect to the camera BOTTOM|Error: Cameras not started")]
    [InlineData("one", "2", "", "Error: Camera initialisation error to the camera TOP|Error: Cameras not started")]
    [InlineData("1", "2", "missing.ini", "Error: Camera parameter for camera TOP missing|Running")]
    public void StartReportsWhatKeepsACameraFromStarting(string top, string bottom, string parameterTop, string lines)
    {
        Form1 form = Open<Form1>();
        Get<TextBox>(form, "m_textBoxSelectCamTop").Text = top;
        Get<TextBox>(form, "m_textBoxSelectCamBottom").Text = bottom;
        Get<TextBox>(form, "m_textBoxCameraParameterTop").Text = parameterTop;
        Click(form, "m_buttonStart");
        Assert.Equal(lines.Split('|'), Status(form));
    }

    [Fact]
    public void AParameterFileInAnotherModeStopsTheGrabbing()
    {
        File.WriteAllText("single.ini", "Mode=SINGLE_SHOT");
        Form1 form = Open<Form1>();
        Get<TextBox>(form, "m_textBoxCameraParameterTop").Text = "single.ini";
        Click(form, "m_buttonStart");
        // Only the top camera gets the SINGLE_SHOT parameters, so the bottom keeps saving frames
        // while the top has saved none after Pump(300).
        Assert.True(WaitFor(() => File.Exists("Camera_BOTTOM_0.bmp")));
        Pump(300);
        Assert.False(File.Exists("Camera_TOP_0.bmp"));
    }

    [Theory]
    [InlineData("m_buttonStop")]
    [InlineData("mIStop")]
    public void StopEndsTheGrabbing(string control)
    {
        Form1 form = Open<Form1>();
        Click(form, "m_buttonStart");
        Assert.True(WaitFor(() => File.Exists("Camera_TOP_0.bmp")));
        Click(form, control);
        Assert.Equal("Stopped", Status(form).Last());
        // The button and the tray's Stop item both restore Start and the top Select and disable
        // Stop.
        Assert.True(Get<Button>(form, "m_buttonStart").Enabled && Get<Button>(form, "m_buttonSelectCamTop").Enabled);
        Assert.False(Get<Button>(form, "m_buttonStop").Enabled);
        // Pending messages, such as a tick already queued, are handled before the delete, so a
        // file that appears afterwards could only come from a grab after Stop.
        Application.DoEvents();
        File.Delete("Camera_TOP_0.bmp");
        Pump(300);
        Assert.False(File.Exists("Camera_TOP_0.bmp"));
    }

    [Fact]
    public void AboutShowsItsTextAndOkClosesIt()
    {
        Form1 form = Open<Form1>();
        Click(form, "m_buttonAbout");
        Form about = OpenForm("About");
        // Carriage returns are dropped so the three label lines compare on \n only. The dialog
        // carries two link labels, and its button disposes the dialog rather than hiding it.
        Assert.Equal("IxsaNex\nVersion 2.0.0\nExample Vision Ltd", Text(about, "label1").Replace("\r", ""));
        Assert.Equal(2, about.Controls.OfType<LinkLabel>().Count());
        Click(about, "button1");
        Assert.True(about.IsDisposed);
    }

    [Fact]
    public void MinimizeHidesToTheTrayAndTheTraysSettingsShowsTheWindow()
    {
        Form1 form = Open<Form1>();
        Click(form, "m_buttonMinimize");
        // Minimize hides the window and shows the tray icon, and the tray's Settings item brings
        // the window back in the normal state.
        Assert.False(form.Visible);
        Assert.True(Get<NotifyIcon>(form, "notifyIcon").Visible);
        Click(form, "mISettings");
        Assert.True(form.Visible);
        Assert.Equal(FormWindowState.Normal, form.WindowState);
    }

    [Fact]
    public void StartMinimizedOpensTheProgramMinimized()
    {
        WriteIni("TimeOut=100", "Autostart=False", "StartMinimized=True");
        Form1 form = Open<Form1>();
        // With StartMinimized=True the window opens minimized and hidden at once.
        Assert.Equal(FormWindowState.Minimized, form.WindowState);
        Assert.False(form.Visible);
    }

    [Fact]
    public void AutostartGrabsFromLaunch()
    {
        // The shared autostart check returns the form it opened, whose timer runs at 300.
        Form1 form = AssertAutostartGrabsFromLaunch<Form1>();
        Assert.Equal(300, Get<Timer>(form, "timer").Interval);
    }

    [Theory]
    [InlineData("m_buttonExit")]
    [InlineData("mIQuit")]
    [InlineData(null)]
    public void QuitStopsClosesTheCamerasAndRemovesTheTrayIcon(string control)
    {
        Form1 form = Open<Form1>();
        Click(form, "m_buttonStart");
        // The camera and tray icon are fetched before quitting because the form is disposed
        // afterwards. A null control closes the form directly and must match both quit controls.
        Camera top = Get<Camera>(form, "camTop");
        NotifyIcon tray = Get<NotifyIcon>(form, "notifyIcon");
        if (control == null)
        {
            form.Close();
        }
        else
        {
            Click(form, control);
        }
        Assert.True(form.IsDisposed);
        Assert.Equal("Stopped", Status(form).Last());
        Assert.False(top.CameraOpen);
        Assert.False(tray.Visible);
    }
}
