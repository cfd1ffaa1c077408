/*
 * Lets the user pick which ddraw.dll wrapper the game loads and how it displays, by reading and
 * writing two INI files and swapping the DLL bytes on save. The constructor builds file paths,
 * seeds missing INI files from embedded resources and fills the renderer and display-mode lists.
 * Load then adds shader names and calls LoadSettings, which works out the installed renderer from
 * ddraw.dll's size and restores the controls. Selecting a renderer fires a handler that enables
 * controls and trims the display-mode list, so selection order matters. OK runs SaveSettings,
 * which writes both INI files, toggles the cursor plugin and replaces or deletes ddraw.dll; Cancel
 * exits without writing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Nyerguds.Ini;
using war2_config.Properties;

namespace war2_config
{

    public class MainForm : Form
    {

        /// <summary>
        /// Each path is plain concatenation onto Program.PATH, with no separator added between
        /// them.
        /// </summary>
        private readonly string CnCDDrawIniPath;
        private readonly string War2DDrawIniPath;
        private readonly string DDrawDllPath;
        private readonly string HardwareCursorPluginPath;
        private readonly string HardwareCursorIniPath;
        private readonly string PluginPath;
        /// <summary>
        /// CnCDDrawIni holds the OpenGL and Direct3D 9 settings; War2DDrawIni holds the GDI
        /// settings.
        /// </summary>
        private IniFile CnCDDrawIni;
        private IniFile War2DDrawIni;
        private Renderer GDIRenderer;
        private Renderer OpenGLRenderer;
        private Renderer Direct3D9Renderer;
        private Renderer DirectDrawRenderer;
        /// <summary>
        /// These are display-mode labels after translation. Combo items are selected, removed and
        /// compared by equality with these strings.
        /// </summary>
        private string FullScreenDisplayMode;
        private string WindowedDisplayMode;
        private string StretchedDisplayMode;
        private string BorderlessDisplayMode;
        /// <summary>
        /// Holds the mode chosen by LoadSettings, so SaveSettings can tell whether the user changed
        /// it.
        /// </summary>
        private string CurrentDisplayMode;

        private IContainer components;
        private Button Cancel_Button;
        private Button OkButton;
        private Label AdvancedSettingsLabel;
        private Label DisplayModeLabel;
        private ComboBox DisplayModeComboBox;
        private ComboBox RendererComboBox;
        private Label RendererLabel;
        private CheckBox MaintainAspectRatioCheckBox;
        private CheckBox ScaleMouseCheckBox;
        private Label FilterLabel;
        private ComboBox FilterComboBox;
        private ToolTip toolTip1;
        private CheckBox HardwareCursorCheckBox;

        public MainForm()
        {
            CnCDDrawIniPath = Program.PATH + "ddraw.ini";
            War2DDrawIniPath = Program.PATH + "war2_ddraw.ini";
            DDrawDllPath = Program.PATH + "ddraw.dll";
            HardwareCursorPluginPath = Program.PATH + Path.Combine("plugin", "HardwareCursor.w2p");
            HardwareCursorIniPath = Program.PATH + Path.Combine("plugin", "HardwareCursor.ini");
            // Path.Combine with one argument returns "plugin" unchanged, and the appended
            // separator makes PluginPath a folder path.
            PluginPath = Program.PATH + Path.Combine("plugin") + Path.DirectorySeparatorChar;

            // OpenGL and Direct3D 9 share the cnc_ddraw bytes and differ only by the INI renderer
            // key. DirectDraw's empty array stands for having no wrapper DLL, and LoadSettings
            // compares ddraw.dll's size to these lengths.
            GDIRenderer = new Renderer
            {
                Name = "GDI",
                Data = Resources.war2_ddraw
            };
            OpenGLRenderer = new Renderer
            {
                Name = "OpenGL",
                Data = Resources.cnc_ddraw
            };
            Direct3D9Renderer = new Renderer
            {
                Name = "Direct3D 9",
                Data = Resources.cnc_ddraw
            };
            DirectDrawRenderer = new Renderer
            {
                Name = "DirectDraw",
                Data = new byte[0]
            };
            FullScreenDisplayMode = "Full Screen";
            WindowedDisplayMode = "Windowed";
            StretchedDisplayMode = "Stretched";
            BorderlessDisplayMode = "Borderless";
            InitializeComponent();
            Program.Translation.ApplyTo(this, toolTip1);
            // The labels are translated before they become combo items, because later code finds
            // items by these same field values.
            Program.Translation.ApplyTo(ref FullScreenDisplayMode);
            Program.Translation.ApplyTo(ref WindowedDisplayMode);
            Program.Translation.ApplyTo(ref StretchedDisplayMode);
            Program.Translation.ApplyTo(ref BorderlessDisplayMode);

            // Missing INI files are seeded from embedded defaults so the IniFile readers below
            // have a file to read. Existing files are left as they are.
            if (!File.Exists(CnCDDrawIniPath))
            {
                File.WriteAllBytes(CnCDDrawIniPath, Resources.ddraw_ini);
            }

            // The cursor INI is seeded only when the plugin folder exists.
            if (Directory.Exists(PluginPath) && !File.Exists(HardwareCursorIniPath))
            {
                File.WriteAllBytes(HardwareCursorIniPath, Resources.HardwareCursor1);
            }

            // The two wrappers spell booleans differently, so each IniFile gets its own
            // BooleanMode.
            CnCDDrawIni = new IniFile(CnCDDrawIniPath, BooleanMode.TRUE_FALSE);

            if (!File.Exists(War2DDrawIniPath))
            {
                File.WriteAllBytes(War2DDrawIniPath, Resources.war2_ddraw_ini);
            }

            War2DDrawIni = new IniFile(War2DDrawIniPath, BooleanMode.YES_NO);
            RendererComboBox.Items.Add(GDIRenderer.Name);
            RendererComboBox.Items.Add(OpenGLRenderer.Name);
            RendererComboBox.Items.Add(Direct3D9Renderer.Name);
            RendererComboBox.Items.Add(DirectDrawRenderer.Name);
            DisplayModeComboBox.Items.Add(FullScreenDisplayMode);
            DisplayModeComboBox.Items.Add(WindowedDisplayMode);
            DisplayModeComboBox.Items.Add(StretchedDisplayMode);
            DisplayModeComboBox.Items.Add(BorderlessDisplayMode);
            // Without the plugin folder the cursor option is hidden. LoadSettings still sets its
            // Checked state from the plugin file.
            HardwareCursorCheckBox.Visible = Directory.Exists(PluginPath);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Shader names are added after the built-in "nearest" entry at index 0. A missing
                // Shaders folder or any other error is swallowed, which leaves only "nearest".
                string[] shaders = Directory.GetFiles(Program.PATH + "Shaders", "*.glsl");

                if (shaders != null && shaders.Length > 0)
                {
                    foreach (string path in shaders)
                    {
                        FilterComboBox.Items.Add(Path.GetFileNameWithoutExtension(path));
                    }
                }
            }
            catch { }

            // This must run after the shader list is built, because LoadSettings selects the saved
            // shader only if its name is in the list.
            LoadSettings();
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            SaveSettings();
            Application.Exit();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void AdvancedSettingsLabel_Click(object sender, EventArgs e)
        {
        }

        private void RendererComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // OpenGL and Direct3D 9 both use the cnc_ddraw wrapper, and only that wrapper offers
            // Stretched and Borderless.
            bool usesCnCDDraw = RendererComboBox.SelectedItem.Equals(Direct3D9Renderer.Name) || RendererComboBox.SelectedItem.Equals(OpenGLRenderer.Name);
            DisplayModeLabel.Enabled = DisplayModeComboBox.Enabled = !RendererComboBox.SelectedItem.Equals(DirectDrawRenderer.Name);
            MaintainAspectRatioCheckBox.Enabled = !RendererComboBox.SelectedItem.Equals(DirectDrawRenderer.Name);
            // Mouse scaling stays disabled while the hardware cursor is on, and SaveSettings
            // forces it on in that case.
            ScaleMouseCheckBox.Enabled = !RendererComboBox.SelectedItem.Equals(DirectDrawRenderer.Name) && !HardwareCursorCheckBox.Checked;
            FilterLabel.Enabled = FilterComboBox.Enabled = RendererComboBox.SelectedItem.Equals(OpenGLRenderer.Name);

            if (usesCnCDDraw)
            {
                // The Count test stops the extra modes from being added twice when switching
                // between OpenGL and Direct3D 9. It also removes them only when they are present.
                if (DisplayModeComboBox.Items.Count != 4)
                {
                    DisplayModeComboBox.Items.Add(StretchedDisplayMode);
                    DisplayModeComboBox.Items.Add(BorderlessDisplayMode);
                }
            }
            else if (DisplayModeComboBox.Items.Count == 4)
            {
                DisplayModeComboBox.Items.Remove(StretchedDisplayMode);
                DisplayModeComboBox.Items.Remove(BorderlessDisplayMode);
            }

            // Removing the selected item, such as Borderless when switching to GDI, leaves no
            // selection, so the selection falls back to index 0, Full Screen.
            if (DisplayModeComboBox.SelectedIndex == -1)
            {
                DisplayModeComboBox.SelectedIndex = 0;
            }
        }

        private void HardwareCursorCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ScaleMouseCheckBox.Enabled = !RendererComboBox.SelectedItem.Equals(DirectDrawRenderer.Name) && !HardwareCursorCheckBox.Checked;
        }

        private void LoadSettings()
        {
            // The wrapper is identified by file size alone. A size equal to the cnc_ddraw resource
            // means OpenGL or Direct3D 9, any other nonzero size means GDI, and a missing or empty
            // file (size 0) means DirectDraw.
            long filesize = File.Exists(DDrawDllPath) ? new FileInfo(DDrawDllPath).Length : 0;

            if (filesize == OpenGLRenderer.Data.Length)
            {
                // Only "direct3d9" selects Direct3D 9; "auto" or any other value shows as OpenGL.
                if (CnCDDrawIni.GetStringValue("ddraw", "renderer", "auto") == "direct3d9")
                {
                    RendererComboBox.SelectedItem = Direct3D9Renderer.Name;
                }
                else
                {
                    RendererComboBox.SelectedItem = OpenGLRenderer.Name;
                }

                MaintainAspectRatioCheckBox.Checked = CnCDDrawIni.GetBoolValue("ddraw", "maintas", false);
                ScaleMouseCheckBox.Checked = CnCDDrawIni.GetBoolValue("ddraw", "adjmouse", false);
            }
            else if (filesize > 0)
            {
                RendererComboBox.SelectedItem = GDIRenderer.Name;
                MaintainAspectRatioCheckBox.Checked = War2DDrawIni.GetBoolValue("ddraw", "MaintainAspectRatio", false);
                ScaleMouseCheckBox.Checked = War2DDrawIni.GetBoolValue("ddraw", "AdjustMouseSensitivity", false);
            }
            else
            {
                RendererComboBox.SelectedItem = DirectDrawRenderer.Name;
            }

            // The renderer selection above has already fired
            // RendererComboBox_SelectedIndexChanged, so the display-mode list has four items only
            // for OpenGL and Direct3D 9.
            bool windowed = CnCDDrawIni.GetBoolValue("ddraw", "windowed", false);
            bool fullscreen = CnCDDrawIni.GetBoolValue("ddraw", "fullscreen", false);

            if (RendererComboBox.SelectedItem.Equals(DirectDrawRenderer.Name))
            {
                DisplayModeComboBox.SelectedItem = FullScreenDisplayMode;
            }
            else if (RendererComboBox.SelectedItem.Equals(GDIRenderer.Name))
            {
                // For GDI, a set FullscreenFailed flag shows Full Screen even when Windowed is
                // set.
                if (War2DDrawIni.GetBoolValue("ddraw", "FullscreenFailed", false))
                {
                    DisplayModeComboBox.SelectedItem = FullScreenDisplayMode;
                }
                else if (War2DDrawIni.GetBoolValue("ddraw", "Windowed", false))
                {
                    DisplayModeComboBox.SelectedItem = WindowedDisplayMode;
                }
                else
                {
                    DisplayModeComboBox.SelectedItem = FullScreenDisplayMode;
                }
            }
            else if (windowed && fullscreen)
            {
                // For cnc_ddraw the flags map as follows: both set is Borderless, windowed only is
                // Windowed, fullscreen only is Stretched, and neither is Full Screen.
                DisplayModeComboBox.SelectedItem = BorderlessDisplayMode;
            }
            else if (windowed)
            {
                DisplayModeComboBox.SelectedItem = WindowedDisplayMode;
            }
            else if (fullscreen)
            {
                DisplayModeComboBox.SelectedItem = StretchedDisplayMode;
            }
            else
            {
                DisplayModeComboBox.SelectedItem = FullScreenDisplayMode;
            }

            CurrentDisplayMode = DisplayModeComboBox.SelectedItem.ToString();

            // The saved shader is a path, so only its file name without extension is matched; for
            // example, Shaders\name.glsl becomes "name". An empty or unlisted name selects index
            // 0, "nearest".
            string shader = Path.GetFileNameWithoutExtension(CnCDDrawIni.GetStringValue("ddraw", "shader", ""));

            if (FilterComboBox.Items.Contains(shader))
            {
                FilterComboBox.SelectedItem = shader;
            }
            else
            {
                FilterComboBox.SelectedIndex = 0;
            }

            // When the value changes, HardwareCursorCheckBox_CheckedChanged fires and updates
            // whether mouse scaling is enabled.
            HardwareCursorCheckBox.Checked = File.Exists(HardwareCursorPluginPath);
        }

        private void SaveSettings()
        {
            // With the hardware cursor on, mouse scaling is always saved as on, even though its
            // box is disabled.
            if (HardwareCursorCheckBox.Checked)
            {
                ScaleMouseCheckBox.Checked = true;
            }

            if (RendererComboBox.SelectedItem.Equals(Direct3D9Renderer.Name) || RendererComboBox.SelectedItem.Equals(OpenGLRenderer.Name))
            {
                string selectedRenderer = RendererComboBox.SelectedItem.Equals(Direct3D9Renderer.Name) ? "direct3d9" : "opengl";
                CnCDDrawIni.SetStringValue("ddraw", "renderer", selectedRenderer);
                // This reverses LoadSettings' mapping. Windowed saves windowed=true and
                // fullscreen=false, Stretched saves false and true, Borderless saves true and
                // true, and Full Screen saves false and false.
                bool windowed = DisplayModeComboBox.SelectedItem.Equals(WindowedDisplayMode) || DisplayModeComboBox.SelectedItem.Equals(BorderlessDisplayMode);
                CnCDDrawIni.SetBoolValue("ddraw", "windowed", windowed);
                bool fullscreen = DisplayModeComboBox.SelectedItem.Equals(StretchedDisplayMode) || DisplayModeComboBox.SelectedItem.Equals(BorderlessDisplayMode);
                CnCDDrawIni.SetBoolValue("ddraw", "fullscreen", fullscreen);
                CnCDDrawIni.SetBoolValue("ddraw", "maintas", MaintainAspectRatioCheckBox.Checked);
                CnCDDrawIni.SetBoolValue("ddraw", "adjmouse", ScaleMouseCheckBox.Checked);

                // Index 0, "nearest", is stored as an empty shader. Any other entry is stored as a
                // relative path, so "name" becomes Shaders\name.glsl.
                if (FilterComboBox.SelectedIndex == 0)
                {
                    CnCDDrawIni.SetStringValue("ddraw", "shader", "");
                }
                else
                {
                    CnCDDrawIni.SetStringValue("ddraw", "shader", "Shaders" + Path.DirectorySeparatorChar + FilterComboBox.SelectedItem + ".glsl");
                }
            }
            else if (RendererComboBox.SelectedItem.Equals(GDIRenderer.Name))
            {
                // When FullscreenFailed is set, picking a non-fullscreen mode clears the flag and
                // writes frame and position keys. Picking Full Screen writes nothing here, and in
                // both cases the Windowed key is not touched.
                if (War2DDrawIni.GetBoolValue("ddraw", "FullscreenFailed", false))
                {
                    if (!DisplayModeComboBox.SelectedItem.Equals(FullScreenDisplayMode))
                    {
                        War2DDrawIni.SetBoolValue("ddraw", "ShowWindowFrame", true);
                        War2DDrawIni.SetBoolValue("ddraw", "FullscreenFailed", false);
                        War2DDrawIni.SetIntValue("ddraw", "PosX", -32000);
                        War2DDrawIni.SetIntValue("ddraw", "PosY", -32000);
                    }
                }
                else
                {
                    War2DDrawIni.SetBoolValue("ddraw", "Windowed", DisplayModeComboBox.SelectedItem.Equals(WindowedDisplayMode));
                }

                War2DDrawIni.SetBoolValue("ddraw", "MaintainAspectRatio", MaintainAspectRatioCheckBox.Checked);
                War2DDrawIni.SetBoolValue("ddraw", "AdjustMouseSensitivity", ScaleMouseCheckBox.Checked);
            }

            // The plugin file is created or deleted to match the checkbox, and its presence is
            // what LoadSettings reads back.
            if (File.Exists(HardwareCursorPluginPath))
            {
                if (!HardwareCursorCheckBox.Checked)
                {
                    File.Delete(HardwareCursorPluginPath);
                }
            }
            else if (HardwareCursorCheckBox.Checked)
            {
                File.WriteAllBytes(HardwareCursorPluginPath, Resources.HardwareCursor);
            }

            // Resolutions are reset only when the mode differs from the one loaded: 640x480 in the
            // GDI file and 0 in the cnc_ddraw file.
            if (DisplayModeComboBox.SelectedItem.ToString() != CurrentDisplayMode)
            {
                War2DDrawIni.SetIntValue("ddraw", "width", 640);
                War2DDrawIni.SetIntValue("ddraw", "height", 480);
                CnCDDrawIni.SetIntValue("ddraw", "width", 0);
                CnCDDrawIni.SetIntValue("ddraw", "height", 0);
            }

            // Both files are written on every save, because the resolution reset above can change
            // either one.
            CnCDDrawIni.WriteIni();
            War2DDrawIni.WriteIni();

            if (RendererComboBox.SelectedItem.Equals(GDIRenderer.Name))
            {
                File.WriteAllBytes(DDrawDllPath, GDIRenderer.Data);
            }
            else if (RendererComboBox.SelectedItem.Equals(Direct3D9Renderer.Name) || RendererComboBox.SelectedItem.Equals(OpenGLRenderer.Name))
            {
                // One DLL serves both OpenGL and Direct3D 9, and its length is what LoadSettings
                // matches on the next start.
                File.WriteAllBytes(DDrawDllPath, Direct3D9Renderer.Data);
            }
            else
            {
                // With no wrapper DLL left, LoadSettings reads the size as 0 and shows DirectDraw.
                File.Delete(DDrawDllPath);
            }

        }

        /// <summary>
        /// The designer container owns the tooltip, so disposing it releases the tooltip before the
        /// form and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their events. FilterComboBox starts with "nearest" at
        /// index 0, which the load and save code treat as no shader. ScaleMouseCheckBox starts
        /// checked, and for DirectDraw LoadSettings leaves it that way.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            Cancel_Button = new Button();
            OkButton = new Button();
            AdvancedSettingsLabel = new Label();
            DisplayModeLabel = new Label();
            DisplayModeComboBox = new ComboBox();
            RendererComboBox = new ComboBox();
            RendererLabel = new Label();
            MaintainAspectRatioCheckBox = new CheckBox();
            ScaleMouseCheckBox = new CheckBox();
            FilterLabel = new Label();
            FilterComboBox = new ComboBox();
            toolTip1 = new ToolTip(components);
            HardwareCursorCheckBox = new CheckBox();
            SuspendLayout();

            Cancel_Button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Cancel_Button.BackColor = Color.Gainsboro;
            Cancel_Button.DialogResult = DialogResult.Cancel;
            Cancel_Button.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            Cancel_Button.FlatAppearance.BorderSize = 0;
            Cancel_Button.FlatStyle = FlatStyle.Flat;
            Cancel_Button.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Cancel_Button.ForeColor = Color.Black;
            Cancel_Button.Location = new Point(459, 312);
            Cancel_Button.Margin = new Padding(8);
            Cancel_Button.Name = "Cancel_Button";
            Cancel_Button.Size = new Size(107, 29);
            Cancel_Button.TabIndex = 0;
            Cancel_Button.Text = "Cancel";
            Cancel_Button.UseVisualStyleBackColor = false;
            Cancel_Button.Click += new EventHandler(CancelButton_Click);

            OkButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            OkButton.BackColor = Color.Gainsboro;
            OkButton.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            OkButton.FlatAppearance.BorderSize = 0;
            OkButton.FlatStyle = FlatStyle.Flat;
            OkButton.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            OkButton.ForeColor = Color.Black;
            OkButton.Location = new Point(336, 312);
            OkButton.Margin = new Padding(8);
            OkButton.Name = "OkButton";
            OkButton.Size = new Size(107, 29);
            OkButton.TabIndex = 1;
            OkButton.Text = "OK";
            OkButton.UseVisualStyleBackColor = false;
            OkButton.Click += new EventHandler(OkButton_Click);

            AdvancedSettingsLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            AdvancedSettingsLabel.AutoSize = true;
            AdvancedSettingsLabel.Cursor = Cursors.Hand;
            AdvancedSettingsLabel.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            AdvancedSettingsLabel.ForeColor = Color.Blue;
            AdvancedSettingsLabel.Location = new Point(17, 319);
            AdvancedSettingsLabel.Margin = new Padding(8);
            AdvancedSettingsLabel.Name = "AdvancedSettingsLabel";
            AdvancedSettingsLabel.Size = new Size(114, 16);
            AdvancedSettingsLabel.TabIndex = 8;
            AdvancedSettingsLabel.Text = "Advanced settings";
            AdvancedSettingsLabel.Visible = false;
            AdvancedSettingsLabel.Click += new EventHandler(AdvancedSettingsLabel_Click);

            DisplayModeLabel.AutoSize = true;
            DisplayModeLabel.Font = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            DisplayModeLabel.ForeColor = Color.Black;
            DisplayModeLabel.Location = new Point(69, 93);
            DisplayModeLabel.Margin = new Padding(8);
            DisplayModeLabel.Name = "DisplayModeLabel";
            DisplayModeLabel.Size = new Size(125, 22);
            DisplayModeLabel.TabIndex = 20;
            DisplayModeLabel.Text = "Display Mode";
            toolTip1.SetToolTip(DisplayModeLabel, resources.GetString("DisplayModeLabel.ToolTip"));

            DisplayModeComboBox.BackColor = Color.Gainsboro;
            DisplayModeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            DisplayModeComboBox.FlatStyle = FlatStyle.Flat;
            DisplayModeComboBox.Font = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            DisplayModeComboBox.ForeColor = Color.Black;
            DisplayModeComboBox.FormattingEnabled = true;
            DisplayModeComboBox.Location = new Point(334, 90);
            DisplayModeComboBox.Margin = new Padding(8);
            DisplayModeComboBox.Name = "DisplayModeComboBox";
            DisplayModeComboBox.Size = new Size(178, 30);
            DisplayModeComboBox.TabIndex = 19;
            toolTip1.SetToolTip(DisplayModeComboBox, resources.GetString("DisplayModeComboBox.ToolTip"));

            RendererComboBox.BackColor = Color.Gainsboro;
            RendererComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            RendererComboBox.FlatStyle = FlatStyle.Flat;
            RendererComboBox.Font = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            RendererComboBox.ForeColor = Color.Black;
            RendererComboBox.FormattingEnabled = true;
            RendererComboBox.Location = new Point(334, 44);
            RendererComboBox.Margin = new Padding(8);
            RendererComboBox.Name = "RendererComboBox";
            RendererComboBox.Size = new Size(178, 30);
            RendererComboBox.TabIndex = 18;
            toolTip1.SetToolTip(RendererComboBox, "Use GDI for \"normal\" fullscreen.\r\nUse OpenGL for windowed mode or upscaling.\r\nUse Direct3D 9 as alternative for OpenGL (For older hardware).\r\nUse DirectDraw for very old hardware (Win XP and below).");
            RendererComboBox.SelectedIndexChanged += new EventHandler(RendererComboBox_SelectedIndexChanged);

            RendererLabel.AutoSize = true;
            RendererLabel.Font = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            RendererLabel.ForeColor = Color.Black;
            RendererLabel.Location = new Point(69, 47);
            RendererLabel.Margin = new Padding(8);
            RendererLabel.Name = "RendererLabel";
            RendererLabel.Size = new Size(90, 22);
            RendererLabel.TabIndex = 17;
            RendererLabel.Text = "Renderer";
            toolTip1.SetToolTip(RendererLabel, "Use GDI for \"normal\" fullscreen.\r\nUse OpenGL for windowed mode or upscaling.\r\nUse Direct3D 9 as alternative for OpenGL (For older hardware).\r\nUse DirectDraw for very old hardware (Win XP and below).");

            MaintainAspectRatioCheckBox.CheckAlign = ContentAlignment.MiddleRight;
            MaintainAspectRatioCheckBox.FlatStyle = FlatStyle.Flat;
            MaintainAspectRatioCheckBox.Font = new Font("Arial", 14.25F);
            MaintainAspectRatioCheckBox.Location = new Point(68, 227);
            MaintainAspectRatioCheckBox.Margin = new Padding(9);
            MaintainAspectRatioCheckBox.Name = "MaintainAspectRatioCheckBox";
            MaintainAspectRatioCheckBox.Size = new Size(357, 26);
            MaintainAspectRatioCheckBox.TabIndex = 21;
            MaintainAspectRatioCheckBox.Text = "Maintain Aspect Ratio";
            MaintainAspectRatioCheckBox.UseVisualStyleBackColor = true;

            ScaleMouseCheckBox.CheckAlign = ContentAlignment.MiddleRight;
            ScaleMouseCheckBox.Checked = true;
            ScaleMouseCheckBox.CheckState = CheckState.Checked;
            ScaleMouseCheckBox.FlatStyle = FlatStyle.Flat;
            ScaleMouseCheckBox.Font = new Font("Arial", 14.25F);
            ScaleMouseCheckBox.Location = new Point(68, 183);
            ScaleMouseCheckBox.Margin = new Padding(9);
            ScaleMouseCheckBox.Name = "ScaleMouseCheckBox";
            ScaleMouseCheckBox.Size = new Size(357, 26);
            ScaleMouseCheckBox.TabIndex = 22;
            ScaleMouseCheckBox.Text = "Adjust Mouse Sensitivity";
            ScaleMouseCheckBox.UseVisualStyleBackColor = true;

            FilterLabel.AutoSize = true;
            FilterLabel.Font = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FilterLabel.ForeColor = Color.Black;
            FilterLabel.Location = new Point(69, 139);
            FilterLabel.Margin = new Padding(8);
            FilterLabel.Name = "FilterLabel";
            FilterLabel.Size = new Size(129, 22);
            FilterLabel.TabIndex = 24;
            FilterLabel.Text = "OpenGL Filter";
            toolTip1.SetToolTip(FilterLabel, resources.GetString("FilterLabel.ToolTip"));

            FilterComboBox.BackColor = Color.Gainsboro;
            FilterComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            FilterComboBox.FlatStyle = FlatStyle.Flat;
            FilterComboBox.Font = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FilterComboBox.ForeColor = Color.Black;
            FilterComboBox.FormattingEnabled = true;
            FilterComboBox.Items.AddRange(new object[] { "nearest" });
            FilterComboBox.Location = new Point(334, 136);
            FilterComboBox.Margin = new Padding(8);
            FilterComboBox.Name = "FilterComboBox";
            FilterComboBox.Size = new Size(178, 30);
            FilterComboBox.TabIndex = 23;
            toolTip1.SetToolTip(FilterComboBox, resources.GetString("FilterComboBox.ToolTip"));

            toolTip1.AutoPopDelay = 30000;
            toolTip1.InitialDelay = 500;
            toolTip1.ReshowDelay = 100;

            HardwareCursorCheckBox.CheckAlign = ContentAlignment.MiddleRight;
            HardwareCursorCheckBox.FlatStyle = FlatStyle.Flat;
            HardwareCursorCheckBox.Font = new Font("Arial", 14.25F);
            HardwareCursorCheckBox.Location = new Point(68, 271);
            HardwareCursorCheckBox.Margin = new Padding(9);
            HardwareCursorCheckBox.Name = "HardwareCursorCheckBox";
            HardwareCursorCheckBox.Size = new Size(357, 26);
            HardwareCursorCheckBox.TabIndex = 25;
            HardwareCursorCheckBox.Text = "Hardware Cursor";
            HardwareCursorCheckBox.UseVisualStyleBackColor = true;
            HardwareCursorCheckBox.CheckedChanged += new EventHandler(HardwareCursorCheckBox_CheckedChanged);

            AcceptButton = OkButton;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            CancelButton = Cancel_Button;
            ClientSize = new Size(583, 358);
            Controls.Add(HardwareCursorCheckBox);
            Controls.Add(FilterLabel);
            Controls.Add(FilterComboBox);
            Controls.Add(ScaleMouseCheckBox);
            Controls.Add(MaintainAspectRatioCheckBox);
            Controls.Add(DisplayModeLabel);
            Controls.Add(DisplayModeComboBox);
            Controls.Add(RendererComboBox);
            Controls.Add(RendererLabel);
            Controls.Add(AdvancedSettingsLabel);
            Controls.Add(OkButton);
            Controls.Add(Cancel_Button);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "MainForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Warcraft II Config";
            Load += new EventHandler(MainForm_Load);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Pairs the name shown in RendererComboBox with the bytes written to ddraw.dll. The length
        /// of Data also identifies the installed wrapper.
        /// </summary>
        private struct Renderer
        {
            public string Name;
            public byte[] Data;
        }

    }

}
