/*
 * Edits one buddy profile in a tabbed dialog. The passed profile is cloned, and every edit goes to
 * that working copy; Apply and OK validate the form, copy the edited fields back onto the passed
 * profile and persist the full buddy settings. Seven modification flags, each set through a
 * property whose setter recomputes whether Apply is enabled, track pending changes. The status and
 * message tabs map IM statuses and message keywords to motion sequences, and each list box index
 * is the position in the profile's sequence list of that type. Closing restores the device
 * controller and hands the last saved profile back to the parent manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using com.talnelin.MotorBuddy.Model;
using com.talnelin.MotorBuddy.Utility;
using System.Diagnostics;

namespace com.talnelin.MotorBuddy.BuddyManager
{
    public class FormBuddyProfile : Form
    {
        private TabControl tabControl1;
        private TabPage tbGeneral;
        private TabPage tbFunction;
        private TabPage tbMotions;
        private Button btnGeneral_OK;
        private ComboBox tbGeneral_buddyType;
        private Button btnGeneral_Help;
        private Button btnGeneral_Apply;
        private Button btnGeneral_Cancel;
        private Label lbl_accounttype;
        private Label lbl_buddytype;
        private PictureBox pictureBox1;
        private TextBox tbGeneral_Account;
        private CheckedListBox tbAlert_checkboxList;
	    private TabControl tabControl2;
	    private TabPage tbIncomingStatus;
	    private TabPage tbIncomingMessage;
	    private Label lbl_status;
	    private ComboBox tbIncomingStatus_cmbStatus;
	    private Label lbl_emotion;
	    private Button tbIncomingStatus_btnRestore;
	    private Button tbIncomingStatus_btnTest;
	    private Button tbIncomingStatus_btnChange;
	    private Button tbIncomingMessage_btnTest;
	    private Button tbIncomingMessage_btnChange;
	    private Button tbIncomingMessage_btnRestore;
	    private Label lbl_message_emotion;
	    private ComboBox tbIncomingMessage_cmbmsg;
	    private Label lbl_message;
        private Button tbIncomingMessage_remove;
        private Button tbIncomingMessage_btnAdd;
        private Button tbIncomingStatus_remove;
        private Button tbIncomingStatus_btnAdd;
        private Button tbIncomingMessage_btnDeleteMsg;
        private ListBox tbIncomingStatus_listBox;
        private ListBox tbIncomingMessage_listBox;
        /// <summary>
        /// Help target opened by Process.Start; Load sets it to the general page and each tab
        /// switch replaces it.
        /// </summary>
        string m_helphomepage = "";
        /// <summary>
        /// The profile object passed in by the caller; SaveProperty copies edits onto it, and
        /// CloseForm gives it to the controller and the parent.
        /// </summary>
        BuddyProfile m_lastSaveProfile;
        /// <summary>
        /// Working clone that all handlers edit; it is replaced by a fresh clone of the saved
        /// profile after every save, so edits made after Apply start from the saved state.
        /// </summary>
        BuddyProfile m_currentProfile;
        public DeviceController m_controller;
        private Button btn_general_test;
        private Label lblModel;
	    private CheckBox tbGeneral_AllMessageAlert;
        
        /// <summary>
        /// Static, so it is shared by every instance and overwritten by each constructor call;
        /// every open dialog reports to the parent of the most recently constructed one.
        /// </summary>
        private static FormBuddyManager m_formParent;

        /// <summary>
        /// Pending-change flags; each is written through the matching property so Apply enablement
        /// stays in step, and the constructor clears all seven after setup.
        /// </summary>
        private bool isAccountTypeModified;
        private bool isAccountModified;
        private bool isCheckBoxModified;
        private bool isStatusMappingModified;
        private bool isMsgMappingModified;
        private bool isMsgMappingNew;
        private bool isAllMessageAlertModified;

        private Label lbl_general_header;

        public FormBuddyProfile()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent(); 
 
        }

        /// <summary>
        /// The chained this() call runs InitializeComponent first, so every control exists before
        /// it is filled here.
        /// </summary>
        public FormBuddyProfile(BuddyProfile profile, DeviceController controller, FormBuddyManager frmManager):this() 
        {
            m_lastSaveProfile = profile;
            // Later edits go to the clone, so Cancel leaves the caller's profile as it was at the
            // last save.
            m_currentProfile = (BuddyProfile)profile.Clone();
             
            m_controller = controller;
            m_formParent = frmManager;

            // Only the MSN name is offered, and SaveProperty writes MSN whatever is selected.
            IList imTypeLst = new ArrayList();
            imTypeLst.Add(IMProtocolName.GetName(IMProtocol.MSN));

            tbGeneral_buddyType.DataSource = imTypeLst;
            // The order matters: if the profile has all-message alert on, setting Checked next
            // raises CheckedChanged, which clears and disables this text box.
            tbGeneral_Account.Text = profile.Account;
            tbGeneral_AllMessageAlert.Checked = profile.IsAllMessageAlertEnabled;

            // Binding these lists raises selection events whose handlers set modification flags,
            // which is why the flags are reset at the end.
            LoadStatus();
            LoadMessage();
            LoadPreference();

            pictureBox1.Image = profile.BuddyModelDef.Picture;
            lblModel.Text = profile.ModelId;

            // Runs last so that flags set by binding and CheckedChanged events during setup are
            // discarded and Apply starts disabled.
            IsAccountTypeModified = false;
            IsAccountModified = false;
            IsCheckBoxModified = false;
            IsStatusMappingModified = false;
            IsMsgMappingModified = false;
            IsMsgMappingNew = false;
            IsAllMessageAlertModified = false;
        }
        
        #region load method
        /// <summary>
        /// Rebuilds both message-tab lists from the working profile. The combo gets every mapping
        /// key except "[Default]", then the localized default label last; the list box gets the
        /// localized names of the EFFECT sequences in list order. Example: keys {"[Default]", "hi"}
        /// give the combo ["hi", default label], and Delete is enabled.
        /// </summary>
        internal void LoadMessage()
        {
            IList msgEmotion = new ArrayList();

            //message
            IList incomingMessage = new ArrayList();
            foreach(string obj in m_currentProfile.MessageMappings.MappingTable.Keys)
            {
                // "[Default]" is stored in the mapping table but is shown only through the
                // localized label appended below.
                if (!obj.Equals("[Default]"))
                {
                    incomingMessage.Add(obj);
                }
            }
            //add this property to make sure the message UI work fine
            incomingMessage.Add(ResourceUtility.RM.GetString("effect_default"));

            foreach (MotionSequence motSeqObj in m_currentProfile.GetMotionSequenceList(MotionSequenceType.EFFECT))
            {
                msgEmotion.Add(ResourceUtility.RM.GetString(motSeqObj.Name));
            }

            //Bind data
            tbIncomingMessage_listBox.DataSource = msgEmotion;
            // The list box is bound first, so the combo's selection handler, raised by this
            // binding, finds the effect names it searches.
            tbIncomingMessage_cmbmsg.DataSource = incomingMessage;

            // This check runs after both bindings, so the Delete state it sets overrides any state
            // set by the selection handler during binding.
            if (incomingMessage.Count == 0)
            {
                tbIncomingMessage_btnDeleteMsg.Enabled = false;
                tbIncomingMessage_cmbmsg.Text = "";
            }
            else if (incomingMessage.Count == 1 && ResourceUtility.RM.GetString("effect_default").Equals(incomingMessage[0]))
            {
                tbIncomingMessage_btnDeleteMsg.Enabled = false;
            }
            else
            {
                tbIncomingMessage_btnDeleteMsg.Enabled = true;
            }
        }

        /// <summary>
        /// Fills the status combo with the localized names of the mapped IMStatus keys and the list
        /// box with the localized names of the STATUS sequences. List box order equals
        /// GetMotionSequenceList(STATUS) order, and SaveModifiedStatus and the test and remove
        /// handlers rely on that order.
        /// </summary>
        internal void LoadStatus()
        {
            IList statusTitle = new ArrayList();
            IList statusEmotion = new ArrayList();

            //Status
            foreach (IMStatus obj in m_currentProfile.StatusMappings.MappingTable.Keys)
            {
                statusTitle.Add(ResourceUtility.RM.GetString(obj.ToString()));
            }

            foreach (MotionSequence motSeqObj in m_currentProfile.GetMotionSequenceList(MotionSequenceType.STATUS))
            {
                statusEmotion.Add(ResourceUtility.RM.GetString(motSeqObj.Name));
            }

            tbIncomingStatus_listBox.DataSource = statusEmotion;
            tbIncomingStatus_cmbStatus.DataSource = statusTitle;
        }

        /// <summary>
        /// Adds three checkbox items in fixed order, each checked from the matching profile flag.
        /// It appends rather than replaces, so a second call would add duplicates; SaveProperty
        /// identifies the items by their localized text, not by index.
        /// </summary>
        internal void LoadPreference()
        {
            tbAlert_checkboxList.Items.Add(ResourceUtility.RM.GetString("pref_disable_msg"), m_currentProfile.IsMessageAlertEnabled);
            tbAlert_checkboxList.Items.Add(ResourceUtility.RM.GetString("pref_disable_status"), m_currentProfile.IsStatusAlertEnabled);
            tbAlert_checkboxList.Items.Add(ResourceUtility.RM.GetString("pref_disable_sound"), m_currentProfile.IsSoundEffectEnabled);
        }
        #endregion

        /// <summary>
        /// Writes the current pairing into the working copy: the combo text becomes the key, with
        /// the localized default label turned back into "[Default]", and the EFFECT sequence at the
        /// list box's index supplies the Id. A selection is required, because index -1 throws on
        /// the List indexer.
        /// </summary>
        private void SaveModifiedMessage()
        {
            string msgKey = tbIncomingMessage_cmbmsg.Text;
            if (msgKey.Equals(ResourceUtility.RM.GetString("effect_default")))
            {
                msgKey = "[Default]";
            }
            int selectedIndex = tbIncomingMessage_listBox.SelectedIndex;
            MotionSequence motSeq = m_currentProfile.GetMotionSequenceList(MotionSequenceType.EFFECT)[selectedIndex];
            if (motSeq != null)
            {
                m_currentProfile.MessageMappings.MappingTable[msgKey] = motSeq.Id;
            }
        }

        /// <summary>
        /// Status counterpart of SaveModifiedMessage: the localized combo text is turned back into
        /// an IMStatus by ConfigHelper.RevertStatus, and it is paired with the Id of the STATUS
        /// sequence at the list box index.
        /// </summary>
        private void SaveModifiedStatus()
        {
            IMStatus status = ConfigHelper.RevertStatus(ResourceUtility.RM, tbIncomingStatus_cmbStatus.Text);
            int selectedIndex = tbIncomingStatus_listBox.SelectedIndex;
            MotionSequence motSeq = m_currentProfile.GetMotionSequenceList(MotionSequenceType.STATUS)[selectedIndex];

            if (motSeq != null)
            {
                m_currentProfile.StatusMappings.MappingTable[status] = motSeq.Id;
            }
        }

        #region "Save and enable Apply button method"
        /// <summary>
        /// Commits the dialog. It writes the general fields and alert flags into the working copy,
        /// then the current combo and list selections. It then copies the listed fields onto the
        /// saved profile, persists all buddy settings and re-clones the working copy from the saved
        /// profile. Callers validate first.
        /// </summary>
        private void SaveProperty()
        {
            m_currentProfile.IMType = IMProtocol.MSN;
            m_currentProfile.Account = tbGeneral_Account.Text;
            m_currentProfile.IsAllMessageAlertEnabled = tbGeneral_AllMessageAlert.Checked;
            
            CheckedListBox.CheckedItemCollection container = tbAlert_checkboxList.CheckedItems;
            // Clearing all three first means each unchecked item ends up false; only the checked
            // items are set back to true below.
            m_currentProfile.IsMessageAlertEnabled = false;
            m_currentProfile.IsSoundEffectEnabled = false;
            m_currentProfile.IsStatusAlertEnabled = false;
            foreach (string item in container)
            {
                if (ResourceUtility.RM.GetString("pref_disable_sound").Equals(item))
                {
                    m_currentProfile.IsSoundEffectEnabled = true;
                }
                else if (ResourceUtility.RM.GetString("pref_disable_status").Equals(item))
                {
                    m_currentProfile.IsStatusAlertEnabled = true;
                } 
                else if (ResourceUtility.RM.GetString("pref_disable_msg").Equals(item))
                {
                    m_currentProfile.IsMessageAlertEnabled = true;
                }
            }
            // Saves the visible selections even if no list box click stored them yet; each throws
            // when its list box has no selection.
            SaveModifiedStatus();
            SaveModifiedMessage();
    
            m_lastSaveProfile.Account = m_currentProfile.Account;
            m_lastSaveProfile.IMType = m_currentProfile.IMType;
            m_lastSaveProfile.IsAllMessageAlertEnabled = m_currentProfile.IsAllMessageAlertEnabled;
            m_lastSaveProfile.IsMessageAlertEnabled = m_currentProfile.IsMessageAlertEnabled;
            m_lastSaveProfile.IsSoundEffectEnabled = m_currentProfile.IsSoundEffectEnabled;
            m_lastSaveProfile.IsStatusAlertEnabled = m_currentProfile.IsStatusAlertEnabled;
            m_lastSaveProfile.MessageMappings = m_currentProfile.MessageMappings;
            m_lastSaveProfile.StatusMappings = m_currentProfile.StatusMappings;
            m_lastSaveProfile.MotionSequenceList = m_currentProfile.MotionSequenceList;
            
            /*
             * Save to configuration
             */
            ConfigurationLoader.SaveBuddyProfiles(ConfigurationLoader.GetBuddySettings());
            // Re-clones the working copy from the saved profile for further editing, then
            // refreshes the message tab so its lists match the saved state.
            m_currentProfile = (BuddyProfile)m_lastSaveProfile.Clone();
            
            //to refresh list box when restore default motion list
            LoadMessage();
        }

        /// <summary>
        /// Fails only when "any account" is unchecked and the account is blank after trimming; for
        /// example "  " with the box unchecked shows the localized warning and returns false.
        /// </summary>
        private bool IsValidateForm()
        {
            if (!tbGeneral_AllMessageAlert.Checked && "".Equals(tbGeneral_Account.Text.Trim()))
            {
                 MessageBox.Show(ResourceUtility.RM.GetString("validate_account_id"),
                          ResourceUtility.RM.GetString("validate_account_id_caption"));
                return false;
            }
            return true;
        }

        /// <summary>
        /// On failure nothing is saved and the dialog stays open. On success only the button is
        /// disabled; the flags keep their values, so the next flag assignment recomputes enablement
        /// from them.
        /// </summary>
        private void tbGeneral_Apply_Click(object sender, EventArgs e)
        {
            if (IsValidateForm())
            {
                SaveProperty();
                m_formParent.RefreshDisplayConnectedBuddy();

                btnGeneral_Apply.Enabled = false;
            }
        }

        /// <summary>
        /// Apply is enabled if any of the seven flags is true; the restore handlers set Enabled
        /// directly without touching a flag.
        /// </summary>
        private void EnableApplyButton()
        {
            btnGeneral_Apply.Enabled = isAccountModified        // account id modified 
                                       || isAccountTypeModified // account type modified
                                       || IsCheckBoxModified // checkbox modified  
                                       || isStatusMappingModified
                                       || isMsgMappingModified
                                       || isMsgMappingNew
                                       || isAllMessageAlertModified;
        }

        /// <summary>
        /// Each flag property below stores the value and then recomputes Apply enablement, so
        /// assigning false can still leave Apply enabled when another flag is true.
        /// </summary>
        public bool IsAccountTypeModified
        {
            get { return isAccountTypeModified; }
            set { 
                isAccountTypeModified = value;
                EnableApplyButton();
            }
        }
        public bool IsAccountModified
        {
            get { return isAccountModified; }
            set { 
                isAccountModified = value;
                EnableApplyButton();
            }
        }
        public bool IsCheckBoxModified
        {
            get { return isCheckBoxModified; }
            set
            {
                isCheckBoxModified = value; 
                EnableApplyButton();
            }
        }
        public bool IsStatusMappingModified
        {
            get { return isStatusMappingModified; }
            set { 
                isStatusMappingModified = value;
                EnableApplyButton();
            }
        }
        public bool IsMsgMappingModified
        {
            get { return isMsgMappingModified; }
            set { 
                isMsgMappingModified = value;
                EnableApplyButton();
            }
        }
        /// <summary>
        /// Set by the message combo's KeyUp handler when the combo has no selected item, and
        /// cleared whenever a selection or edit handler runs.
        /// </summary>
        public bool IsMsgMappingNew
        {
            get { return isMsgMappingNew;}
            set { 
                isMsgMappingNew = value;
                EnableApplyButton();
            }
        }
        public bool IsAllMessageAlertModified
        {
            get { return isAllMessageAlertModified;}
            set
            {
                isAllMessageAlertModified = value;
                EnableApplyButton();
            }
        }
        #endregion 

        /// <summary>
        /// Runs after the constructor and replaces the designer's placeholder captions with
        /// localized strings. The help target starts on the general page to match the first tab.
        /// </summary>
        private void FormBuddyProfile_Load(object sender, EventArgs e)
        {
            this.Text = ResourceUtility.RM.GetString("formbuddyprofile_title");

            btnGeneral_OK.Text = ResourceUtility.RM.GetString("button_ok");
            btn_general_test.Text = ResourceUtility.RM.GetString("button_test_general");
            btnGeneral_Apply.Text = ResourceUtility.RM.GetString("button_apply");
            btnGeneral_Cancel.Text = ResourceUtility.RM.GetString("button_cancel");
            btnGeneral_Help.Text = ResourceUtility.RM.GetString("button_help");

            lbl_general_header.Text = ResourceUtility.RM.GetString("header_setup_desc");
            #region resource binding for general button

            tbIncomingMessage_btnAdd.Text = ResourceUtility.RM.GetString("button_add_msg");
            tbIncomingMessage_btnChange.Text = ResourceUtility.RM.GetString("button_modify");
            tbIncomingMessage_btnDeleteMsg.Text = ResourceUtility.RM.GetString("button_remove");
            tbIncomingMessage_btnRestore.Text = ResourceUtility.RM.GetString("button_restore");
            tbIncomingMessage_btnTest.Text = ResourceUtility.RM.GetString("button_test_msg");
            tbIncomingMessage_remove.Text = ResourceUtility.RM.GetString("button_remove");
            tbIncomingStatus_btnRestore.Text = ResourceUtility.RM.GetString("button_restore");
            tbIncomingStatus_btnAdd.Text = ResourceUtility.RM.GetString("button_add");
            tbIncomingStatus_btnChange.Text = ResourceUtility.RM.GetString("button_modify");
            tbIncomingStatus_btnTest.Text = ResourceUtility.RM.GetString("button_test_status");
            tbIncomingStatus_remove.Text = ResourceUtility.RM.GetString("button_remove");
            #endregion
            
            tbFunction.Text = ResourceUtility.RM.GetString("tab_function");
            tbGeneral.Text = ResourceUtility.RM.GetString("tab_general");
            tbMotions.Text = ResourceUtility.RM.GetString("tab_motion");

            lbl_accounttype.Text = ResourceUtility.RM.GetString("display_accountid");
            lbl_buddytype.Text = ResourceUtility.RM.GetString("display_buddytype");

            lbl_status.Text = ResourceUtility.RM.GetString("display_status");
            lbl_emotion.Text = ResourceUtility.RM.GetString("display_emotion");
            
            tbIncomingStatus.Text = ResourceUtility.RM.GetString("tab_incomingstatus");
            tbIncomingMessage.Text = ResourceUtility.RM.GetString("tab_incomingmsg");

            lbl_message.Text = ResourceUtility.RM.GetString("display_message");
            lbl_message_emotion.Text = ResourceUtility.RM.GetString("display_message_emotion");

            tbGeneral_AllMessageAlert.Text = ResourceUtility.RM.GetString("display_all_message_alert");

            m_helphomepage = ResourceUtility.RM.GetString("homepage_general");
            Icon = (System.Drawing.Icon)ResourceUtility.RM.GetObject("buddy_icon");
        }

        /// <summary>
        /// Shows the mapped motion for the chosen status. The localized text is turned back into an
        /// IMStatus, its sequence Id is looked up, and the list box item whose text equals the
        /// localized sequence name is selected; if none matches, the selection is left as it was.
        /// </summary>
        private void tbIncomingStatus_cmbStatus_SelectedValueChanged(object sender, EventArgs e)
        {
            IMStatus selectedStatus = ConfigHelper.RevertStatus(ResourceUtility.RM, tbIncomingStatus_cmbStatus.Text);
            int selectedMotionId = m_currentProfile.StatusMappings.MappingTable[selectedStatus];
            string selectedMotionName = ResourceUtility.RM.GetString(m_currentProfile.GetMotionSequence(selectedMotionId).Name);

            for (int i = 0; i < tbIncomingStatus_listBox.Items.Count; i++)
            {
                if (selectedMotionName.Equals(tbIncomingStatus_listBox.Items[i]))
                {
                    // This programmatic selection raises the list box handler, which skips saving
                    // because the list box is not focused but still sets the modified flag.
                    tbIncomingStatus_listBox.SetSelected(i,true);
                    break;
                }
            }
            // Must come after the selection loop so the flag raised by the programmatic selection
            // is cleared.
            IsStatusMappingModified = false;
        }

        /// <summary>
        /// Message counterpart of the status handler. The bound items are strings, so SelectedValue
        /// is the keyword or the default label. It also allows Delete for every keyword except the
        /// default.
        /// </summary>
        private void tbIncomingMessage_cmbmsg_SelectedValueChanged(object sender, EventArgs e)
        {
            string selectedMessageEffect = tbIncomingMessage_cmbmsg.SelectedValue.ToString();
            if (selectedMessageEffect.Equals(ResourceUtility.RM.GetString("effect_default")))
            {
                //this property is from ui, not configure.xml
                selectedMessageEffect = "[Default]";
            }
            int selectedMotionId = m_currentProfile.MessageMappings.MappingTable[selectedMessageEffect];
            string selectedMotionName = ResourceUtility.RM.GetString(m_currentProfile.GetMotionSequence(selectedMotionId).Name);

            for (int i = 0; i < tbIncomingMessage_listBox.Items.Count; i++)
            {
                if (selectedMotionName.Equals(tbIncomingMessage_listBox.Items[i]))
                {
                    tbIncomingMessage_listBox.SetSelected(i, true);
                    break;
                }
            }

            if ("[Default]".Equals(selectedMessageEffect))
            {
                tbIncomingMessage_btnDeleteMsg.Enabled = false;
            }
            else
            {
                tbIncomingMessage_btnDeleteMsg.Enabled = true;
            }
            
            // Both flags are cleared after the loop so flags raised by the programmatic list box
            // selection do not count as user edits.
            IsMsgMappingModified = false;
            IsMsgMappingNew = false;
        }

        /// <summary>
        /// Marks a new mapping when a key is released while the combo has no selected item.
        /// </summary>
        private void tbIncomingMessage_cmbmsg_KeyUp(object sender, EventArgs e)
        {
            if (tbIncomingMessage_cmbmsg.SelectedIndex < 0)
            {
                IsMsgMappingNew = true;
            }
        }
        /// <summary>
        /// Any released key counts as a change, including keys such as arrows that leave the text
        /// unchanged.
        /// </summary>
        private void tbGeneral_Account_KeyUp(object sender, EventArgs e)
        {
            IsAccountModified = true;
        }

        /// <summary>
        /// Also raised when the constructor binds the data source; the constructor clears the flag
        /// afterwards.
        /// </summary>
        private void tbGeneral_buddyType_SelectedValueChanged(object sender, EventArgs e)
        {
            IsAccountTypeModified = true;
        }

        /// <summary>
        /// ItemCheck fires before the item's checked state changes, so this handler only sets the
        /// flag and reads no state.
        /// </summary>
        private void tbAlert_checkboxList_ItemCheck(object sender, EventArgs e)
        {
            IsCheckBoxModified = true;
        }

        /// <summary>
        /// The button is disabled during the run. Any exception, including a bad index when nothing
        /// is selected, is swallowed, and the button is always re-enabled.
        /// </summary>
        private void tbIncomingStatus_btnTest_Click(object sender, EventArgs e)
        {
            tbIncomingStatus_btnTest.Enabled = false;
            try 
            {
                int selectedIndex = tbIncomingStatus_listBox.SelectedIndex;
                MotionSequence motSeq = m_currentProfile.GetMotionSequenceList(MotionSequenceType.STATUS)[selectedIndex];
                m_controller.ExecTestSequence(motSeq);
            } catch { }
            tbIncomingStatus_btnTest.Enabled = true;
        }

        /// <summary>
        /// Same as the status test, using the EFFECT sequence at the message list box index.
        /// </summary>
        private void tbIncomingMessage_btnTest_Click(object sender, EventArgs e)
        {
            tbIncomingMessage_btnTest.Enabled = false;
            try
            {
                int selectedIndex = tbIncomingMessage_listBox.SelectedIndex;
                MotionSequence motSeq = m_currentProfile.GetMotionSequenceList(MotionSequenceType.EFFECT)[selectedIndex];
                m_controller.ExecTestSequence(motSeq);
            }catch {}
            tbIncomingMessage_btnTest.Enabled = true;
        }

        /// <summary>
        /// Validate, save, refresh the parent's display, then close; if validation fails, the
        /// dialog stays open with nothing saved.
        /// </summary>
        private void btnGeneral_OK_Click(object sender, EventArgs e)
        {
            if (IsValidateForm())
            {
                SaveProperty();
                m_formParent.RefreshDisplayConnectedBuddy();
                CloseForm();
            }
        }

        /// <summary>
        /// Closes without saving; unapplied edits in the working copy are dropped, and the profile
        /// from the last Apply is kept.
        /// </summary>
        private void tbGeneral_Cancel_Click(object sender, EventArgs e)
        {
            CloseForm();
        }
        /// <summary>
        /// Close returns and the remaining steps still run. The controller is unpaused, reset and
        /// pointed at the last saved profile, so unsaved edits never reach it. The parent then
        /// resumes status motion even when the controller is null.
        /// </summary>
        private void CloseForm()
        {
            Close();
            if (m_controller != null)
            {
                m_controller.UnPauseDevice();
                m_controller.ResetDevice();
                m_controller.BUDDY_PROFILE = m_lastSaveProfile;
            }

            m_formParent.ResumeStatusMotion(m_lastSaveProfile, m_controller);
        }

        /// <summary>
        /// Opens the composer modally on the first sequence whose Name equals the selected list box
        /// text, then clears the status flag.
        /// </summary>
        private void tbIncomingStatus_btnChange_Click(object sender, EventArgs e)
        {
            List<MotionSequence> motSeqLst = m_currentProfile.MotionSequenceList;
            foreach (MotionSequence motSeqObj in motSeqLst)
            {
                if(motSeqObj.Name.Equals(tbIncomingStatus_listBox.SelectedValue.ToString()))
                {
                    FormComposer frm = new FormComposer(m_currentProfile, this, motSeqObj);
                    frm.ShowDialog(this);
                    break;
                }
            }
            IsStatusMappingModified = false;
        }

        private void tbIncomingMessage_btnChange_Click(object sender, EventArgs e)
        {

            List<MotionSequence> motSeqLst = m_currentProfile.MotionSequenceList;
            foreach (MotionSequence motSeqObj in motSeqLst)
            {
                if (motSeqObj.Name.Equals(tbIncomingMessage_listBox.SelectedValue.ToString()))
                {
                    FormComposer frm = new FormComposer(m_currentProfile, this, motSeqObj);
                    frm.ShowDialog(this);
                    break;
                }
            }
            IsMsgMappingModified = false;
            IsMsgMappingNew = false;
        }

        /// <summary>
        /// The Focused check tells user clicks apart from programmatic selection during binding or
        /// combo changes, so only a user pick writes to the mapping; the flag is set in both cases.
        /// </summary>
        private void tbIncomingStatus_listBox_SelectedValueChanged(object sender, EventArgs e)
        {
            if (tbIncomingStatus_listBox.Focused)
            {
                SaveModifiedStatus();
            }
            IsStatusMappingModified = true;
        }

        private void tbIncomingMessage_listBox_SelectedValueChanged(object sender, EventArgs e)
        {
            if (tbIncomingMessage_listBox.Focused)
            {
                SaveModifiedMessage();
            }
            IsMsgMappingModified = true;
        }

        /// <summary>
        /// Only Yes removes anything. Delete is disabled for the default label, so the selected
        /// value is a real key; LoadMessage then rebinds, and the flag is set afterwards so the
        /// reset done by the rebinding handlers does not cancel it.
        /// </summary>
        private void tbIncomingMessage_btnDeleteMsg_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show(
                           ResourceUtility.RM.GetString("msg_remove_msg"),
                           ResourceUtility.RM.GetString("title_warning"),
                           MessageBoxButtons.YesNoCancel);

            if (dr == DialogResult.Yes)
            {
                string item = (string)tbIncomingMessage_cmbmsg.SelectedValue;
                m_currentProfile.MessageMappings.MappingTable.Remove(item);
                LoadMessage();
                IsMsgMappingModified = true;
            }
        }

        /// <summary>
        /// Opens the incoming-message dialog modally with the working profile and this form.
        /// </summary>
        private void tbIncomingMessage_btnAdd_Click(object sender, EventArgs e)
        {
            FormIncomingMessage frm = new FormIncomingMessage(m_currentProfile, this);
            frm.ShowDialog(this);
        }

        /// <summary>
        /// Creates an empty sequence typed STATUS and opens the composer on it with the working
        /// profile.
        /// </summary>
        private void tbIncomingStatus_btnAdd_Click(object sender, EventArgs e)
        {
            MotionSequence motSeqObj = new MotionSequence();
            motSeqObj.Type = MotionSequenceType.STATUS;

            FormComposer frm = new FormComposer(m_currentProfile, this, motSeqObj);
            frm.ShowDialog(this);
        }

        /// <summary>
        /// Finds the STATUS sequence at the list box index, then removes the entry with the same Id
        /// from the full sequence list.
        /// </summary>
        private void tbIncomingStatus_remove_Click(object sender, EventArgs e)
        {
              DialogResult dr = MessageBox.Show(
                            ResourceUtility.RM.GetString("msg_remove_status"),
                            ResourceUtility.RM.GetString("title_warning"),
                            MessageBoxButtons.YesNoCancel);

              if (dr.Equals(DialogResult.Yes))
              {
                  int selectedIndex = tbIncomingStatus_listBox.SelectedIndex;
                  MotionSequence motSeq = m_currentProfile.GetMotionSequenceList(MotionSequenceType.STATUS)[selectedIndex];

                  foreach (MotionSequence motSeqObj in m_currentProfile.MotionSequenceList)
                  {
                      if (motSeqObj.Id == motSeq.Id)
                      {
                          // The break right after Remove is required: continuing the foreach over
                          // a List that has just changed would throw on the next step.
                          m_currentProfile.MotionSequenceList.Remove(motSeqObj);
                          IsStatusMappingModified = true;
                          LoadStatus();
                          break;
                      }
                  }
              }
        }

        /// <summary>
        /// Effect counterpart of the status remove: matches by Id against the EFFECT sequence at
        /// the list box index, removes it and reloads the message tab.
        /// </summary>
        private void tbIncomingMessage_remove_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show(
                           ResourceUtility.RM.GetString("msg_remove_msg"),
                           ResourceUtility.RM.GetString("title_warning"),
                           MessageBoxButtons.YesNoCancel);

            if (dr.Equals(DialogResult.Yes))
            {
                int selectedIndex = tbIncomingMessage_listBox.SelectedIndex;
                MotionSequence motSeq = m_currentProfile.GetMotionSequenceList(MotionSequenceType.EFFECT)[selectedIndex];

                foreach (MotionSequence motSeqObj in m_currentProfile.MotionSequenceList)
                {
                    if (motSeqObj.Id == motSeq.Id)
                    {
                        m_currentProfile.MotionSequenceList.Remove(motSeqObj);
                        LoadMessage();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// On Yes, loads the default profile for this vendor and product ID and replaces the whole
        /// sequence list, effect sequences included, and the status mappings in the working copy.
        /// Only the status tab is reloaded, and Apply is enabled directly.
        /// </summary>
        private void tbIncomingStatus_btnRestore_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show(
                           ResourceUtility.RM.GetString("msg_restore_status"),
                           ResourceUtility.RM.GetString("title_warning"),
                           MessageBoxButtons.YesNoCancel);

            if (dr == DialogResult.Yes)
            {

                BuddyProfile defaultProfile = ConfigurationLoader.GetBuddySettings().LoadDefaultProfile(m_currentProfile.VendorId,m_currentProfile.ProductId);
                m_currentProfile.MotionSequenceList = defaultProfile.MotionSequenceList;
                m_currentProfile.StatusMappings = defaultProfile.StatusMappings;
                
                LoadStatus();

                btnGeneral_Apply.Enabled = true;
            }
        }

        /// <summary>
        /// Message counterpart of the status restore: replaces the whole sequence list and the
        /// message mappings with the defaults, reloads the message tab and enables Apply directly.
        /// </summary>
        private void tbIncomingMessage_btnRestore_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show(
               ResourceUtility.RM.GetString("msg_restore_msg"),
               ResourceUtility.RM.GetString("title_warning"),
               MessageBoxButtons.YesNoCancel);

            if (dr == DialogResult.Yes)
            {

                BuddyProfile defaultProfile = ConfigurationLoader.GetBuddySettings().LoadDefaultProfile(m_currentProfile.VendorId, m_currentProfile.ProductId);
                m_currentProfile.MotionSequenceList = defaultProfile.MotionSequenceList;
                m_currentProfile.MessageMappings = defaultProfile.MessageMappings;

                LoadMessage();

                btnGeneral_Apply.Enabled = true;
            }
       }

        /// <summary>
        /// Opens the current help target through the shell; the target depends on the last tab
        /// selected.
        /// </summary>
        private void btnGeneral_Help_Click(object sender, EventArgs e)
        {
            Process.Start(m_helphomepage);
        }

        #region "bug 4606300"
        /// <summary>
        /// Runs the first GENERAL sequence of the controller's own profile, not of the working
        /// copy; nothing runs when there is no controller or no such sequence.
        /// </summary>
        private void btn_general_test_Click(object sender, EventArgs e)
        {
            btn_general_test.Enabled = false;

            if (m_controller != null)
            {
                List<MotionSequence> connectingMotionList = m_controller.BUDDY_PROFILE.GetMotionSequenceList(MotionSequenceType.GENERAL);
                if (connectingMotionList.Count > 0)
                {
                    MotionSequence connectingMotion = connectingMotionList[0];
                    m_controller.ExecTestSequence(connectingMotion);
                }
            }

            btn_general_test.Enabled = true;
        }
        #endregion

        /// <summary>
        /// Tab names are compared with the designer Name values, so renaming a tab page breaks this
        /// mapping silently.
        /// </summary>
        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPage.Name.Equals("tbFunction"))
            {
                m_helphomepage = ResourceUtility.RM.GetString("homepage_function");
            }
            else if (e.TabPage.Name.Equals("tbMotions"))
            {
                m_helphomepage = ResourceUtility.RM.GetString("homepage_motion");
            }
            else if (e.TabPage.Name.Equals("tbGeneral"))
            {
                m_helphomepage = ResourceUtility.RM.GetString("homepage_general");
            }
        }

        private void lbl_buddytype_Click(object sender, EventArgs e)
        {

        }

        private void lbl_accounttype_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Inner tabs of the motion page; the outer handler sets the motion page when that tab is
        /// entered, and this handler refines it on inner switches.
        /// </summary>
        private void tabControl2_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPage.Name.Equals("tbIncomingMessage"))
            {
                m_helphomepage = ResourceUtility.RM.GetString("homepage_motion");
            }
            else if (e.TabPage.Name.Equals("tbIncomingStatus"))
            {
                m_helphomepage = ResourceUtility.RM.GetString("homepage_status");
            }
        }

        /// <summary>
        /// Runs on every toggle, in either direction. It always clears the account text and enables
        /// the box only while unchecked. A profile loaded with this option on therefore shows an
        /// empty, disabled account box, and the next save writes that empty text as Account.
        /// </summary>
        private void tbGeneral_AllMessageAlert_CheckedChanged(object sender, EventArgs e)
        {
            tbGeneral_Account.Text = "";
            tbGeneral_Account.Enabled = !tbGeneral_AllMessageAlert.Checked;

            IsAllMessageAlertModified = true;
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Standard disposal: the designer components container is released only on explicit
        /// disposal, then the base Form cleans up.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required designer method.
        /// </summary> 
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBuddyProfile));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tbGeneral = new System.Windows.Forms.TabPage();
            this.lbl_general_header = new System.Windows.Forms.Label();
            this.tbGeneral_AllMessageAlert = new System.Windows.Forms.CheckBox();
            this.lblModel = new System.Windows.Forms.Label();
            this.btn_general_test = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tbGeneral_Account = new System.Windows.Forms.TextBox();
            this.lbl_buddytype = new System.Windows.Forms.Label();
            this.lbl_accounttype = new System.Windows.Forms.Label();
            this.tbGeneral_buddyType = new System.Windows.Forms.ComboBox();
            this.tbMotions = new System.Windows.Forms.TabPage();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tbIncomingMessage = new System.Windows.Forms.TabPage();
            this.tbIncomingMessage_listBox = new System.Windows.Forms.ListBox();
            this.tbIncomingMessage_btnDeleteMsg = new System.Windows.Forms.Button();
            this.tbIncomingMessage_btnAdd = new System.Windows.Forms.Button();
            this.tbIncomingMessage_remove = new System.Windows.Forms.Button();
            this.tbIncomingMessage_btnRestore = new System.Windows.Forms.Button();
            this.tbIncomingMessage_btnTest = new System.Windows.Forms.Button();
            this.tbIncomingMessage_btnChange = new System.Windows.Forms.Button();
            this.lbl_message_emotion = new System.Windows.Forms.Label();
            this.tbIncomingMessage_cmbmsg = new System.Windows.Forms.ComboBox();
            this.lbl_message = new System.Windows.Forms.Label();
            this.tbIncomingStatus = new System.Windows.Forms.TabPage();
            this.tbIncomingStatus_listBox = new System.Windows.Forms.ListBox();
            this.tbIncomingStatus_remove = new System.Windows.Forms.Button();
            this.tbIncomingStatus_btnAdd = new System.Windows.Forms.Button();
            this.tbIncomingStatus_btnTest = new System.Windows.Forms.Button();
            this.tbIncomingStatus_btnChange = new System.Windows.Forms.Button();
            this.tbIncomingStatus_btnRestore = new System.Windows.Forms.Button();
            this.lbl_emotion = new System.Windows.Forms.Label();
            this.tbIncomingStatus_cmbStatus = new System.Windows.Forms.ComboBox();
            this.lbl_status = new System.Windows.Forms.Label();
            this.tbFunction = new System.Windows.Forms.TabPage();
            this.tbAlert_checkboxList = new System.Windows.Forms.CheckedListBox();
            this.btnGeneral_Help = new System.Windows.Forms.Button();
            this.btnGeneral_Apply = new System.Windows.Forms.Button();
            this.btnGeneral_Cancel = new System.Windows.Forms.Button();
            this.btnGeneral_OK = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tbGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tbMotions.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tbIncomingMessage.SuspendLayout();
            this.tbIncomingStatus.SuspendLayout();
            this.tbFunction.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tbGeneral);
            this.tabControl1.Controls.Add(this.tbMotions);
            this.tabControl1.Controls.Add(this.tbFunction);
            this.tabControl1.Location = new System.Drawing.Point(7, 6);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(323, 320);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
            // 
            // tbGeneral
            // 
            this.tbGeneral.Controls.Add(this.lbl_general_header);
            this.tbGeneral.Controls.Add(this.tbGeneral_AllMessageAlert);
            this.tbGeneral.Controls.Add(this.lblModel);
            this.tbGeneral.Controls.Add(this.btn_general_test);
            this.tbGeneral.Controls.Add(this.pictureBox1);
            this.tbGeneral.Controls.Add(this.tbGeneral_Account);
            this.tbGeneral.Controls.Add(this.lbl_buddytype);
            this.tbGeneral.Controls.Add(this.lbl_accounttype);
            this.tbGeneral.Controls.Add(this.tbGeneral_buddyType);
            this.tbGeneral.Location = new System.Drawing.Point(4, 22);
            this.tbGeneral.Margin = new System.Windows.Forms.Padding(2);
            this.tbGeneral.Name = "tbGeneral";
            this.tbGeneral.Padding = new System.Windows.Forms.Padding(2);
            this.tbGeneral.Size = new System.Drawing.Size(315, 294);
            this.tbGeneral.TabIndex = 0;
            this.tbGeneral.Text = "tab_general";
            this.tbGeneral.UseVisualStyleBackColor = true;
            // 
            // lbl_general_header
            // 
            this.lbl_general_header.AutoSize = true;
            this.lbl_general_header.Location = new System.Drawing.Point(16, 17);
            this.lbl_general_header.Name = "lbl_general_header";
            this.lbl_general_header.Size = new System.Drawing.Size(33, 12);
            this.lbl_general_header.TabIndex = 12;
            this.lbl_general_header.Text = "label1";
            // 
            // tbGeneral_AllMessageAlert
            // 
            this.tbGeneral_AllMessageAlert.AutoSize = true;
            this.tbGeneral_AllMessageAlert.Location = new System.Drawing.Point(180, 219);
            this.tbGeneral_AllMessageAlert.Name = "tbGeneral_AllMessageAlert";
            this.tbGeneral_AllMessageAlert.Size = new System.Drawing.Size(101, 16);
            this.tbGeneral_AllMessageAlert.TabIndex = 11;
            this.tbGeneral_AllMessageAlert.Text = "Any Account ID";
            this.tbGeneral_AllMessageAlert.UseVisualStyleBackColor = true;
            this.tbGeneral_AllMessageAlert.CheckedChanged += new System.EventHandler(this.tbGeneral_AllMessageAlert_CheckedChanged);
            // 
            // lblModel
            // 
            this.lblModel.AutoSize = true;
            this.lblModel.Location = new System.Drawing.Point(97, 43);
            this.lblModel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(33, 12);
            this.lblModel.TabIndex = 10;
            this.lblModel.Text = "label1";
            // 
            // btn_general_test
            // 
            this.btn_general_test.Location = new System.Drawing.Point(226, 266);
            this.btn_general_test.Margin = new System.Windows.Forms.Padding(2);
            this.btn_general_test.Name = "btn_general_test";
            this.btn_general_test.Size = new System.Drawing.Size(79, 21);
            this.btn_general_test.TabIndex = 9;
            this.btn_general_test.Text = "buttonTest";
            this.btn_general_test.UseVisualStyleBackColor = true;
            this.btn_general_test.Click += new System.EventHandler(this.btn_general_test_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(99, 58);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(117, 108);
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            // 
            // tbGeneral_Account
            // 
            this.tbGeneral_Account.Location = new System.Drawing.Point(99, 196);
            this.tbGeneral_Account.Margin = new System.Windows.Forms.Padding(2);
            this.tbGeneral_Account.Name = "tbGeneral_Account";
            this.tbGeneral_Account.Size = new System.Drawing.Size(180, 22);
            this.tbGeneral_Account.TabIndex = 7;
            this.tbGeneral_Account.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbGeneral_Account_KeyUp);
            // 
            // lbl_buddytype
            // 
            this.lbl_buddytype.AutoSize = true;
            this.lbl_buddytype.Location = new System.Drawing.Point(5, 175);
            this.lbl_buddytype.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_buddytype.Name = "lbl_buddytype";
            this.lbl_buddytype.Size = new System.Drawing.Size(94, 12);
            this.lbl_buddytype.TabIndex = 6;
            this.lbl_buddytype.Text = "display_buddytype";
            this.lbl_buddytype.Click += new System.EventHandler(this.lbl_buddytype_Click);
            // 
            // lbl_accounttype
            // 
            this.lbl_accounttype.AutoSize = true;
            this.lbl_accounttype.Location = new System.Drawing.Point(5, 198);
            this.lbl_accounttype.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_accounttype.Name = "lbl_accounttype";
            this.lbl_accounttype.Size = new System.Drawing.Size(89, 12);
            this.lbl_accounttype.TabIndex = 5;
            this.lbl_accounttype.Text = "display_accountid";
            this.lbl_accounttype.Click += new System.EventHandler(this.lbl_accounttype_Click);
            // 
            // tbGeneral_buddyType
            // 
            this.tbGeneral_buddyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tbGeneral_buddyType.FormattingEnabled = true;
            this.tbGeneral_buddyType.Location = new System.Drawing.Point(99, 173);
            this.tbGeneral_buddyType.Margin = new System.Windows.Forms.Padding(2);
            this.tbGeneral_buddyType.Name = "tbGeneral_buddyType";
            this.tbGeneral_buddyType.Size = new System.Drawing.Size(180, 20);
            this.tbGeneral_buddyType.TabIndex = 0;
            this.tbGeneral_buddyType.SelectedValueChanged += new System.EventHandler(this.tbGeneral_buddyType_SelectedValueChanged);
            // 
            // tbMotions
            // 
            this.tbMotions.Controls.Add(this.tabControl2);
            this.tbMotions.Location = new System.Drawing.Point(4, 22);
            this.tbMotions.Margin = new System.Windows.Forms.Padding(2);
            this.tbMotions.Name = "tbMotions";
            this.tbMotions.Padding = new System.Windows.Forms.Padding(2);
            this.tbMotions.Size = new System.Drawing.Size(315, 294);
            this.tbMotions.TabIndex = 2;
            this.tbMotions.Text = "tab_motion";
            this.tbMotions.UseVisualStyleBackColor = true;
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tbIncomingMessage);
            this.tabControl2.Controls.Add(this.tbIncomingStatus);
            this.tabControl2.Location = new System.Drawing.Point(0, 4);
            this.tabControl2.Margin = new System.Windows.Forms.Padding(2);
            this.tabControl2.Multiline = true;
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(314, 292);
            this.tabControl2.TabIndex = 0;
            this.tabControl2.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl2_Selecting);
            // 
            // tbIncomingMessage
            // 
            this.tbIncomingMessage.Controls.Add(this.tbIncomingMessage_listBox);
            this.tbIncomingMessage.Controls.Add(this.tbIncomingMessage_btnDeleteMsg);
            this.tbIncomingMessage.Controls.Add(this.tbIncomingMessage_btnAdd);
            this.tbIncomingMessage.Controls.Add(this.tbIncomingMessage_remove);
            this.tbIncomingMessage.Controls.Add(this.tbIncomingMessage_btnRestore);
            this.tbIncomingMessage.Controls.Add(this.tbIncomingMessage_btnTest);
            this.tbIncomingMessage.Controls.Add(this.tbIncomingMessage_btnChange);
            this.tbIncomingMessage.Controls.Add(this.lbl_message_emotion);
            this.tbIncomingMessage.Controls.Add(this.tbIncomingMessage_cmbmsg);
            this.tbIncomingMessage.Controls.Add(this.lbl_message);
            this.tbIncomingMessage.Location = new System.Drawing.Point(4, 22);
            this.tbIncomingMessage.Margin = new System.Windows.Forms.Padding(2);
            this.tbIncomingMessage.Name = "tbIncomingMessage";
            this.tbIncomingMessage.Padding = new System.Windows.Forms.Padding(2);
            this.tbIncomingMessage.Size = new System.Drawing.Size(306, 266);
            this.tbIncomingMessage.TabIndex = 1;
            this.tbIncomingMessage.Text = "tab_incomingmsg";
            this.tbIncomingMessage.UseVisualStyleBackColor = true;
            // 
            // tbIncomingMessage_listBox
            // 
            this.tbIncomingMessage_listBox.FormattingEnabled = true;
            this.tbIncomingMessage_listBox.ItemHeight = 12;
            this.tbIncomingMessage_listBox.Location = new System.Drawing.Point(17, 76);
            this.tbIncomingMessage_listBox.Margin = new System.Windows.Forms.Padding(2);
            this.tbIncomingMessage_listBox.Name = "tbIncomingMessage_listBox";
            this.tbIncomingMessage_listBox.Size = new System.Drawing.Size(161, 136);
            this.tbIncomingMessage_listBox.TabIndex = 20;
            this.tbIncomingMessage_listBox.SelectedValueChanged += new System.EventHandler(this.tbIncomingMessage_listBox_SelectedValueChanged);
            // 
            // tbIncomingMessage_btnDeleteMsg
            // 
            this.tbIncomingMessage_btnDeleteMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbIncomingMessage_btnDeleteMsg.Location = new System.Drawing.Point(244, 30);
            this.tbIncomingMessage_btnDeleteMsg.Margin = new System.Windows.Forms.Padding(2);
            this.tbIncomingMessage_btnDeleteMsg.Name = "tbIncomingMessage_btnDeleteMsg";
            this.tbIncomingMessage_btnDeleteMsg.Size = new System.Drawing.Size(60, 21);
            this.tbIncomingMessage_btnDeleteMsg.TabIndex = 19;
            this.tbIncomingMessage_btnDeleteMsg.Text = "button_remove";
            this.tbIncomingMessage_btnDeleteMsg.UseVisualStyleBackColor = true;
            this.tbIncomingMessage_btnDeleteMsg.Click += new System.EventHandler(this.tbIncomingMessage_btnDeleteMsg_Click);
            // 
            // tbIncomingMessage_btnAdd
            // 
            this.tbIncomingMessage_btnAdd.Location = new System.Drawing.Point(182, 30);
            this.tbIncomingMessage_btnAdd.Margin = new System.Windows.Forms.Padding(2);
            this.tbIncomingMessage_btnAdd.Name = "tbIncomingMessage_btnAdd";
            this.tbIncomingMessage_btnAdd.Size = new System.Drawing.Size(62, 21);
            this.tbIncomingMessage_btnAdd.TabIndex = 17;
            this.tbIncomingMessage_btnAdd.Text = "button_add";
            this.tbIncomingMessage_btnAdd.UseVisualStyleBackColor = true;
            this.tbIncomingMessage_btnAdd.Click += new System.EventHandler(this.tbIncomingMessage_btnAdd_Click);
            // 
            // tbIncomingMessage_remove
            // 
            this.tbIncomingMessage_remove.Location = new System.Drawing.Point(182, 165);
            this.tbIncomingMessage_remove.Margin = new System.Windows.Forms.Padding(2);
            this.tbIncomingMessage_remove.Name = "tbIncomingMessage_remove";
            this.tbIncomingMessage_remove.Size = new System.Drawing.Size(62, 21);
            this.tbIncomingMessage_remove.TabIndex = 16;
            this.tbIncomingMessage_remove.Text = "button_remove";
            this.tbIncomingMessage_remove.UseVisualStyleBackColor = true;
            this.tbIncomingMessage_remove.Visible = false;
            this.tbIncomingMessage_remove.Click += new System.EventHandler(this.tbIncomingMessage_remove_Click);
            // 
            // tbIncomingMessage_btnRestore
            // 
            this.tbIncomingMessage_btnRestore.Location = new System.Drawing.Point(200, 237);
            this.tbIncomingMessage_btnRestore.Margin = new System.Windows.Forms.Padding(2);
            this.tbIncomingMessage_btnRestore.Name = "tbIncomingMessage_btnRestore";
            this.tbIncomingMessage_btnRestore.Size = new System.Drawing.Size(97, 22);
            this.tbIncomingMessage_btnRestore.TabIndex = 13;
            this.tbIncomingMessage_btnRestore.Text = "button_restore";
            this.tbIncomingMessage_btnRestore.UseVisualStyleBackColor = true;
            this.tbIncomingMessage_btnRestore.Click += new System.EventHandler(this.tbIncomingMessage_btnRestore_Click);
            // 
            // tbIncomingMessage_btnTest
            // 
            this.tbIncomingMessage_btnTest.Location = new System.Drawing.Point(182, 190);
            this.tbIncomingMessage_btnTest.Margin = new System.Windows.Forms.Padding(2);
            this.tbIncomingMessage_btnTest.Name = "tbIncomingMessage_btnTest";
            this.tbIncomingMessage_btnTest.Size = new System.Drawing.Size(80, 22);
            this.tbIncomingMessage_btnTest.TabIndex = 15;
            this.tbIncomingMessage_btnTest.Text = "button_test";
            this.tbIncomingMessage_btnTest.UseVisualStyleBackColor = true;
            this.tbIncomingMessage_btnTest.Click += new System.EventHandler(this.tbIncomingMessage_btnTest_Click);
            // 
            // tbIncomingMessage_btnChange
            // 
            this.tbIncomingMessage_btnChange.Location = new System.Drawing.Point(182, 140);
            this.tbIncomingMessage_btnChange.Margin = new System.Windows.Forms.Padding(2);
            this.tbIncomingMessage_btnChange.Name = "tbIncomingMessage_btnChange";
            this.tbIncomingMessage_btnChange.Size = new System.Drawing.Size(62, 21);
            this.tbIncomingMessage_btnChange.TabIndex = 14;
            this.tbIncomingMessage_btnChange.Text = "button_modify";
            this.tbIncomingMessage_btnChange.UseVisualStyleBackColor = true;
            this.tbIncomingMessage_btnChange.Visible = false;
            this.tbIncomingMessage_btnChange.Click += new System.EventHandler(this.tbIncomingMessage_btnChange_Click);
            // 
            // lbl_message_emotion
            // 
            this.lbl_message_emotion.AutoSize = true;
            this.lbl_message_emotion.Location = new System.Drawing.Point(14, 62);
            this.lbl_message_emotion.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_message_emotion.Name = "lbl_message_emotion";
            this.lbl_message_emotion.Size = new System.Drawing.Size(85, 12);
            this.lbl_message_emotion.TabIndex = 11;
            this.lbl_message_emotion.Text = "Emotional effect:";
            // 
            // tbIncomingMessage_cmbmsg
            // 
            this.tbIncomingMessage_cmbmsg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tbIncomingMessage_cmbmsg.FormattingEnabled = true;
            this.tbIncomingMessage_cmbmsg.Location = new System.Drawing.Point(17, 31);
            this.tbIncomingMessage_cmbmsg.Margin = new System.Windows.Forms.Padding(2);
            this.tbIncomingMessage_cmbmsg.Name = "tbIncomingMessage_cmbmsg";
            this.tbIncomingMessage_cmbmsg.Size = new System.Drawing.Size(161, 20);
            this.tbIncomingMessage_cmbmsg.TabIndex = 10;
            this.tbIncomingMessage_cmbmsg.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbIncomingMessage_cmbmsg_KeyUp);
            this.tbIncomingMessage_cmbmsg.SelectedValueChanged += new System.EventHandler(this.tbIncomingMessage_cmbmsg_SelectedValueChanged);
            // 
            // lbl_message
            // 
            this.lbl_message.AutoSize = true;
            this.lbl_message.Location = new System.Drawing.Point(14, 18);
            this.lbl_message.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_message.Name = "lbl_message";
            this.lbl_message.Size = new System.Drawing.Size(91, 12);
            this.lbl_message.TabIndex = 9;
            this.lbl_message.Text = "Message keyword:";
            // 
            // tbIncomingStatus
            // 
            this.tbIncomingStatus.Controls.Add(this.tbIncomingStatus_listBox);
            this.tbIncomingStatus.Controls.Add(this.tbIncomingStatus_remove);
            this.tbIncomingStatus.Controls.Add(this.tbIncomingStatus_btnAdd);
            this.tbIncomingStatus.Controls.Add(this.tbIncomingStatus_btnTest);
            this.tbIncomingStatus.Controls.Add(this.tbIncomingStatus_btnChange);
            this.tbIncomingStatus.Controls.Add(this.tbIncomingStatus_btnRestore);
            this.tbIncomingStatus.Controls.Add(this.lbl_emotion);
            this.tbIncomingStatus.Controls.Add(this.tbIncomingStatus_cmbStatus);
            this.tbIncomingStatus.Controls.Add(this.lbl_status);
            this.tbIncomingStatus.Location = new System.Drawing.Point(4, 22);
            this.tbIncomingStatus.Margin = new System.Windows.Forms.Padding(2);
            this.tbIncomingStatus.Name = "tbIncomingStatus";
            this.tbIncomingStatus.Padding = new System.Windows.Forms.Padding(2);
            this.tbIncomingStatus.Size = new System.Drawing.Size(306, 266);
            this.tbIncomingStatus.TabIndex = 0;
            this.tbIncomingStatus.Text = "tab_incomingstatus";
            this.tbIncomingStatus.UseVisualStyleBackColor = true;
            // 
            // tbIncomingStatus_listBox
            // 
            this.tbIncomingStatus_listBox.FormattingEnabled = true;
            this.tbIncomingStatus_listBox.ItemHeight = 12;
            this.tbIncomingStatus_listBox.Location = new System.Drawing.Point(17, 76);
            this.tbIncomingStatus_listBox.Margin = new System.Windows.Forms.Padding(2);
            this.tbIncomingStatus_listBox.Name = "tbIncomingStatus_listBox";
            this.tbIncomingStatus_listBox.Size = new System.Drawing.Size(161, 136);
            this.tbIncomingStatus_listBox.TabIndex = 10;
            this.tbIncomingStatus_listBox.SelectedValueChanged += new System.EventHandler(this.tbIncomingStatus_listBox_SelectedValueChanged);
            // 
            // tbIncomingStatus_remove
            // 
            this.tbIncomingStatus_remove.Location = new System.Drawing.Point(182, 165);
            this.tbIncomingStatus_remove.Margin = new System.Windows.Forms.Padding(2);
            this.tbIncomingStatus_remove.Name = "tbIncomingStatus_remove";
            this.tbIncomingStatus_remove.Size = new System.Drawing.Size(60, 21);
            this.tbIncomingStatus_remove.TabIndex = 9;
            this.tbIncomingStatus_remove.Text = "button_remove";
            this.tbIncomingStatus_remove.UseVisualStyleBackColor = true;
            this.tbIncomingStatus_remove.Visible = false;
            this.tbIncomingStatus_remove.Click += new System.EventHandler(this.tbIncomingStatus_remove_Click);
            // 
            // tbIncomingStatus_btnAdd
            // 
            this.tbIncomingStatus_btnAdd.Location = new System.Drawing.Point(182, 117);
            this.tbIncomingStatus_btnAdd.Margin = new System.Windows.Forms.Padding(2);
            this.tbIncomingStatus_btnAdd.Name = "tbIncomingStatus_btnAdd";
            this.tbIncomingStatus_btnAdd.Size = new System.Drawing.Size(60, 21);
            this.tbIncomingStatus_btnAdd.TabIndex = 8;
            this.tbIncomingStatus_btnAdd.Text = "button_add";
            this.tbIncomingStatus_btnAdd.UseVisualStyleBackColor = true;
            this.tbIncomingStatus_btnAdd.Visible = false;
            this.tbIncomingStatus_btnAdd.Click += new System.EventHandler(this.tbIncomingStatus_btnAdd_Click);
            // 
            // tbIncomingStatus_btnTest
            // 
            this.tbIncomingStatus_btnTest.AutoSize = true;
            this.tbIncomingStatus_btnTest.Location = new System.Drawing.Point(182, 190);
            this.tbIncomingStatus_btnTest.Margin = new System.Windows.Forms.Padding(2);
            this.tbIncomingStatus_btnTest.Name = "tbIncomingStatus_btnTest";
            this.tbIncomingStatus_btnTest.Size = new System.Drawing.Size(80, 22);
            this.tbIncomingStatus_btnTest.TabIndex = 7;
            this.tbIncomingStatus_btnTest.Text = "button_test";
            this.tbIncomingStatus_btnTest.UseVisualStyleBackColor = true;
            this.tbIncomingStatus_btnTest.Click += new System.EventHandler(this.tbIncomingStatus_btnTest_Click);
            // 
            // tbIncomingStatus_btnChange
            // 
            this.tbIncomingStatus_btnChange.AutoSize = true;
            this.tbIncomingStatus_btnChange.Location = new System.Drawing.Point(182, 141);
            this.tbIncomingStatus_btnChange.Margin = new System.Windows.Forms.Padding(2);
            this.tbIncomingStatus_btnChange.Name = "tbIncomingStatus_btnChange";
            this.tbIncomingStatus_btnChange.Size = new System.Drawing.Size(107, 23);
            this.tbIncomingStatus_btnChange.TabIndex = 6;
            this.tbIncomingStatus_btnChange.Text = "button_modify";
            this.tbIncomingStatus_btnChange.UseVisualStyleBackColor = false;
            this.tbIncomingStatus_btnChange.Visible = false;
            this.tbIncomingStatus_btnChange.Click += new System.EventHandler(this.tbIncomingStatus_btnChange_Click);
            // 
            // tbIncomingStatus_btnRestore
            // 
            this.tbIncomingStatus_btnRestore.AutoSize = true;
            this.tbIncomingStatus_btnRestore.Location = new System.Drawing.Point(200, 237);
            this.tbIncomingStatus_btnRestore.Margin = new System.Windows.Forms.Padding(2);
            this.tbIncomingStatus_btnRestore.Name = "tbIncomingStatus_btnRestore";
            this.tbIncomingStatus_btnRestore.Size = new System.Drawing.Size(97, 22);
            this.tbIncomingStatus_btnRestore.TabIndex = 5;
            this.tbIncomingStatus_btnRestore.Text = "button_restore";
            this.tbIncomingStatus_btnRestore.UseVisualStyleBackColor = true;
            this.tbIncomingStatus_btnRestore.Click += new System.EventHandler(this.tbIncomingStatus_btnRestore_Click);
            // 
            // lbl_emotion
            // 
            this.lbl_emotion.AutoSize = true;
            this.lbl_emotion.Location = new System.Drawing.Point(14, 62);
            this.lbl_emotion.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_emotion.Name = "lbl_emotion";
            this.lbl_emotion.Size = new System.Drawing.Size(63, 12);
            this.lbl_emotion.TabIndex = 3;
            this.lbl_emotion.Text = "tab_emotion";
            // 
            // tbIncomingStatus_cmbStatus
            // 
            this.tbIncomingStatus_cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tbIncomingStatus_cmbStatus.FormattingEnabled = true;
            this.tbIncomingStatus_cmbStatus.Location = new System.Drawing.Point(17, 31);
            this.tbIncomingStatus_cmbStatus.Margin = new System.Windows.Forms.Padding(2);
            this.tbIncomingStatus_cmbStatus.Name = "tbIncomingStatus_cmbStatus";
            this.tbIncomingStatus_cmbStatus.Size = new System.Drawing.Size(161, 20);
            this.tbIncomingStatus_cmbStatus.TabIndex = 2;
            this.tbIncomingStatus_cmbStatus.SelectedValueChanged += new System.EventHandler(this.tbIncomingStatus_cmbStatus_SelectedValueChanged);
            // 
            // lbl_status
            // 
            this.lbl_status.AutoSize = true;
            this.lbl_status.Location = new System.Drawing.Point(14, 18);
            this.lbl_status.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_status.Name = "lbl_status";
            this.lbl_status.Size = new System.Drawing.Size(69, 12);
            this.lbl_status.TabIndex = 1;
            this.lbl_status.Text = "display_status";
            // 
            // tbFunction
            // 
            this.tbFunction.Controls.Add(this.tbAlert_checkboxList);
            this.tbFunction.Location = new System.Drawing.Point(4, 22);
            this.tbFunction.Margin = new System.Windows.Forms.Padding(2);
            this.tbFunction.Name = "tbFunction";
            this.tbFunction.Padding = new System.Windows.Forms.Padding(2);
            this.tbFunction.Size = new System.Drawing.Size(315, 294);
            this.tbFunction.TabIndex = 1;
            this.tbFunction.Text = "tab_function";
            this.tbFunction.UseVisualStyleBackColor = true;
            // 
            // tbAlert_checkboxList
            // 
            this.tbAlert_checkboxList.FormattingEnabled = true;
            this.tbAlert_checkboxList.Location = new System.Drawing.Point(23, 48);
            this.tbAlert_checkboxList.Margin = new System.Windows.Forms.Padding(2);
            this.tbAlert_checkboxList.Name = "tbAlert_checkboxList";
            this.tbAlert_checkboxList.Size = new System.Drawing.Size(269, 140);
            this.tbAlert_checkboxList.TabIndex = 0;
            this.tbAlert_checkboxList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.tbAlert_checkboxList_ItemCheck);
            // 
            // btnGeneral_Help
            // 
            this.btnGeneral_Help.Location = new System.Drawing.Point(266, 334);
            this.btnGeneral_Help.Margin = new System.Windows.Forms.Padding(2);
            this.btnGeneral_Help.Name = "btnGeneral_Help";
            this.btnGeneral_Help.Size = new System.Drawing.Size(60, 21);
            this.btnGeneral_Help.TabIndex = 4;
            this.btnGeneral_Help.Text = "button_help";
            this.btnGeneral_Help.UseVisualStyleBackColor = true;
            this.btnGeneral_Help.Click += new System.EventHandler(this.btnGeneral_Help_Click);
            // 
            // btnGeneral_Apply
            // 
            this.btnGeneral_Apply.Location = new System.Drawing.Point(202, 334);
            this.btnGeneral_Apply.Margin = new System.Windows.Forms.Padding(2);
            this.btnGeneral_Apply.Name = "btnGeneral_Apply";
            this.btnGeneral_Apply.Size = new System.Drawing.Size(60, 21);
            this.btnGeneral_Apply.TabIndex = 3;
            this.btnGeneral_Apply.Text = "button_apply";
            this.btnGeneral_Apply.UseVisualStyleBackColor = true;
            this.btnGeneral_Apply.Click += new System.EventHandler(this.tbGeneral_Apply_Click);
            // 
            // btnGeneral_Cancel
            // 
            this.btnGeneral_Cancel.Location = new System.Drawing.Point(138, 334);
            this.btnGeneral_Cancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnGeneral_Cancel.Name = "btnGeneral_Cancel";
            this.btnGeneral_Cancel.Size = new System.Drawing.Size(60, 21);
            this.btnGeneral_Cancel.TabIndex = 2;
            this.btnGeneral_Cancel.Text = "button_cancel";
            this.btnGeneral_Cancel.UseVisualStyleBackColor = true;
            this.btnGeneral_Cancel.Click += new System.EventHandler(this.tbGeneral_Cancel_Click);
            // 
            // btnGeneral_OK
            // 
            this.btnGeneral_OK.Location = new System.Drawing.Point(74, 334);
            this.btnGeneral_OK.Margin = new System.Windows.Forms.Padding(2);
            this.btnGeneral_OK.Name = "btnGeneral_OK";
            this.btnGeneral_OK.Size = new System.Drawing.Size(60, 21);
            this.btnGeneral_OK.TabIndex = 1;
            this.btnGeneral_OK.Text = "button_ok";
            this.btnGeneral_OK.UseVisualStyleBackColor = true;
            this.btnGeneral_OK.Click += new System.EventHandler(this.btnGeneral_OK_Click);
            // 
            // FormBuddyProfile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(338, 362);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnGeneral_OK);
            this.Controls.Add(this.btnGeneral_Cancel);
            this.Controls.Add(this.btnGeneral_Apply);
            this.Controls.Add(this.btnGeneral_Help);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBuddyProfile";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Text = "i-Buddy Profile";
            this.Load += new System.EventHandler(this.FormBuddyProfile_Load);
            this.tabControl1.ResumeLayout(false);
            this.tbGeneral.ResumeLayout(false);
            this.tbGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tbMotions.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tbIncomingMessage.ResumeLayout(false);
            this.tbIncomingMessage.PerformLayout();
            this.tbIncomingStatus.ResumeLayout(false);
            this.tbIncomingStatus.PerformLayout();
            this.tbFunction.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
