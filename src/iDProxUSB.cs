/*
 * Main window that connects to a USB card reader through the CIDBio library and reads or writes
 * its settings. Load disables the controls and calls InitConnection, which runs Init and lets
 * CheckDeviceType set deviceType from the serial. It then fills the combos and calls ReadConfigs.
 * Plug events in WndProc trigger SearchDevice, Configurar calls WriteConfigs, and a firmware
 * update reconnects afterwards. Return codes mean zero for success, positive for a warning and
 * negative for an error.
 */
using ControliD;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using iDProxUSB.Configs;
using Windows.Devices.SerialCommunication;
using Windows.Devices.Enumeration;

namespace iDProxUSB
{
    /// <summary>
    /// The reader kind is decoded from the serial number, and Unknown keeps the configuration
    /// combos from being loaded.
    /// </summary>
    enum DeviceType
    {
        Unknown = 0,
        Rfid = 1,
        Mifare = 2
    }

    public partial class iDProxUSB : Form
    {
        /// <summary>
        /// This single library handle is used for every device info, parameter and firmware call,
        /// while Init and Terminate are called statically on the class.
        /// </summary>
        private CIDBio idproxusb = new CIDBio();
        const ushort VID = 0x3036;  // Vendor ID do device
        const ushort PID = 0x0004;  // Product ID do device
        const Int32 WM_DEVICECHANGE = 0x0219;
        const Int32 DBT_DEVICEARRIVAL = 0x8000;
        const Int32 DBT_DEVICEREMOVECOMPLETE = 0x8004;

        /// <summary>
        /// CheckDeviceType sets this, and every load, read and write path reads it to pick Mifare
        /// or RFID parameters. It keeps its last value if GetDeviceInfo fails.
        /// </summary>
        DeviceType deviceType = DeviceType.Unknown;
        string SerialNumber;
        string FW_Version;

        public iDProxUSB()
        {
            InitializeComponent();
        }

        private void iDProxUSB_Load(object sender, EventArgs e)
        {
            // Controls start disabled so that nothing can be clicked before a reader is
            // identified.
            disableFormComponents(); // Desabilita components do formulario
            InitConnection();       // Inicializa comunicação com o leitor
        }

        private void iDProxUSB_FormClosed(object sender, FormClosedEventArgs e)
        {
            CIDBio.Terminate();
        }

        /// <summary>
        /// Runs on plug and unplug events. Being async void, it returns to WndProc at the first
        /// await, and the rest resumes later on the UI thread.
        /// </summary>
        protected async void SearchDevice()
        {
            // Lists devices matching the vendor and product IDs. With none present, the status
            // shows an error and the controls are disabled, so unplugging the reader locks the
            // form.
            var selector = SerialDevice.GetDeviceSelectorFromUsbVidPid(VID, PID);
            var devices = await DeviceInformation.FindAllAsync(selector, null);
            if(devices.Count == 0)
            {
                statusLabel.Text = "Erro: dispostivo não econtrado";
                disableFormComponents();
            }
            else
            {
                // A null result from FromIdAsync skips reconnection, and the serial device object
                // is disposed once InitConnection returns.
                using(var device = await SerialDevice.FromIdAsync(devices[0].Id))
                    if(device != null)
                        InitConnection();
            }
        }

