using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Collections;

using com.talnelin.MotorBuddy.LibHID;
using com.talnelin.MotorBuddy.BuddyUpdater;
using com.talnelin.MotorBuddy.Model;
using com.talnelin.MotorBuddy.Utility;
using com.talnelin.MotorBuddy.RawSocketSniff;

using System.IO;

using System.Resources;

using System.Drawing;
using System.Diagnostics;

namespace com.talnelin.MotorBuddy.BuddyManager
{
    public partial class FormBuddyManager : Form
    {
        IntPtr deviceNotificationHandle = IntPtr.Zero;

        private Dictionary<string, DeviceController> m_deviceControllerDict = new Dictionary<string, DeviceController>();

        BuddySettings m_buddySettings;

        OutlookBar m_outlookBar;
        IconDisplayPanel m_iconDisplayPanel;

        IMNetworkMonitor m_imMonitor;

        string m_strCulture = "en-US"; 

        Updater m_updater;

        bool m_detectDevice;

        /// <summary>
        /// Constructor, with a parameter that indicates whether this is
        /// the first startup
        /// </summary>
        /// <param name="isFirstStart">True if this is the first startup</param>
        public FormBuddyManager(bool isFirstStart)
        {
            InitializeComponent();

            if (!isFirstStart)
            {
                this.Hide();
                WindowState = FormWindowState.Minimized;
            }

        }
        /// <summary>
        /// Occurs when the i-Buddy Mananger form is loaded, initialises the form
        /// </summary>
        /// <param name="sender">The object which raised the event</param>
        /// <param name="e">Parameters passed to the event handler</param>
        public void FormBuddyManager_Load(object sender, EventArgs e)
        {
            if (m_imMonitor != null)
            {
                return;
            }
            m_detectDevice = true;

            Icon = (Icon)ResourceUtility.RM.GetObject("buddy_icon");

            m_updater = new Updater();

            m_strCulture = RegistryAccess.GetStringRegistryValue("Language", "en-US");
            CheckLanguageOption();
            GlobalizeApp();

            m_imMonitor = new IMNetworkMonitor(new RawSocketSniff.ProtocolReader.ReceiveUserEventDelegate(ReceiveUserEvent));
            m_imMonitor.ActivateProtocol(IMProtocol.MSN);

            LoadHIDSetting();

            m_buddySettings = ConfigurationLoader.GetBuddySettings();

            DetectActiveDevice();

            InitOutlookBar();

            RefreshDisplayConnectedBuddy();
        }
        /// <summary>
        /// Warms up devices
        /// </summary>
        /// <param name="addDeviceList"> Hashtable object containing the added devices</param>
        private void WarmupDevices(ref Hashtable addDeviceList)
        {
            foreach (DeviceController controller in m_deviceControllerDict.Values)
            {
                if (controller != null && !addDeviceList.ContainsKey(controller.GetDeviceId()))
                {
                    List<MotionSequence> motionSequenceList = controller.BUDDY_PROFILE.GetMotionSequenceList(MotionSequenceType.WARM_UP);
                    if (motionSequenceList.Count > 0)
                    {
                        MotionSequence motionSequence = motionSequenceList[0];
                        controller.ExecSequence(motionSequence);
                    }
                }
            }
        }
        /// <summary>
        /// Initialises the Outlook Bar
        /// </summary>
        private void InitOutlookBar()
        {
            for (int i = 0; i < Controls.Count; i++)
            {
                Control c = Controls[i];
                if (c is OutlookBar)
                {
                    Controls.RemoveAt(i);
                    break;
                }
            }
            m_outlookBar = new OutlookBar();
            m_outlookBar.Location = new Point(0, 55);
            m_outlookBar.Size = new Size(ClientSize.Width, ClientSize.Height - m_outlookBar.Top);
            m_outlookBar.BorderStyle = BorderStyle.None;
            m_outlookBar.Dock = DockStyle.Bottom;
            Controls.Add(m_outlookBar);
            m_outlookBar.Initialize();

            m_outlookBar.AutoScroll = true;

            m_iconDisplayPanel = new IconDisplayPanel();

            m_outlookBar.AddBand(ResourceUtility.RM.GetString("display_displaycontrol"), m_iconDisplayPanel);
        }
        /// <summary>
        /// Opens up the i-Buddy profile on a left click of a mouse on the i-Buddy 
        /// Manager panel
        /// </summary>
        /// <param name="sender">The object that raised the event</param>
        /// <param name="e">The parameters passed to the event handler</param>
        public void PanelEvent(object sender, EventArgs e)
        {
            MouseEventArgs me = (MouseEventArgs)e;

            if (me.Button == MouseButtons.Left)
            {
                //click left button
                Control control = (Control)sender;
                PanelIcon component = control.Tag as PanelIcon;
                BuddyProfile buddyProfile = component.Profile;
                if (buddyProfile != null)
                {
                    DeviceController deviceController = FindDeviceController(buddyProfile.SerialNo);
                    if (deviceController != null)
                    {
                        //pause buddy movement
                        deviceController.PauseDevice();
                    }
                    FormBuddyProfile profile = new FormBuddyProfile(buddyProfile, deviceController,this);
                    profile.ShowDialog(this);
                }
            }

        }
        /// <summary>
        /// Delete event handler
        /// </summary>
        /// <param name="sender">The object that raised the event</param>
        /// <param name="e">the paramters passed to the event handler</param>
        public void IconDeleteEvent(object sender, EventArgs e)
        {
            Control control = (Control)sender;
            PanelIcon component = control.Tag as PanelIcon;
            BuddyProfile buddyProfile = component.Profile;
            if (buddyProfile != null)
            {
                DialogResult result = MessageBox.Show(ResourceUtility.RM.GetString("msg_delete_profile"), ResourceUtility.RM.GetString("msg_delete_profile_title"), MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Yes)
                {
                    for (int i = 0; i < m_buddySettings.BuddyProfiles.Count; i++)
                    {
                        BuddyProfile profile = m_buddySettings.BuddyProfiles[i];
                        if (profile.BuddyId == buddyProfile.BuddyId)
                        {
                            m_buddySettings.BuddyProfiles.RemoveAt(i);
                            ConfigurationLoader.SaveBuddyProfiles(m_buddySettings);

                            if (m_deviceControllerDict != null)
                            {
                                foreach (DeviceController dc in m_deviceControllerDict.Values)
                                {
                                    if (dc.BUDDY_PROFILE.BuddyId == profile.BuddyId)
                                    {
                                        dc.CloseDevice();
                                        m_deviceControllerDict.Remove(dc.GetDeviceId());
                                        break;
                                    }
                                }
                            }

                            RefreshDisplayConnectedBuddy();
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Resumes  the status motion
        /// </summary>
        /// <param name="profile">The profile for which the motion should be resumed</param>
        /// <param name="controller">The DeviceController object</param>
        internal void ResumeStatusMotion(BuddyProfile profile, DeviceController controller)
        {
            if (profile == null || controller == null)
            {
                return;
            }
            IMAccount account = new IMAccount(profile.Account, profile.IMType);
            IMStatus imStatus = m_imMonitor.GetStatus(account);
            if (!profile.IsStatusAlertEnabled)
            {
                IMStatusChangeEvent userInfo = new IMStatusChangeEvent(account, imStatus);
               
                List<MotionSequence> motionSequenceList = profile.GetMotionSequenceList(userInfo);
                foreach (MotionSequence motionSequence in motionSequenceList)
                {
                    controller.ExecSequence(motionSequence);
                }
            }
        }
        /// <summary>
        /// Detect the active device
        /// </summary>
        /// <returns>The hash table of connected devices</returns>
        private Hashtable DetectActiveDevice()
        {
            Hashtable addedActiveDevice = new Hashtable();

            Dictionary<string, DeviceController> deviceControllerDict = new Dictionary<string, DeviceController>();

            List<string> buddySerialNoList = DeviceController.DetectDevice();

            List<string> supportedBuddySerialNoList = new List<string>();

            //check unrecognised 
            foreach (string buddySerialNo in buddySerialNoList)
            {
                if (buddySerialNo.IndexOf("mi_01") >= 0)
                {

                    int nPID = buddySerialNo.ToLower().IndexOf("pid_");
                    int nVID = buddySerialNo.ToLower().IndexOf("vid_");
                    string pid = buddySerialNo.Substring(nPID + 4, 4);
                    string vid = buddySerialNo.Substring(nVID + 4, 4);


                    //connect buddy
                    try
                    {
                        BuddyModelDef modelDef = m_updater.GetModelDefinition(vid, pid, false);
                        if (modelDef != null)
                        {
                            supportedBuddySerialNoList.Add(buddySerialNo);
                        }
                    }
                    catch
                    {
                        continue;
                    }
                }
            }

            foreach (string buddySerialNo in supportedBuddySerialNoList)
            {

                //find buddy profiles
                BuddyDevice buddyDevice = BuddyDevice.GetBuddy(buddySerialNo);

                List<BuddyProfile> buddyProfileList = m_buddySettings.GetBuddyProfiles(buddySerialNo);

                if (buddyProfileList.Count == 0)
                {
                    //show detect UI
                    int nPID = buddySerialNo.ToLower().IndexOf("pid_");
                    int nVID = buddySerialNo.ToLower().IndexOf("vid_");
                    string pid = buddySerialNo.Substring(nPID + 4, 4);
                    string vid = buddySerialNo.Substring(nVID + 4, 4);

                    FormDetect formDetect = new FormDetect(m_buddySettings, vid, pid, buddySerialNo);

                    formDetect.ShowDialog(this);

                    if (formDetect.DialogResult == DialogResult.OK)
                    {
                        buddyProfileList = m_buddySettings.GetBuddyProfiles(buddySerialNo);

                        if (buddyProfileList.Count > 0)
                        {
                            deviceControllerDict.Add(buddySerialNo, new DeviceController(buddyDevice, buddyProfileList[0]));
                            addedActiveDevice.Add(buddySerialNo, buddySerialNo);
                        }
                    }
                }
                else
                {
                    //add device
                    if (m_deviceControllerDict.ContainsKey(buddySerialNo))
                    {
                        deviceControllerDict.Add(buddySerialNo, m_deviceControllerDict[buddySerialNo]);
                    }
                    else
                    {
                        deviceControllerDict.Add(buddySerialNo, new DeviceController(buddyDevice, buddyProfileList[0]));
                    }
                }
            }

            if (m_deviceControllerDict == null)
            {
                m_deviceControllerDict = new Dictionary<string, DeviceController>();
            }
            else
            {
                foreach (DeviceController deviceController in deviceControllerDict.Values)
                {
                    if (!m_deviceControllerDict.ContainsKey(deviceController.GetDeviceId()))
                    {
                        //warm up
                        List<MotionSequence> motionSequenceList = deviceController.BUDDY_PROFILE.GetMotionSequenceList(MotionSequenceType.WARM_UP);
                        if (motionSequenceList.Count > 0)
                        {
                            MotionSequence motionSequence = motionSequenceList[0];
                            deviceController.ExecSequence(motionSequence);
                        }

                        ResumeStatusMotion(deviceController.BUDDY_PROFILE, deviceController);
                    }
                }

                foreach (DeviceController deviceController in m_deviceControllerDict.Values)
                {
                    if (!deviceControllerDict.ContainsKey(deviceController.GetDeviceId()))
                    {
                        deviceController.CloseDevice();
                    }
                }
            }

            m_deviceControllerDict = deviceControllerDict;

            if (disableToolStripMenuItem.Checked)
            {
                DisableAllDevices();
            }

            return addedActiveDevice;
        }
        /// <summary>
        /// Find the Device Controller by passing the device ID
        /// </summary>
        /// <param name="deviceId"> The device id for the device to be found</param>
        /// <returns>The DeviceController object</returns>
        private DeviceController FindDeviceController(String deviceId)
        {
            foreach (DeviceController dc in m_deviceControllerDict.Values)
            {
                if (dc.GetDeviceId().Equals(deviceId))
                {
                    return dc;
                }
            }

            return null;
        }
        /// <summary>
        /// Disable all the devices
        /// </summary>
        private void DisableAllDevices()
        {
            foreach (DeviceController controller in m_deviceControllerDict.Values)
            {
                controller.DisableDevice();
            }
        }
        /// <summary>
        /// Enables all the devices
        /// </summary>
        private void EnableAllDevices()
        {
            foreach (DeviceController controller in m_deviceControllerDict.Values)
            {
                controller.EnableDevice();
                ResumeStatusMotion(controller.BUDDY_PROFILE, controller);
            }
        }
        /// <summary>
        /// Refreshes the buddy connection
        /// </summary>
        /// <param name="count">The number of devices connected</param>
        internal void RefreshBuddyConnectMessage(int count)
        {
            if (count == 1)
            {
                lblConnBuddy.Text = ResourceUtility.RM.GetString("display_onebuddycon");
            }
            else if (count > 1)
            {
                lblConnBuddy.Text = String.Format(ResourceUtility.RM.GetString("display_multibuddycon"), count);
            }
            else
            {
                lblConnBuddy.Text = ResourceUtility.RM.GetString("display_nobuddycon");
            }
        }
        /// <summary>
        /// Refresh the display of the connected buddy
        /// </summary>
        internal void RefreshDisplayConnectedBuddy()
        {
            int count = m_deviceControllerDict.Count;

            RefreshBuddyConnectMessage(count);

            m_iconDisplayPanel = new IconDisplayPanel();
            m_outlookBar.ReplaceBand(ResourceUtility.RM.GetString("display_displaycontrol"), m_iconDisplayPanel);

            foreach (BuddyProfile profile in m_buddySettings.BuddyProfiles)
            {
                bool isConnBuddy = isConnectingBuddy(profile);

                Bitmap image = isConnBuddy ? m_buddySettings.GetBuddyModelDef(profile.VendorId, profile.ProductId).Picture : ImageUtility.processImage(m_buddySettings.GetBuddyModelDef(profile.VendorId, profile.ProductId).Picture);
                String onlineStatus = isConnBuddy ? ResourceUtility.RM.GetString("msg_connect") : ResourceUtility.RM.GetString("msg_not_connect");

                String deleteStatus = ResourceUtility.RM.GetString("button_delete");
                m_iconDisplayPanel.AddIcon(profile, image, PanelEvent, onlineStatus,IconDeleteEvent,deleteStatus);
            }
        }
        /// <summary>
        /// Condition to check for connected buddies
        /// </summary>
        /// <param name="profile">The buddy profile</param>
        /// <returns>True if connected</returns>
        private bool isConnectingBuddy(BuddyProfile profile)
        {
            return m_deviceControllerDict.ContainsKey(profile.SerialNo);
        }
        /// <summary>
        /// Register for device notification changes
        /// </summary>
        private void LoadHIDSetting()
        {
            DeviceManagement m = new DeviceManagement();
            m.RegisterForDeviceNotifications("", Handle, DeviceManagementApiDeclarations.GUID_USB_RAW_DEVICE, deviceNotificationHandle);

        }
        /// <summary>
        /// Gets device change messages
        /// </summary>
        /// <param name="m"></param>
        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            try
            {
                if (m.Msg == DeviceManagementApiDeclarations.WM_DEVICECHANGE)
                {
                    //monitor usb changes
                    OnDeviceChange(ref m);
                }
            }
            catch
            {
                //skip all
            }

            base.WndProc(ref m);
        }
        /// <summary>
        /// Event handler when the device is changed,removed,added
        /// </summary>
        /// <param name="m">Input Message parameters</param>
        private void OnDeviceChange(ref Message m)
        {
            if ((int)m.WParam == 0x8000 || (int)m.WParam == 0x8004 || (int)m.WParam == 0x0007)// on device changed, removed, added
            {
                lock (this)
                {
                    if (m_detectDevice)
                    {

                        m_detectDevice = false;
                        try
                        {
                            DetectActiveDevice();
                            RefreshDisplayConnectedBuddy();
                        }
                        finally
                        {
                            m_detectDevice = true;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Event handler to receive a user event
        /// </summary>
        /// <param name="userEvent">The user event that has occured</param>
        private void ReceiveUserEvent(IMEvent userEvent)
        {
            if (userEvent is IMTextMessageEvent)
            {
                IMTextMessageEvent userMsgEvent = (IMTextMessageEvent)userEvent;
                //find the profile
                List<BuddyProfile> profileList = m_buddySettings.BuddyProfiles;
                IMAccount account = userMsgEvent.Account;
                foreach (BuddyProfile profile in profileList)
                {
                    if (profile.IMType == account.Protocol)
                    {
                        if (profile.IsAllMessageAlertEnabled || profile.Account.Equals(userEvent.Account.AccountId))
                        {
                            DeviceController deviceController = FindDeviceController(profile.SerialNo);
                            if (deviceController != null)
                            {
                                //start the sequence of the profile
                                if (!profile.IsMessageAlertEnabled)
                                {
                                    List<MotionSequence> motionSequenceList = profile.GetMotionSequenceList(userMsgEvent);
                                    if (motionSequenceList.Count > 0)
                                    {
                                        foreach (MotionSequence motionSequence in motionSequenceList)
                                        {
                                            deviceController.ExecSequence(motionSequence);
                                        }
                                    }
                                    else
                                    {
                                        MotionSequence defaultSeq = profile.GetDefaultSequence();
                                        if (defaultSeq != null)
                                        {
                                            deviceController.ExecSequence(defaultSeq);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (userEvent is IMStatusChangeEvent)
            {
                IMStatusChangeEvent userStatusEvent = (IMStatusChangeEvent)userEvent;
                //find the profile
                List<BuddyProfile> profileList = m_buddySettings.BuddyProfiles;
                IMAccount account = userStatusEvent.Account;
                foreach (BuddyProfile profile in profileList)
                {
                    if (profile.IMType == account.Protocol)
                    {
                        if (profile.Account.Equals(userEvent.Account.AccountId))
                        {
                            DeviceController deviceController = FindDeviceController(profile.SerialNo);
                            if (deviceController != null)
                            {
                                //remains the status motion
                                if (!profile.IsStatusAlertEnabled)
                                {
                                    List<MotionSequence> motionSequenceList = profile.GetMotionSequenceList(userStatusEvent);
                                    foreach (MotionSequence motionSequence in motionSequenceList)
                                    {
                                        deviceController.ExecSequence(motionSequence);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Event handler for the disable setting change
        /// </summary>
        /// <param name="sender">The object that raised the event</param>
        /// <param name="e">The parameters to be passed to the event handler</param>
        private void toolmenudisableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem component = (ToolStripMenuItem)sender;
            bool isChecked = component.Checked;
            bool newChecked = !isChecked;
            if (newChecked)
            {
                DisableAllDevices();
                notifyIcon.Icon = (Icon)ResourceUtility.RM.GetObject("disable");
            }
            else
            {
                EnableAllDevices();
                notifyIcon.Icon = (Icon)ResourceUtility.RM.GetObject("online_icon");

            }
            toolmenudisableToolStripMenuItem.Checked = newChecked;
            disableToolStripMenuItem.Checked = newChecked;
        }
        /// <summary>
        /// Event Handler for the exit of i-Buddy Manager
        /// </summary>
        /// <param name="sender">The object that has raised the event</param>
        /// <param name="e">The parameters to be passed to the event handler</param>
        private void toolStripMenuExit_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(ResourceUtility.RM.GetString("msg_quit_manager"), ResourceUtility.RM.GetString("msg_quit_manager_title"), MessageBoxButtons.YesNo);
            if (result.Equals(DialogResult.Yes))
            {
                CloseForm();
            }
        }
        /// <summary>
        /// Close form i-Buddy manager
        /// </summary>
        private void CloseForm()
        {
            Close();
            System.Environment.Exit(0);
        }

        /// <summary>
        /// Deactivates the network
        /// </summary>
        /// <param name="sender">The object that has raised the event</param>
        /// <param name="e">The parameters to be passed to the event handler</param>
        private void FormBuddyManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_imMonitor.DeactivateProtocol(IMProtocol.MSNYahoo);
        }
        /// <summary>
        /// Event handler for the About menu
        /// </summary>
        /// <param name="sender">The object that has raised the event</param>
        /// <param name="e">The parameters to be passed to the event handler</param>
        private void toolmenuaboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormAbout formAbout = new FormAbout();

            formAbout.ShowDialog(this);
        }
        /// <summary>
        /// Event handler for the Update menu
        /// </summary>
        /// <param name="sender">The object that has raised the event</param>
        /// <param name="e">The parameters to be passed to the event handler</param>
        private void toolmenuupdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int status = m_updater.CheckForProgramUpdates(true);
            if (status < 0)
            {
                MessageBox.Show(ResourceUtility.RM.GetString("update_popup_msg_error"), ResourceUtility.RM.GetString("update_popup_name"));
            }
            else if (status == 0)
            {
                MessageBox.Show(ResourceUtility.RM.GetString("update_popup_msg_nothing"), ResourceUtility.RM.GetString("update_popup_name"));
            }
            else
            {
                MessageBox.Show(ResourceUtility.RM.GetString("update_popup_msg_success"), ResourceUtility.RM.GetString("update_popup_name"));
            }
        }
        /// <summary>
        /// Event handler for the detection of devices
        /// </summary>
        /// <param name="sender">The object that has raised the event</param>
        /// <param name="e">The parameters to be passed to the event handler</param>
        private void toolmenudetectdeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int count = this.DetectActiveDevice().Count;
            this.RefreshDisplayConnectedBuddy();
            if (count == 0)
            {
                MessageBox.Show(ResourceUtility.RM.GetString("detect_popup_msg_nothing"), ResourceUtility.RM.GetString("detect_popup_name"));
            }
        }
        /// <summary>
        /// Event handler for the Home page
        /// </summary>
        /// <param name="sender">The object that has raised the event</param>
        /// <param name="e">The parameters to be passed to the event handler</param>
        private void toolmenuhomepageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(ResourceUtility.RM.GetString("homepage"));
        }
        /// <summary>
        /// Event Handler for the online help
        /// </summary>
        /// <param name="sender">The object that has raised the event</param>
        /// <param name="e">The parameters to be passed to the event handler</param>
        private void toolmenuonlinehelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(ResourceUtility.RM.GetString("homepage_onlinehelp"));
        }
        /// <summary>
        /// Event handler for the Registration
        /// </summary>
        /// <param name="sender">The object that raised the event</param>
        /// <param name="e">The parameters to be passed to the event handler</param>
        private void toolmenuregistrationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(ResourceUtility.RM.GetString("homepage_registration"));
        }
        /// <summary>
        /// Event handler for the normal display popup
        /// </summary>
        /// <param name="sender">The object that raised the event</param>
        /// <param name="e">The parameters to be passed to the event handler</param>
        private void toolStripMenuOpen_Click(object sender, EventArgs e)
        {
            NormalizeWindow();
        }
        /// <summary>
        /// Restores the window
        /// </summary>
        /// <param name="sender">The object that raised the event</param>
        /// <param name="e">The parameters to be passed to the event handler</param>
        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            NormalizeWindow();
        }
        /// <summary>
        /// Window resize event handler
        /// </summary>
        /// <param name="sender">The object that raised the event</param>
        /// <param name="e">The parameters to be passed to the event handler</param>
        private void FormBuddyManager_Resize(object sender, EventArgs e)
        {
            if (FormWindowState.Minimized == WindowState)
            {
                ShowInTaskbar = false;
                this.Hide();
            }
        }
        /// <summary>
        /// Add the messages to log file
        /// </summary>
        /// <param name="message"> The message to be added to the log</param>
        private static void Log(string message)
        {
            using (StreamWriter fileOut = File.AppendText(Utility.ResourceUtility.GetBuddyProfileStorePath() + "\\manager.log"))
            {
                fileOut.WriteLine(DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss") + ", " + message);
            }
        }
        /// <summary>
        /// Changes the window to normal state
        /// </summary>
        private void NormalizeWindow()
        {
            Show();
            WindowState = FormWindowState.Normal;
            ShowInTaskbar = true;
            InitOutlookBar();
            RefreshDisplayConnectedBuddy();
        }
        /// <summary>
        /// Sets the current culture
        /// </summary>
        private void SetCulture()
        {
            ResourceUtility.SetCulture(m_strCulture);
        }
        /// <summary>
        /// Set the UI changes
        /// </summary>
        private void SetUIChanges()
        {
            this.Text = ResourceUtility.RM.GetString("formbuddymanager_title");

            this.menuToolStripMenuItem.Text = ResourceUtility.RM.GetString("menu_menu");
            this.exitToolStripMenuItem.Text = ResourceUtility.RM.GetString("toolmenu_exit");
            this.toolmenuenglishToolStripMenuItem.Text = ResourceUtility.RM.GetString("toolmenu_english");
            this.toolmenutradchinToolStripMenuItem.Text = ResourceUtility.RM.GetString("toolmenu_tradchin");
            this.toolmenusimpchinToolStripMenuItem.Text = ResourceUtility.RM.GetString("toolmenu_simpchin");
            this.toolmenuportugueseToolStripMenuItem.Text = ResourceUtility.RM.GetString("toolmenu_portuguese");
            this.settingToolStripMenuItem.Text = ResourceUtility.RM.GetString("menu_setting");
            this.toolmenulanguageToolStripMenuItem.Text = ResourceUtility.RM.GetString("toolmenu_language");
            this.toolStripMenuOpen.Text = ResourceUtility.RM.GetString("toolmenu_open");
            this.toolStripMenuExit.Text = ResourceUtility.RM.GetString("toolmenu_exit");
            this.disableToolStripMenuItem.Text = ResourceUtility.RM.GetString("toolmenu_disable");
            this.toolmenuaboutToolStripMenuItem.Text = ResourceUtility.RM.GetString("toolmenu_about");
            this.menuhelpToolStripMenuItem.Text = ResourceUtility.RM.GetString("menu_help");
            this.toolmenudisableToolStripMenuItem.Text = ResourceUtility.RM.GetString("toolmenu_disable");
            this.toolmenudetectdeviceToolStripMenuItem.Text = ResourceUtility.RM.GetString("toolmenu_detectdevice");
            this.toolmenuupdateToolStripMenuItem.Text = ResourceUtility.RM.GetString("toolmenu_update");
            this.toolmenuhomepageToolStripMenuItem.Text = ResourceUtility.RM.GetString("toolmenu_homepage");
            this.toolmenuregistrationToolStripMenuItem.Text = ResourceUtility.RM.GetString("toolmenu_homepage_registration");

            this.notifyIcon.Text = ResourceUtility.RM.GetString("icon_buddymanager");

            this.toolmenuonlinehelpToolStripMenuItem.Text = ResourceUtility.RM.GetString("toolmenu_onlinehelp");
        }
        /// <summary>
        /// Set the language to be displayed
        /// </summary>
        private void GlobalizeApp()
        {
            SetCulture();
            SetUIChanges();
        }
        /// <summary>
        /// Change the language of the options
        /// </summary>
        private void ChangeLanguage()
        {
            CheckLanguageOption();
            GlobalizeApp();
            RegistryAccess.SetStringRegistryValue("Language", m_strCulture);
            RefreshBuddyConnectMessage(m_deviceControllerDict.Count);
            RefreshDisplayConnectedBuddy();
        }
        /// <summary>
        /// Event handler for the English language
        /// </summary>
        /// <param name="sender">The object that raised the event</param>
        /// <param name="e">The parameters to be passed to the event handler</param>
        private void toolmenuenglishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_strCulture = "en-US";
            ChangeLanguage();
        }
        /// <summary>
        /// Event handler for the chinese traditional language
        /// </summary>
        /// <param name="sender">The object that raised the event</param>
        /// <param name="e">The parameters to be passed to the event handler</param>
        private void toolmenutradchinToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_strCulture = "zh-TW";
            ChangeLanguage();
        }
        /// <summary>
        /// Event handler for the simplified chinese language
        /// </summary>
        /// <param name="sender">The object that raised the event</param>
        /// <param name="e">The parameters to be passed to the event handler</param>
        private void toolmenusimpchinToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_strCulture = "zh-CN";
            ChangeLanguage();
        }
        /// <summary>
        /// Event handler for portugese language
        /// </summary>
        /// <param name="sender">The object that has raised the event</param>
        /// <param name="e">The parameters to be passed to the event handler</param>
        private void toolmenuportugueseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_strCulture = "pt-BR";
            ChangeLanguage();
        }
        /// <summary>
        /// Clears the language option
        /// </summary>
        private void CheckLanguageOption()
        {
            toolmenuenglishToolStripMenuItem.Checked = false;
            toolmenutradchinToolStripMenuItem.Checked = false;
            toolmenusimpchinToolStripMenuItem.Checked = false;
            toolmenuportugueseToolStripMenuItem.Checked = false;
            if (String.Compare(m_strCulture, "en-US") == 0)
            {
                toolmenuenglishToolStripMenuItem.Checked = true;
                return;
            }
            else if (String.Compare(m_strCulture, "zh-TW") == 0)
            {
                toolmenutradchinToolStripMenuItem.Checked = true;
                return;
            }
            else if (String.Compare(m_strCulture, "zh-CN") == 0)
            {
                toolmenusimpchinToolStripMenuItem.Checked = true;
                return;
            }
            else if (String.Compare(m_strCulture, "pt-BR") == 0)
            {
                toolmenuportugueseToolStripMenuItem.Checked = true;
            }
        }
    }
}
