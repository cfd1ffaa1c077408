/*
 * Each test starts MainForm as the program does, in a new temporary game folder that Program.PATH
 * points at, and reaches its controls by name. The tests share Program's static fields, so they
 * all stay in this one class, which xunit runs one test at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using war2_config.Properties;
using Xunit;

namespace war2_config.Tests
{

    /// <summary>
    /// Each test gets a fresh instance, so the constructor below makes a new folder and repoints
    /// Program.PATH and Program.Translation before any MainForm exists, and Dispose frees the form
    /// and deletes the folder. A test writes INI, DLL or shader files, calls Start, changes
    /// controls the way a user would, clicks OK or Cancel and then reads the files back. Start can
    /// run more than once in a test to check what a later launch shows.
    /// </summary>
    public class MainFormTests : IDisposable
    {

        /// <summary>
        /// The name is random so no folder from an earlier run is reused; the trailing separator
        /// lets Folder + file build a path, matching how Program.PATH is formed.
        /// </summary>
        private readonly string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
        private MainForm Form;

        public MainFormTests()
        {
            Directory.CreateDirectory(Folder);
            Program.PATH = Folder;
            // The static Translation was built from the test runner's own folder, so it is rebuilt
            // here; otherwise texts from that folder or from an earlier test could change what the
            // form shows.
            Program.Translation = new Translation(Folder + "translation.ini");
        }

        public void Dispose()
        {
            // Form is still null when a test fails before calling Start.
            Form?.Dispose();
            // Deleting recursively also removes subfolders that tests create, such as plugin and
            // Shaders.
            Directory.Delete(Folder, true);
        }

        private void Start()
        {
            // Disposing the earlier form first makes a second Start behave like a new launch that
            // reads the files again.
            Form?.Dispose();
            Form = new MainForm();
            // Showing creates the window and raises Load, so whatever the form does on loading has
            // already run when the assertions look at it.
            Form.Show();
        }

        private T Get<T>(string name) where T : Control
        {
            // The lookup searches only the form's direct children by Name; an unknown name gives
            // null.
            return (T)Form.Controls[name];
        }

        private void Click(string button)
        {
            Get<Button>(button).PerformClick();
        }

        private void Write(string file, string text)
        {
            // Creating the parent folder lets names such as "Shaders/crt.glsl" be written in one
            // call.
            Directory.CreateDirectory(Path.GetDirectoryName(Folder + file));
            File.WriteAllText(Folder + file, text);
        }

        private string Read(string file)
        {
            return File.ReadAllText(Folder + file);
        }

        private static string[] Items(ComboBox box)
        {
            // Items are turned into strings so they can be compared with plain string arrays.
            return box.Items.Cast<object>().Select(item => item.ToString()).ToArray();
        }

        [Fact]
        public void StartWritesMissingDefaultsListsRenderersAndShowsHardwareCursor()
        {
            // The plugin folder must exist before Start for HardwareCursor.ini to be expected and
            // the checkbox to be visible.
            Directory.CreateDirectory(Folder + "plugin");
            Start();

            Assert.Equal(Resources.ddraw_ini, File.ReadAllBytes(Folder + "ddraw.ini"));
            Assert.Equal(Resources.war2_ddraw_ini, File.ReadAllBytes(Folder + "war2_ddraw.ini"));
            Assert.Equal(Resources.HardwareCursor1, File.ReadAllBytes(Folder + "plugin/HardwareCursor.ini"));
            Assert.Equal(new[] { "GDI", "OpenGL", "Direct3D 9", "DirectDraw" }, Items(Get<ComboBox>("RendererComboBox")));
            Assert.True(Get<CheckBox>("HardwareCursorCheckBox").Visible);

            // A file that already exists must come back byte for byte; only missing files are
            // filled from the resources.
            Write("ddraw.ini", "[ddraw]\nrenderer=opengl\n");
            Start();

            Assert.Equal("[ddraw]\nrenderer=opengl\n", Read("ddraw.ini"));
        }

        [Fact]
        public void LoadShowsTheInstalledWrapperAndItsSettings()
        {
            // These tests write the bundled Resources.cnc_ddraw bytes as ddraw.dll and then check
            // ddraw.ini; the tests that write any other ddraw.dll check war2_ddraw.ini instead.
            File.WriteAllBytes(Folder + "ddraw.dll", Resources.cnc_ddraw);
            // With windowed and fullscreen both true, the expected display mode is Borderless.
            Write("ddraw.ini", "[ddraw]\nrenderer=direct3d9\nwindowed=true\nfullscreen=true\nmaintas=true\nadjmouse=false\nshader=Shaders/crt.glsl\n");
            Write("Shaders/crt.glsl", "");
            Write("plugin/HardwareCursor.w2p", "");
            Start();

            Assert.Equal("Direct3D 9", Get<ComboBox>("RendererComboBox").SelectedItem);
            Assert.Equal("Borderless", Get<ComboBox>("DisplayModeComboBox").SelectedItem);
            // The filter list is expected to hold "nearest" and then each .glsl file in Shaders,
            // named without its extension.
            Assert.Equal(new[] { "nearest", "crt" }, Items(Get<ComboBox>("FilterComboBox")));
            Assert.Equal("crt", Get<ComboBox>("FilterComboBox").SelectedItem);
            Assert.True(Get<CheckBox>("MaintainAspectRatioCheckBox").Checked);
            Assert.False(Get<CheckBox>("ScaleMouseCheckBox").Checked);
            Assert.True(Get<CheckBox>("HardwareCursorCheckBox").Checked);
        }

        [Fact]
        public void SwitchingRendererTrimsDisplayModesAndEnablesControls()
        {
            File.WriteAllBytes(Folder + "ddraw.dll", Resources.cnc_ddraw);
            Write("ddraw.ini", "[ddraw]\nrenderer=opengl\nwindowed=true\nfullscreen=true\n");
            Start();
            ComboBox renderer = Get<ComboBox>("RendererComboBox");
            ComboBox displayMode = Get<ComboBox>("DisplayModeComboBox");
            Assert.True(Get<ComboBox>("FilterComboBox").Enabled);

            // Setting SelectedItem raises the change event at once, so the assertions after it see
            // the updated controls.
            renderer.SelectedItem = "GDI";

            // GDI leaves two display modes; the selection is expected to fall back to Full Screen.
            Assert.Equal(new[] { "Full Screen", "Windowed" }, Items(displayMode));
            Assert.Equal("Full Screen", displayMode.SelectedItem);
            Assert.False(Get<ComboBox>("FilterComboBox").Enabled);

            renderer.SelectedItem = "Direct3D 9";

            // Direct3D 9 brings all four display modes back.
            Assert.Equal(4, displayMode.Items.Count);

            renderer.SelectedItem = "DirectDraw";

            Assert.False(displayMode.Enabled);
            Assert.False(Get<CheckBox>("ScaleMouseCheckBox").Enabled);
        }

        [Fact]
        public void HardwareCursorDisablesMouseSensitivityAndSavesItOn()
        {
            // A one-byte ddraw.dll differs from the bundled resource.
            File.WriteAllBytes(Folder + "ddraw.dll", new byte[1]);
            Write("war2_ddraw.ini", "[ddraw]\nAdjustMouseSensitivity=no\n");
            Directory.CreateDirectory(Folder + "plugin");
            Start();
            Assert.True(Get<CheckBox>("ScaleMouseCheckBox").Enabled);

            Get<CheckBox>("HardwareCursorCheckBox").Checked = true;

            Assert.False(Get<CheckBox>("ScaleMouseCheckBox").Enabled);

            Click("OkButton");

            // The saved value is checked even though the checkbox is disabled while the hardware
            // cursor is on.
            Assert.Contains("AdjustMouseSensitivity=yes", Read("war2_ddraw.ini"));
            Assert.Equal(Resources.HardwareCursor, File.ReadAllBytes(Folder + "plugin/HardwareCursor.w2p"));
        }

        [Fact]
        public void OkSavesKeepingOtherLinesAndTheNextStartShowsIt()
        {
            // The comment line and savesettings are not set by the form, so they show whether
            // unrelated lines survive a save.
            Write("ddraw.ini", "; kept comment\n[ddraw]\nrenderer=auto\nwindowed=false\nfullscreen=false\nwidth=1024\nsavesettings=1\n");
            Write("Shaders/crt.glsl", "");
            Start();
            Get<ComboBox>("RendererComboBox").SelectedItem = "OpenGL";
            Get<ComboBox>("DisplayModeComboBox").SelectedItem = "Windowed";
            Get<ComboBox>("FilterComboBox").SelectedItem = "crt";

            Click("OkButton");

            string ini = Read("ddraw.ini");
            Assert.Contains("; kept comment", ini);
            Assert.Contains("savesettings=1", ini);
            Assert.Contains("renderer=opengl", ini);
            Assert.Contains("windowed=true", ini);
            Assert.Contains("fullscreen=false", ini);
            // The display mode changed, so width 1024 is expected to be written as 0; the test at
            // the end of the class checks that it stays when nothing changes.
            Assert.Contains("width=0", ini);
            Assert.Equal(Resources.cnc_ddraw, File.ReadAllBytes(Folder + "ddraw.dll"));

            Start();

            Assert.Equal("OpenGL", Get<ComboBox>("RendererComboBox").SelectedItem);
            Assert.Equal("Windowed", Get<ComboBox>("DisplayModeComboBox").SelectedItem);
            Assert.Equal("crt", Get<ComboBox>("FilterComboBox").SelectedItem);

            // Saving with DirectDraw is expected to remove ddraw.dll.
            Get<ComboBox>("RendererComboBox").SelectedItem = "DirectDraw";
            Click("OkButton");

            Assert.False(File.Exists(Folder + "ddraw.dll"));
        }

        [Fact]
        public void CancelWritesNothing()
        {
            File.WriteAllBytes(Folder + "ddraw.dll", new byte[1]);
            Write("ddraw.ini", "[ddraw]\n");
            Write("war2_ddraw.ini", "[ddraw]\nWindowed=no\n");
            Start();
            Get<ComboBox>("RendererComboBox").SelectedItem = "OpenGL";
            Get<ComboBox>("DisplayModeComboBox").SelectedItem = "Windowed";

            // The button is named Cancel_Button as it stands.
            Click("Cancel_Button");

            Assert.Equal("[ddraw]\n", Read("ddraw.ini"));
            Assert.Equal("[ddraw]\nWindowed=no\n", Read("war2_ddraw.ini"));
            // All three files must be unchanged after Cancel.
            Assert.Equal(new byte[1], File.ReadAllBytes(Folder + "ddraw.dll"));
        }

        [Fact]
        public void GdiWithFullscreenFailedShowsFullScreenAndClearsTheFlagForAWindow()
        {
            File.WriteAllBytes(Folder + "ddraw.dll", new byte[1]);
            // The expected values after saving are checked as given; width 800 becomes 640.
            Write("war2_ddraw.ini", "[ddraw]\nWindowed=no\nFullscreenFailed=yes\nShowWindowFrame=no\nwidth=800\n");
            Start();
            Assert.Equal("Full Screen", Get<ComboBox>("DisplayModeComboBox").SelectedItem);

            Get<ComboBox>("DisplayModeComboBox").SelectedItem = "Windowed";
            Click("OkButton");

            string ini = Read("war2_ddraw.ini");
            Assert.Contains("Windowed=no", ini);
            Assert.Contains("FullscreenFailed=no", ini);
            Assert.Contains("ShowWindowFrame=yes", ini);
            Assert.Contains("PosX=-32000", ini);
            Assert.Contains("width=640", ini);
        }

        [Fact]
        public void ResolutionStaysWhenTheDisplayModeIsUnchanged()
        {
            File.WriteAllBytes(Folder + "ddraw.dll", Resources.cnc_ddraw);
            Write("ddraw.ini", "[ddraw]\nwindowed=true\nwidth=1024\n");
            Start();

            Click("OkButton");

            Assert.Contains("width=1024", Read("ddraw.ini"));
        }

        [Fact]
        public void UnlistedShaderFallsBackToNearest()
        {
            File.WriteAllBytes(Folder + "ddraw.dll", Resources.cnc_ddraw);
            Write("ddraw.ini", "[ddraw]\nshader=Shaders/missing.glsl\n");
            Start();

            Assert.Equal("nearest", Get<ComboBox>("FilterComboBox").SelectedItem);
        }

        [Fact]
        public void TranslationFileTranslatesTextsTooltipsAndDisplayModes()
        {
            File.WriteAllBytes(Folder + "ddraw.dll", new byte[1]);
            Write("war2_ddraw.ini", "[ddraw]\nWindowed=yes\n");
            // In the file, \n is a literal backslash and letter, which the translation turns into
            // a CRLF line break.
            Write("translation.ini", "[Translation]\nWarcraft II Config=Einstellungen\nRenderer=Darstellung\nWindowed=Fenster\n"
                + "Choose the filter that OpenGL scales the picture with.=Filter\\nzum Skalieren\n");
            // Translation reads its file once, when constructed, so it is rebuilt after
            // translation.ini has been written.
            Program.Translation = new Translation(Folder + "translation.ini");
            Start();

            Assert.Equal("Einstellungen", Form.Text);
            Assert.Equal("Darstellung", Get<Label>("RendererLabel").Text);
            // The tooltip component is a private field, so it is read through reflection.
            ToolTip toolTip = (ToolTip)typeof(MainForm).GetField("toolTip1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
            Assert.Equal("Filter\r\nzum Skalieren", toolTip.GetToolTip(Get<Label>("FilterLabel")));
            // Display mode items are translated too, so the selected item reads "Fenster".
            Assert.Equal("Fenster", Get<ComboBox>("DisplayModeComboBox").SelectedItem);
        }

    }

}