        private void InitConnection()
        {

            // A result of zero means connected cleanly, positive means connected with a warning,
            // and negative means failure.
            RetCode ret = CIDBio.Init();
            if (ret == 0)
            {
                CheckDeviceType();
                string deviceStatus = ((deviceType == DeviceType.Rfid) ? "iDProx USB ASK" : "iDProx USB Mifare")
                                        + " Conectado | Serial " + SerialNumber + " | FW " + FW_Version;
                InitFormComponents(deviceStatus);
            }
            else if (ret > 0)
            {
                CheckDeviceType();
                string deviceStatus = "iDProx Conectado" + " | Aviso: " + CIDBio.GetErrorMessage(ret);
                InitFormComponents(deviceStatus);
                // Gambiarra para atualizar o status depois de mostrar o aviso
                Task.Run(() =>
                {
                    Thread.Sleep(3000);
                    string updatedStatus = ((deviceType == DeviceType.Rfid) ? "iDProx USB ASK" : "iDProx USB Mifare")
                                            + " Conectado" + " | Serial " + SerialNumber
                                            + " | FW " + FW_Version;
                    // BeginInvoke moves the label change back to the UI thread, since this task
                    // runs on a pool thread three seconds after the warning text was shown.
                    BeginInvoke(new Action(() => statusLabel.Text = updatedStatus));
                });
            }
            else
            {
                string message = "Falha ao conectar: " + CIDBio.GetErrorMessage(ret);
                statusLabel.Text = message;
                MessageBox.Show(message, this.Text + " - Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                groupBoxConfigure.Enabled = false;
            }
        }

        private void CheckDeviceType()
        {
            RetCode ret;
            string version, serialNumber, initResult;

            // On a warning or error, CheckReturn shows a message box and the method returns.
            // SerialNumber, FW_Version and deviceType then keep their values from the previous
            // call.
            ret = idproxusb.GetDeviceInfo(out version, out serialNumber, out initResult);
            if (!CheckReturn(ret))
                return;

            SerialNumber = serialNumber;
            FW_Version = version;

            // Characters 2 and 3 of the serial pick the kind: a serial such as "AB02CD" yields
            // "02", which means Mifare. A serial shorter than four characters makes Substring
            // throw.
            var type = serialNumber.Substring(2, 2);
            switch (type)
            {
                case "01":
                    deviceType = DeviceType.Rfid;
                    break;
                case "02":
                    deviceType = DeviceType.Mifare;
                    break;
                default:
                    deviceType = DeviceType.Unknown;
                    break;
            }
        }

        private void InitFormComponents(string statusMessage)
        {
            // An Unknown kind leaves the controls disabled and skips reading settings, since no
            // parameter set can be chosen.
            if (deviceType != DeviceType.Unknown)
            {
                enableFormComponents();
                comboBoxReadFormat_LoadData();
                comboBoxOutputFormat_LoadData();

                // The shift-area setting exists only for RFID readers. For Mifare its label and
                // combo are disabled while the rest of the group stays enabled.
                if(deviceType == DeviceType.Rfid)
                {
                    comboBoxShift_LoadData();
                } 
                else {
                    labelShiftArea.Enabled = false;
                    comboBoxShiftArea.Enabled = false;
                }

                statusLabel.Text = statusMessage;

                // This must run after the combos are filled, because UpdateComboBoxIndex casts the
                // existing items to the matching config type.
                ReadConfigs();
            }
            else
            {
                statusLabel.Text = "iDProx Conectado | Erro: Falha ao identificar dispositivo";
            }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            if (m.Msg == WM_DEVICECHANGE)
            {
                switch (m.WParam.ToInt32())
                {
                    case DBT_DEVICEARRIVAL:
                        Thread.Sleep(1000);
                        SearchDevice();
                        break;
                    case DBT_DEVICEREMOVECOMPLETE:
                        SearchDevice();
                        break;
                }
            }
        }

        /// <summary>
        /// Selects the item whose ConfigValue equals the device reply, and keeps the current
        /// selection if none does. For example, the reply "hex" scans the three output items and
        /// selects index 1. T must match the item type or the cast throws.
        /// </summary>
        private void UpdateComboBoxIndex<T>(ComboBox comboBox, string value) where T : IComboConfig
        {
            int selectedIndex = comboBox.SelectedIndex;

            for (int i = 0; i < comboBox.Items.Count; i++)
            {
                if (((T)comboBox.Items[i]).ConfigValue == value)
                {
                    selectedIndex = i;
                }
            }
            comboBox.SelectedIndex = selectedIndex;
        }

        private void ReadConfigs()
        {
            RetCode ret;
            string readFormatResult, outputFormatResult, enterResult, shiftResult;
            // Mifare readers report one read-format parameter, while other kinds report the RFID
            // format and the shift area. Any failed read stops the method, so later settings keep
            // their previous selection.
            if (deviceType == DeviceType.Mifare)
            {
                ret = idproxusb.GetParameter(ConfigParam.MIFARE_FORMATS, out readFormatResult);
                if (!CheckReturn(ret))
                    return;

                UpdateComboBoxIndex<MifareFormat>(comboBoxReadFormat, readFormatResult);
            }
            else
            {
                ret = idproxusb.GetParameter(ConfigParam.RFID_FORMATS, out readFormatResult);
                if (!CheckReturn(ret))
                    return;
                UpdateComboBoxIndex<RfidFormat>(comboBoxReadFormat, readFormatResult);

                ret = idproxusb.GetParameter(ConfigParam.SHIFT_AREA, out shiftResult);
                if (!CheckReturn(ret))
                    return;
                UpdateComboBoxIndex<ShiftArea>(comboBoxShiftArea, shiftResult);
            }

            ret = idproxusb.GetParameter(ConfigParam.OUTPUT_FORMAT, out outputFormatResult);
            if (!CheckReturn(ret))
                return;
            UpdateComboBoxIndex<OutputFormat>(comboBoxOutputFormat, outputFormatResult);

            ret = idproxusb.GetParameter(ConfigParam.NEWLINE, out enterResult);
            if (!CheckReturn(ret))
                return;
            checkEnter.Checked = enterResult == "1";
        }

        /// <summary>
        /// Writes each value in turn from the current selections. The result of CheckReturn is not
        /// used, so a failed write shows a message but later writes still run.
        /// </summary>
        private void WriteConfigs()
        {
            if (deviceType == DeviceType.Mifare)
            {
                CheckReturn(idproxusb.SetParameter(ConfigParam.MIFARE_FORMATS, ((MifareFormat)comboBoxReadFormat.SelectedItem).ConfigValue));
            }
            else
            {
                CheckReturn(idproxusb.SetParameter(ConfigParam.RFID_FORMATS, ((RfidFormat)comboBoxReadFormat.SelectedItem).ConfigValue));
                CheckReturn(idproxusb.SetParameter(ConfigParam.SHIFT_AREA, ((ShiftArea)comboBoxShiftArea.SelectedItem).ConfigValue));
            }

            CheckReturn(idproxusb.SetParameter(ConfigParam.OUTPUT_FORMAT, ((OutputFormat)comboBoxOutputFormat.SelectedItem).ConfigValue));
            CheckReturn(idproxusb.SetParameter(ConfigParam.NEWLINE, EnterHID.ConfigValue(checkEnter.Checked)));
        }

        /// <summary>
        /// Turns a library return code into a bool: zero passes, positive shows a warning box and
        /// negative shows an error box. Both failure cases return false.
        /// </summary>
        private bool CheckReturn(RetCode ret)
        {
            if (ret > 0)
            {
                MessageBox.Show("Aviso: " + CIDBio.GetErrorMessage(ret), this.Text + " - Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            else if (ret < 0)
            {
                MessageBox.Show("Erro: " + CIDBio.GetErrorMessage(ret), this.Text + " - Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        private void comboBoxReadFormat_LoadData()
        {
            // Replaces the items for the detected kind and selects index 0 until ReadConfigs
            // applies the stored value.
            if (deviceType == DeviceType.Mifare)
            {
                comboBoxReadFormat.Items.Clear();
                comboBoxReadFormat.Items.AddRange(MifareFormat.GetFormats());
                comboBoxReadFormat.SelectedIndex = 0;
            }
            else if (deviceType == DeviceType.Rfid)
            {
                comboBoxReadFormat.Items.Clear();
                comboBoxReadFormat.Items.AddRange(RfidFormat.GetFormats());
                comboBoxReadFormat.SelectedIndex = 0;
            }
            else
            {
                disableFormComponents();
            }
        }

        private void comboBoxOutputFormat_LoadData()
        {
            comboBoxOutputFormat.Items.Clear();
            comboBoxOutputFormat.Items.AddRange(OutputFormat.GetFormats());
            comboBoxOutputFormat.SelectedIndex = 0;
        }

        private void comboBoxShift_LoadData()
        {
            comboBoxShiftArea.Items.Clear();
            comboBoxShiftArea.Items.AddRange(ShiftArea.GetFormats());
            comboBoxShiftArea.SelectedIndex = 0;
        }

        private void configureButton_Click(object sender, EventArgs e)
        {
            WriteConfigs();
        }

        private void readConfigsButton_Click(object sender, EventArgs e)
        {
            ReadConfigs();
        }

        private async void buttonFirmwareUpdate_Click(object sender, EventArgs e)
        {
            if (updateFileDialog.ShowDialog() == DialogResult.OK)
            {
                DialogResult confirmDialog = MessageBox.Show("Tem certeza que deseja atualizar o iDProx USB com o arquivo: " + updateFileDialog.FileName, "Confirmar atualização", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (confirmDialog == DialogResult.Yes)
                {
                    statusLabel.Text = "Atualizando iDProx USB...";
                    disableFormComponents();
                    // The update runs on a pool thread so the window keeps responding. The await
                    // resumes on the UI thread, where InitConnection reconnects and re-enables the
                    // form if the reader is identified.
                    await Task.Run(() =>
                    {
                        CheckReturn(idproxusb.UpdateFirmware(updateFileDialog.FileName));
                    });
                    InitConnection();
                }
            }
        }

        private void enableFormComponents()
        {
            this.groupBoxConfigure.Enabled = true;
            this.groupBoxFirmwareUpdate.Enabled = true;
        }

        private void disableFormComponents()
        {
            this.groupBoxConfigure.Enabled = false;
            this.groupBoxFirmwareUpdate.Enabled = false;
        }
    }
}
