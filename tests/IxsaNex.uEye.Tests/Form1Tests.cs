/*
 * Drives this build's Form1 the same way, with one difference: the select dialog lists connected
 * cameras in padded columns, and the ID it writes is the shown CAM ID, not the list position.
 * Settings round-trip through Save Settings and a fresh Open. Start saves each side's frames as
 * 8-bit grey BMP files and draws them on the panels. The last test asks the camera library itself
 * whether any camera is still in use after quitting.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxsaNex;
using Xunit;

/// <summary>
/// The jobs of the uEye build, through Form1 as its Main creates it, with the Camera of Camera.cs.
/// </summary>
public class Form1Tests : Ui
{
    [Fact]
    public void StartShowsTheMainWindowWithItsTexts()
    {
        Form1 form = Open<Form1>();
        Assert.True(File.Exists("language/DI_LANGUAGE.xml"));
        Assert.Equal("Camera TOP", Text(form, "m_labelCamTop"));
    }

    [Fact]
    public void ASecondStartIsRefused()
    {
        AssertSecondStartIsRefused("uEye");
    }

    [Fact]
    public void SavedSettingsAreReadAtTheNextStart()
    {
        // Nothing else writes the ini, so after closing, the reopened form can only get 2 and 400
        // from what Save Settings stored.
        Form1 form = Open<Form1>();
        Get<TextBox>(form, "m_textBoxSelectCamTop").Text = "2";
        Get<TextBox>(form, "m_textBoxTimer").Text = "400";
        Click(form, "m_buttonSaveSettings");
        Assert.Equal(new[] { "setting is saved" }, Status(form));
        form.Close();
        form = Open<Form1>();
        Assert.Equal("2", Text(form, "m_textBoxSelectCamTop"));
        Assert.Equal("400", Text(form, "m_textBoxTimer"));
    }

    [Fact]
    public void SelectListsTheCamerasAndARowClickWritesItsID()
    {
        Form1 form = Open<Form1>();
        foreach (string side in new[] { "Top", "Bottom" })
        {
            Click(form, "m_buttonSelectCam" + side);
            Form select = OpenForm("IxsaNex Select");
            ListBox list = Get<ListBox>(select, "m_listBox_camera");
            Assert.Equal(new[] { "In Use", "CAM ID", "DEV ID", "MODEL", "CAM SN" }, new[] { "m_label_InUse", "m_label_CamId", "m_label_DevId", "m_label_Model", "m_label_SN" }.Select(l => Text(select, l)));
            // Rows pad their columns with spaces, so runs of spaces are collapsed before
            // comparing. Each row follows the label order: in-use flag, camera ID, device ID,
            // model and serial number.
            Assert.Equal(new[] { "NO 1 11 SIM-MONO-640 4000000001", "NO 2 12 SIM-MONO-640 4000000002" },
                list.Items.Cast<string>().Select(row => string.Join(" ", row.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries))));
            // Selecting the second row writes its CAM ID 2, not index 1, and closes the dialog
            // straight away.
            list.SelectedIndex = 1;
            Assert.Equal("2", Text(form, "m_textBoxSelectCam" + side));
            Assert.True(select.IsDisposed);
        }
    }

    [Fact]
    public void SelectOkWithNoRowWritesMinusOneAndExitCloses()
    {
        Form1 form = Open<Form1>();
        Click(form, "m_buttonSelectCamTop");
        Form select = OpenForm("IxsaNex Select");
        // OK with no row selected writes -1. Exit then closes without writing, so that -1 stays.
        Click(select, "m_button_OK");
        Assert.Equal("-1", Text(form, "m_textBoxSelectCamTop"));
        Assert.True(select.IsDisposed);

        Click(form, "m_buttonSelectCamTop");
        select = OpenForm("IxsaNex Select");
        Click(select, "m_button_Exit");
        Assert.True(select.IsDisposed);
        Assert.Equal("-1", Text(form, "m_textBoxSelectCamTop"));
    }

    [Fact]
    public void StartSavesEachNewFrameAsAGreyBmpAndDrawsIt()
    {
        Form1 form = Open<Form1>();
        Click(form, "m_buttonStart");
        Assert.Equal(new[] { "Running" }, Status(form));
        Assert.True(WaitFor(() => File.Exists("Camera_TOP_0.bmp") && File.Exists("Camera_BOTTOM_0.bmp")));
        using (Bitmap image = ReadImage("Camera_TOP_0.bmp"))
        {
            // Frames are saved as 8-bit indexed images, and palette entry 200 must have red, green
            // and blue all equal to 200.
            Assert.Equal(PixelFormat.Format8bppIndexed, image.PixelFormat);
            Assert.Equal(Color.FromArgb(200, 200, 200).ToArgb(), image.Palette.Entries[200].ToArgb());
        }
        byte[] first = File.ReadAllBytes("Camera_TOP_0.bmp");
        // The same file is overwritten each tick, so changed bytes prove a new frame.
        Assert.True(WaitFor(() => !File.ReadAllBytes("Camera_TOP_0.bmp").SequenceEqual(first)));
        Assert.NotNull(Get<Panel>(form, "m_panel_CamTop").BackgroundImage);
        Assert.NotNull(Get<Panel>(form, "m_panel_CamBottom").BackgroundImage);

        Click(form, "mIStop");
        Assert.Equal("Stopped", Status(form).Last());
    }

    [Fact]
    public void TheParameterFileAndTheOutputPathFromTheDialogsTakeEffect()
    {
        // With Gain=0 every frame is black. Pixel data starts at the offset stored at byte 10 of
        // the BMP header, and every byte from there must be 0.
        File.WriteAllText("dark.ini", "Gain=0");
        string output = Directory.CreateDirectory(Path.Combine(Folder, "out")).FullName;
        Form1 form = Open<Form1>();
        Answer(Path.Combine(Folder, "dark.ini"));
        Click(form, "m_buttonCameraParameterTop");
        Answer(output);
        Click(form, "m_buttonOutputpathTop");
        Click(form, "m_buttonStart");
        string image = Path.Combine(output, "Camera_TOP_0.bmp");
        Assert.True(WaitFor(() => File.Exists(image)));
        byte[] bmp = File.ReadAllBytes(image);
        Assert.All(bmp.Skip(System.BitConverter.ToInt32(bmp, 10)), pixel => Assert.Equal(0, pixel));
    }

    [Theory]
    [InlineData("7", "2", "Error: Could not connect to the camera TOP|Error: Cameras not started")]
    [InlineData("1", "1", "Error: Could not connect to the camera BOTTOM|Error: Cameras not started")]
    public void StartReportsACameraThatDoesNotOpen(string top, string bottom, string lines)
    {
        // ID 7 has no camera, so the top fails. With 1 for both sides, the top opens camera 1
        // first and the bottom then fails to connect, so nothing starts.
        Form1 form = Open<Form1>();
        Get<TextBox>(form, "m_textBoxSelectCamTop").Text = top;
        Get<TextBox>(form, "m_textBoxSelectCamBottom").Text = bottom;
        Click(form, "m_buttonStart");
        Assert.Equal(lines.Split('|'), Status(form));
    }

    [Fact]
    public void AboutShowsTheProgramAndItsMaker()
    {
        Form1 form = Open<Form1>();
        Click(form, "m_buttonAbout");
        Form about = OpenForm("About");
        Assert.Equal("Version 2.0.0", Text(about, "m_labelVersion"));
        Assert.Equal("Example Vision Ltd", Text(about, "m_labelcompany"));
    }

    [Fact]
    public void MinimizeAndStartMinimizedHideToTheTray()
    {
        AssertStartMinimizedAndMinimizeHideToTheTray<Form1>();
    }

    [Fact]
    public void AutostartGrabsFromLaunch()
    {
        Form1 form = AssertAutostartGrabsFromLaunch<Form1>();
        Assert.Equal(300, Get<Timer>(form, "timer").Interval);
    }

    [Fact]
    public void QuitClosesBothCameras()
    {
        Form1 form = Open<Form1>();
        Click(form, "m_buttonStart");
        Click(form, "m_buttonExit");
        Assert.True(form.IsDisposed);
        // The list struct is sized for two cameras before the query fills it. After Exit both
        // report dwInUse 0, so quitting released each camera.
        uEye.UEYE_CAMERA_LIST list = new uEye.UEYE_CAMERA_LIST { dwCount = 2, uci = new uEye.UEYE_CAMERA_INFO[2] };
        new uEye().GetCameraList(ref list);
        Assert.All(list.uci, camera => Assert.Equal(0, camera.dwInUse));
    }
}
