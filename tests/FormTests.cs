/*
 * Runs the real program against a fake reader. Run points IDPROX_READER at a per-test temp file,
 * which the stubs then treat as the plugged-in reader. It then invokes the entry point, which
 * blocks in the message loop. On the first Idle event the test steps run on the UI thread, and
 * afterwards the main form is closed so the entry point returns. Steps change the file through
 * SetReader, or move it, to imitate changes on the device. The stub library keeps a static
 * initialised flag, so every test depends on the program ending the library when it closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using ControliD;
using Xunit;

// Each test starts the program as a user does (Program.Main, on a copy of a sample reader),
// works its window, then closes it. Modal boxes and dialogs are answered by a timer.
public class FormTests
{
    /// <summary>
    /// Win32 values for the device-change message and its arrival and removal wParams, handed
    /// straight to the form's WndProc by the hot-plug test.
    /// </summary>
    const int WM_DEVICECHANGE = 0x0219, DBT_DEVICEARRIVAL = 0x8000, DBT_DEVICEREMOVECOMPLETE = 0x8004;

    /// <summary>
    /// Deleting, moving or rewriting this file is how a test unplugs or changes the reader.
    /// </summary>
    readonly string reader = Path.GetTempFileName();
    /// <summary>
    /// Filled in the order the boxes appear, which the firmware tests assert on.
    /// </summary>
    readonly List<string> boxes = new List<string>();   // captions of the boxes answered
    /// <summary>
    /// Stays null unless a firmware test sets it before Run.
    /// </summary>
    string firmware;                                     // the file chosen in the file dialog
    /// <summary>
    /// Set on the first Idle event, so Get, Status and Selected work only inside steps.
    /// </summary>
    Form form;

    /// <summary>
    /// A null sample starts with no reader. Passing reader itself keeps a file the test already
    /// wrote instead of copying over it.
    /// </summary>
    void Run(string sample, Func<Task> steps)
    {
        if (sample == null)
            File.Delete(reader);
        else if (sample != reader)
            File.Copy(sample, reader, true);
        Environment.SetEnvironmentVariable("IDPROX_READER", reader);

        var answered = new HashSet<Form>();
        // A Forms timer ticks on the UI thread's message loop, so it keeps firing while a modal
        // box runs its own loop.
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            // answered.Add both filters and records each box, so a box still open on the next tick
            // is not answered or logged twice. ToArray takes the whole list before any box closes.
            foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && answered.Add(f)).ToArray())
            {
                boxes.Add(box.Text);
                // The open-file dialog is recognised by a combo box whose text is
                // updateFileDialog; any other modal is treated as a message box.
                var fileName = box.Controls.OfType<ComboBox>().FirstOrDefault(c => c.Text == "updateFileDialog");
                // Queued with BeginInvoke so DialogResult is set after this handler returns;
                // setting it closes the box.
                if (fileName == null)
                    box.BeginInvoke(new Action(() => box.DialogResult = DialogResult.Yes));
                else
                {
                    fileName.Text = firmware;
                    box.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                }
            }
        };
        timer.Start();

        // Keeps the original stack so the rethrow at the end reports the failing assertion as it
        // happened.
        ExceptionDispatchInfo failure = null;
        // Declared first so the handler can remove itself.
        EventHandler started = null;
        started = async (s, e) =>
        {
            // Idle fires every time the queue empties, including at each await in steps; without
            // removing the handler, steps would start again and again.
            Application.Idle -= started;
            form = Application.OpenForms.Cast<Form>().First(f => f.Name == "iDProxUSB");
            try { await steps(); }
            catch (Exception ex) { failure = ExceptionDispatchInfo.Capture(ex); }
            // Runs even when steps fail, because closing the main form is what ends the loop and
            // lets Run return.
            form.Close();
        };
        Application.Idle += started;
        // Passing null as the arguments requires an entry point without parameters.
        typeof(iDProxUSB.iDProxUSB).Assembly.EntryPoint.Invoke(null, null);
        timer.Dispose();
        // Rethrown only after the loop has ended and the timer is disposed.
        failure?.Throw();
    }

    /// <summary>
    /// Searches nested containers; with no match, indexing the empty array throws.
    /// </summary>
    T Get<T>(string name) where T : Control => (T)form.Controls.Find(name, true)[0];

    string Status => Get<StatusStrip>("statusStrip1").Items[0].Text;

    string Selected(string comboBox) => Get<ComboBox>(comboBox).Text;

    void Click(string button) => Get<Button>(button).PerformClick();

    /// <summary>
    /// Drops any line for name and, unless value is null, appends name=value. A null value
    /// therefore makes the stub report that parameter as unavailable.
    /// </summary>
    void SetReader(string name, string value) =>
        File.WriteAllLines(reader, File.ReadAllLines(reader).Where(l => !l.StartsWith(name + "="))
                                       .Concat(value == null ? new string[0] : new[] { name + "=" + value }));

    static async Task Until(Func<bool> condition)
    {
        // Polls up to 100 times at 100 ms, about 10 s, and returns quietly on timeout. Task.Delay
        // resumes on the UI thread, so the form keeps handling messages meanwhile.
        for (int i = 0; i < 100 && !condition(); i++)
            await Task.Delay(100);
    }

    [Fact]
    public void Start_with_ask_reader_shows_it_and_its_configuration()
    {
        Run("ask.txt", async () =>
        {
            Assert.Equal("iDProx USB ASK Conectado | Serial 0001000123 | FW 1.4.2", Status);
            Assert.Equal("LSB", Selected("comboBoxReadFormat"));
            Assert.Equal("Hexadecimal", Selected("comboBoxOutputFormat"));
            Assert.Equal("32 bits", Selected("comboBoxShiftArea"));
            Assert.True(Get<CheckBox>("checkEnter").Checked);
            Assert.True(Get<GroupBox>("groupBoxConfigure").Enabled);
            Assert.Empty(boxes);
        });
    }

    [Fact]
    public void Start_with_mifare_reader_offers_mifare_formats_without_shift_area()
    {
        Run("mifare.txt", async () =>
        {
            Assert.StartsWith("iDProx USB Mifare Conectado | Serial 0002000456", Status);
            Assert.Equal(5, Get<ComboBox>("comboBoxReadFormat").Items.Count);
            Assert.Equal("LSB 64 bits", Selected("comboBoxReadFormat"));
            Assert.Equal("Área e código", Selected("comboBoxOutputFormat"));
            Assert.False(Get<ComboBox>("comboBoxShiftArea").Enabled);
            Assert.False(Get<CheckBox>("checkEnter").Checked);
        });
    }

    [Fact]
    public void Start_with_unknown_model_says_it_cannot_identify_it()
    {
        // No vid, pid or parameters, only serial and version.
        File.WriteAllText(reader, "serial=0009000001\nversion=1.0\n");
        // Passing reader itself keeps the file just written.
        Run(reader, async () =>
        {
            Assert.Equal("iDProx Conectado | Erro: Falha ao identificar dispositivo", Status);
            Assert.False(Get<GroupBox>("groupBoxConfigure").Enabled);
        });
    }

    [Fact]
    public void Start_without_reader_fails_to_connect()
    {
        Run(null, async () =>
        {
            // The error box is answered by the timer after startup, so the test waits for it.
            await Until(() => boxes.Count > 0);
            Assert.Equal(new[] { "iDProxUSB - Erro" }, boxes);
            Assert.Equal("Falha ao conectar: Leitor não encontrado", Status);
            Assert.False(Get<GroupBox>("groupBoxConfigure").Enabled);
        });
    }

    [Fact]
    public void Read_configs_shows_values_changed_on_the_reader()
    {
        Run("ask.txt", async () =>
        {
            // Changes on the reader show only after Read is clicked.
            SetReader("OUTPUT_FORMAT", "dec");
            SetReader("NEWLINE", "0");
            Click("readConfigButton");
            Assert.Equal("Decimal", Selected("comboBoxOutputFormat"));
            Assert.False(Get<CheckBox>("checkEnter").Checked);
        });
    }

    [Fact]
    public void Read_configs_stops_at_a_parameter_the_reader_cannot_give()
    {
        Run("ask.txt", async () =>
        {
            // GetParameter now fails for OUTPUT_FORMAT. checkEnter staying checked although
            // NEWLINE is 0 shows reading stopped before NEWLINE.
            SetReader("OUTPUT_FORMAT", null);
            SetReader("NEWLINE", "0");
            Click("readConfigButton");
            Assert.Equal(new[] { "iDProxUSB - Erro" }, boxes);
            Assert.True(Get<CheckBox>("checkEnter").Checked);
        });
    }

    [Fact]
    public void Configure_writes_the_chosen_values_to_the_reader()
    {
        Run("ask.txt", async () =>
        {
            Get<ComboBox>("comboBoxReadFormat").SelectedIndex = 0;
            Get<ComboBox>("comboBoxOutputFormat").SelectedIndex = 0;
            Get<ComboBox>("comboBoxShiftArea").SelectedIndex = 0;
            Get<CheckBox>("checkEnter").Checked = false;
            Click("configureButton");
        });
        // Checks the four written lines are all in the file read after the window closed.
        Assert.Subset(new HashSet<string>(File.ReadAllLines(reader)),
                      new HashSet<string> { "RFID_FORMATS=MSB", "OUTPUT_FORMAT=dec", "SHIFT_AREA=0", "NEWLINE=0" });
        // A second start on the written file shows MSB is read back as the default format.
        Run(reader, async () => Assert.Equal("Padrão (MSB)", Selected("comboBoxReadFormat")));
    }

    [Fact]
    public void Firmware_update_installs_the_file_and_connects_again()
    {
        firmware = Path.GetTempFileName();
        // Non-empty, so the stub's UpdateFirmware returns SUCCESS.
        File.WriteAllBytes(firmware, new byte[] { 1, 2, 3 });
        Run("ask.txt", async () =>
        {
            Click("buttonFirmwareUpdate");
            // Reconnecting calls Init while the static flag is still set, giving the warning; the
            // full device line follows.
            await Until(() => Status.Contains("Aviso"));
            Assert.Equal("iDProx Conectado | Aviso: Biblioteca já inicializada", Status);
            await Until(() => Status.Contains("Serial"));
            Assert.Equal("iDProx USB ASK Conectado | Serial 0001000123 | FW 1.4.2", Status);
            // Open is the file dialog's caption, followed by the confirmation box.
            Assert.Equal(new[] { "Open", "Confirmar atualização" }, boxes);
        });
    }

    [Fact]
    public void Firmware_update_with_an_empty_file_shows_an_error()
    {
        // GetTempFileName leaves an empty file, so UpdateFirmware returns ERROR_INVALID_FIRMWARE
        // and a third box appears.
        firmware = Path.GetTempFileName();
        Run("ask.txt", async () =>
        {
            Click("buttonFirmwareUpdate");
            await Until(() => boxes.Count == 3);
            Assert.Equal(new[] { "Open", "Confirmar atualização", "iDProxUSB - Erro" }, boxes);
        });
    }

    [Fact]
    public void Hot_plug_disables_the_form_on_removal_and_connects_again_on_arrival()
    {
        Run("ask.txt", async () =>
        {
            // WndProc is protected, so reflection calls it directly to deliver device
            // notifications.
            var wndProc = typeof(Form).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            // With the file gone, AttachedReader.Attached is false.
            File.Move(reader, reader + ".away");
            wndProc.Invoke(form, new object[] { Message.Create(form.Handle, WM_DEVICECHANGE, (IntPtr)DBT_DEVICEREMOVECOMPLETE, IntPtr.Zero) });
            Assert.Equal("Erro: dispostivo não econtrado", Status);
            Assert.False(Get<GroupBox>("groupBoxConfigure").Enabled);

            File.Move(reader + ".away", reader);
            wndProc.Invoke(form, new object[] { Message.Create(form.Handle, WM_DEVICECHANGE, (IntPtr)DBT_DEVICEARRIVAL, IntPtr.Zero) });
            await Until(() => Status.Contains("Serial"));
            Assert.Equal("iDProx USB ASK Conectado | Serial 0001000123 | FW 1.4.2", Status);
            Assert.True(Get<GroupBox>("groupBoxConfigure").Enabled);
        });
    }

    [Fact]
    public void Closing_the_window_ends_the_reader_library()
    {
        // Init returns SUCCESS only if closing the window reset the static flag; Terminate then
        // clears it for later tests.
        Run("ask.txt", async () => { });
        Assert.Equal(RetCode.SUCCESS, CIDBio.Init());
        CIDBio.Terminate();
    }
}
