/*
 * A Windows Forms dialog for composing a motion sequence from timed events. The user picks an
 * attribute group, one or more of its attributes, and start and end times in 100 ms steps. Add
 * Event files the event under the track that already holds that group's events and redraws
 * everything through a ComposerGroupBox placed in groupBoxMenu. The ChooseEvent fields record the
 * last chosen event, which Remove deletes. OK writes the working sequence into the profile's list
 * and saves the settings. Form_Load must run first, since it loads the model definition and
 * attribute groups the other handlers read.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using com.talnelin.MotorBuddy.Model;
using com.talnelin.MotorBuddy.Utility;

namespace com.talnelin.MotorBuddy.BuddyManager
{
	public class FormComposer : System.Windows.Forms.Form
	{
        /// <summary>
        /// Starts disabled in InitializeComponent and is disabled again after a successful removal;
        /// nothing in this form enables it.
        /// </summary>
        public System.Windows.Forms.Button frmComposer_buttonRemove;

        #region Attributes
        /// <summary>
        /// Drawing surface for the sequence, created in Form_Load and redrawn after every add or
        /// remove.
        /// </summary>
        private ComposerGroupBox m_cgb = null;
        /// <summary>
        /// Attribute groups of the first motion type of the first model definition; bound to
        /// comboBoxAttributeGroup and null until Form_Load runs.
        /// </summary>
        private List<MotionAttributeGroup> m_attGroupList = null;

        /// <summary>
        /// The sequence handed to the editing constructor; OK uses its Id to find the profile entry
        /// to replace. Stays null for a new sequence.
        /// </summary>
        private MotionSequence m_original_sequence = null;
        /// <summary>
        /// Working sequence that all edits go to; both constructors replace this initial instance.
        /// </summary>
        private MotionSequence m_sequence = new MotionSequence();
        private BuddyModelDef m_model_def = null;
        /// <summary>
        /// Owning profile form; may be null, so Test and the refresh after OK check it first.
        /// </summary>
        private FormBuddyProfile m_form_profile;
        private BuddyProfile m_profile; 

        /// <summary>
        /// The last chosen event, set only through ChooseEvent and reset to -1 and null after a
        /// removal; Remove does nothing while the id array is null.
        /// </summary>
        private int CHOOSEN_EVENT_ATTGROUPID;
        private int[] CHOOSEN_EVENT_ATTIDS;
        private int CHOOSEN_EVENT_START_TIME;
        private int CHOOSEN_EVENT_END_TIME; 
        #endregion

        #region Generated Member Variables
        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelSeqName;
		private System.Windows.Forms.TextBox textBoxSeqName;
		private System.Windows.Forms.GroupBox groupBoxEventConfig;
		private System.Windows.Forms.Button buttonTest;
		private System.Windows.Forms.Button buttonAddEvent;
		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;		
		private System.Windows.Forms.Label labelConfigMotion;
		private System.Windows.Forms.Label labelConfigOption;
		private System.Windows.Forms.Label labelConfigStartTime;
		private System.Windows.Forms.Label labelConfigEndTime;
		private System.Windows.Forms.GroupBox groupBoxMenu;
		private System.Windows.Forms.ComboBox comboBoxAttributeGroup;
		private System.Windows.Forms.ListBox listBoxConfigOption;
		private System.Windows.Forms.ListBox listBoxStartTime;
		private System.Windows.Forms.ListBox listBoxEndTime;
       
        #endregion

        #region Dispose
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.labelSeqName = new System.Windows.Forms.Label();
            this.textBoxSeqName = new System.Windows.Forms.TextBox();
            this.groupBoxEventConfig = new System.Windows.Forms.GroupBox();
            this.frmComposer_buttonRemove = new System.Windows.Forms.Button();
            this.listBoxEndTime = new System.Windows.Forms.ListBox();
            this.listBoxStartTime = new System.Windows.Forms.ListBox();
            this.listBoxConfigOption = new System.Windows.Forms.ListBox();
            this.comboBoxAttributeGroup = new System.Windows.Forms.ComboBox();
            this.labelConfigEndTime = new System.Windows.Forms.Label();
            this.labelConfigStartTime = new System.Windows.Forms.Label();
            this.labelConfigOption = new System.Windows.Forms.Label();
            this.labelConfigMotion = new System.Windows.Forms.Label();
            this.buttonTest = new System.Windows.Forms.Button();
            this.buttonAddEvent = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.groupBoxMenu = new System.Windows.Forms.GroupBox();
            this.groupBoxEventConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelSeqName
            // 
            this.labelSeqName.AutoSize = true;
            this.labelSeqName.Location = new System.Drawing.Point(9, 9);
            this.labelSeqName.Name = "labelSeqName";
            this.labelSeqName.Size = new System.Drawing.Size(49, 17);
            this.labelSeqName.TabIndex = 0;
            this.labelSeqName.Text = "Name:";
            // 
            // textBoxSeqName
            // 
            this.textBoxSeqName.Location = new System.Drawing.Point(64, 6);
            this.textBoxSeqName.Name = "textBoxSeqName";
            this.textBoxSeqName.Size = new System.Drawing.Size(260, 22);
            this.textBoxSeqName.TabIndex = 1;
            // 
            // groupBoxEventConfig
            // 
            this.groupBoxEventConfig.BackColor = System.Drawing.Color.White;
            this.groupBoxEventConfig.Controls.Add(this.frmComposer_buttonRemove);
            this.groupBoxEventConfig.Controls.Add(this.listBoxEndTime);
            this.groupBoxEventConfig.Controls.Add(this.listBoxStartTime);
            this.groupBoxEventConfig.Controls.Add(this.listBoxConfigOption);
            this.groupBoxEventConfig.Controls.Add(this.comboBoxAttributeGroup);
            this.groupBoxEventConfig.Controls.Add(this.labelConfigEndTime);
            this.groupBoxEventConfig.Controls.Add(this.labelConfigStartTime);
            this.groupBoxEventConfig.Controls.Add(this.labelConfigOption);
            this.groupBoxEventConfig.Controls.Add(this.labelConfigMotion);
            this.groupBoxEventConfig.Location = new System.Drawing.Point(12, 401);
            this.groupBoxEventConfig.Name = "groupBoxEventConfig";
            this.groupBoxEventConfig.Size = new System.Drawing.Size(1162, 129);
            this.groupBoxEventConfig.TabIndex = 3;
            this.groupBoxEventConfig.TabStop = false;
            this.groupBoxEventConfig.Text = "Events";
            // 
            // frmComposer_buttonRemove
            // 
            this.frmComposer_buttonRemove.Enabled = false;
            this.frmComposer_buttonRemove.Location = new System.Drawing.Point(1081, 100);
            this.frmComposer_buttonRemove.Name = "frmComposer_buttonRemove";
            this.frmComposer_buttonRemove.Size = new System.Drawing.Size(75, 23);
            this.frmComposer_buttonRemove.TabIndex = 12;
            this.frmComposer_buttonRemove.Text = "Remove";
            this.frmComposer_buttonRemove.UseVisualStyleBackColor = true;
            this.frmComposer_buttonRemove.Click += new System.EventHandler(this.frmComposer_buttonRemove_Click);
            // 
            // listBoxEndTime
            // 
            this.listBoxEndTime.FormattingEnabled = true;
            this.listBoxEndTime.ItemHeight = 16;
            this.listBoxEndTime.Location = new System.Drawing.Point(982, 63);
            this.listBoxEndTime.Name = "listBoxEndTime";
            this.listBoxEndTime.ScrollAlwaysVisible = true;
            this.listBoxEndTime.Size = new System.Drawing.Size(174, 20);
            this.listBoxEndTime.TabIndex = 11;
            // 
            // listBoxStartTime
            // 
            this.listBoxStartTime.FormattingEnabled = true;
            this.listBoxStartTime.ItemHeight = 16;
            this.listBoxStartTime.Location = new System.Drawing.Point(982, 21);
            this.listBoxStartTime.Name = "listBoxStartTime";
            this.listBoxStartTime.ScrollAlwaysVisible = true;
            this.listBoxStartTime.Size = new System.Drawing.Size(174, 20);
            this.listBoxStartTime.TabIndex = 10;
            // 
            // listBoxConfigOption
            // 
            this.listBoxConfigOption.FormattingEnabled = true;
            this.listBoxConfigOption.ItemHeight = 16;
            this.listBoxConfigOption.Location = new System.Drawing.Point(488, 51);
            this.listBoxConfigOption.Name = "listBoxConfigOption";
            this.listBoxConfigOption.ScrollAlwaysVisible = true;
            this.listBoxConfigOption.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listBoxConfigOption.Size = new System.Drawing.Size(220, 52);
            this.listBoxConfigOption.TabIndex = 9;
            // 
            // comboBoxAttributeGroup
            // 
            this.comboBoxAttributeGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAttributeGroup.FormattingEnabled = true;
            this.comboBoxAttributeGroup.Location = new System.Drawing.Point(488, 21);
            this.comboBoxAttributeGroup.Name = "comboBoxAttributeGroup";
            this.comboBoxAttributeGroup.Size = new System.Drawing.Size(220, 24);
            this.comboBoxAttributeGroup.TabIndex = 8;
            this.comboBoxAttributeGroup.SelectedIndexChanged += new System.EventHandler(this.comboBoxAttributeGroup_SelectedIndexChanged);
            // 
            // labelConfigEndTime
            // 
            this.labelConfigEndTime.AutoSize = true;
            this.labelConfigEndTime.Location = new System.Drawing.Point(782, 63);
            this.labelConfigEndTime.Name = "labelConfigEndTime";
            this.labelConfigEndTime.Size = new System.Drawing.Size(119, 17);
            this.labelConfigEndTime.TabIndex = 5;
            this.labelConfigEndTime.Text = "End Time (msec):";
            // 
            // labelConfigStartTime
            // 
            this.labelConfigStartTime.AutoSize = true;
            this.labelConfigStartTime.Location = new System.Drawing.Point(777, 24);
            this.labelConfigStartTime.Name = "labelConfigStartTime";
            this.labelConfigStartTime.Size = new System.Drawing.Size(124, 17);
            this.labelConfigStartTime.TabIndex = 4;
            this.labelConfigStartTime.Text = "Start Time (msec):";
            // 
            // labelConfigOption
            // 
            this.labelConfigOption.AutoSize = true;
            this.labelConfigOption.Location = new System.Drawing.Point(392, 63);
            this.labelConfigOption.Name = "labelConfigOption";
            this.labelConfigOption.Size = new System.Drawing.Size(61, 17);
            this.labelConfigOption.TabIndex = 1;
            this.labelConfigOption.Text = "Options:";
            // 
            // labelConfigMotion
            // 
            this.labelConfigMotion.AutoSize = true;
            this.labelConfigMotion.Location = new System.Drawing.Point(317, 24);
            this.labelConfigMotion.Name = "labelConfigMotion";
            this.labelConfigMotion.Size = new System.Drawing.Size(136, 17);
            this.labelConfigMotion.TabIndex = 0;
            this.labelConfigMotion.Text = "Motions and Effects:";
            // 
            // buttonTest
            // 
            this.buttonTest.Location = new System.Drawing.Point(1093, 536);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Size = new System.Drawing.Size(75, 23);
            this.buttonTest.TabIndex = 4;
            this.buttonTest.Text = "Test";
            this.buttonTest.UseVisualStyleBackColor = true;
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            // 
            // buttonAddEvent
            // 
            this.buttonAddEvent.Location = new System.Drawing.Point(948, 536);
            this.buttonAddEvent.Name = "buttonAddEvent";
            this.buttonAddEvent.Size = new System.Drawing.Size(106, 23);
            this.buttonAddEvent.TabIndex = 5;
            this.buttonAddEvent.Text = "Add Event";
            this.buttonAddEvent.UseVisualStyleBackColor = true;
            this.buttonAddEvent.Click += new System.EventHandler(this.buttonAddEvent_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(1093, 563);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 6;
            this.buttonHelp.Text = "Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(979, 563);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(862, 563);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 8;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // groupBoxMenu
            // 
            this.groupBoxMenu.BackColor = System.Drawing.Color.White;
            this.groupBoxMenu.Location = new System.Drawing.Point(12, 34);
            this.groupBoxMenu.Name = "groupBoxMenu";
            this.groupBoxMenu.Size = new System.Drawing.Size(1162, 361);
            this.groupBoxMenu.TabIndex = 9;
            this.groupBoxMenu.TabStop = false;
            // 
            // FormComposer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1186, 598);
            this.Controls.Add(this.groupBoxMenu);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonAddEvent);
            this.Controls.Add(this.buttonTest);
            this.Controls.Add(this.groupBoxEventConfig);
            this.Controls.Add(this.textBoxSeqName);
            this.Controls.Add(this.labelSeqName);
            this.DoubleBuffered = true;
            this.Name = "FormComposer";
            this.Text = "FormComposer";
            this.Load += new System.EventHandler(this.Form_Load);
            this.groupBoxEventConfig.ResumeLayout(false);
            this.groupBoxEventConfig.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        } 
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for a new sequence; the profile form stays null, so Test does nothing and OK
        /// skips the refresh.
        /// </summary>
        public FormComposer(BuddyProfile profile)
		{
			m_original_sequence = null;
			InitializeComponent();
            m_sequence = new MotionSequence();
            m_profile = profile;
		}

		/// <summary>
		/// Editing constructor: edits go to a clone, and the passed sequence is kept so OK can
		/// locate its entry by Id. seq must not be null.
		/// </summary>
		public FormComposer(BuddyProfile profile, FormBuddyProfile form_profile, MotionSequence seq)
		{
			InitializeComponent();
			m_sequence = (MotionSequence) seq.Clone();
			m_original_sequence = seq;            
            textBoxSeqName.Text = m_sequence.Name;
            m_form_profile = form_profile;
            m_profile = profile;
        } 
        #endregion

        #region Events

        #region formcomposer_events

        public void Form_Load(object sender, EventArgs eArgs)
        {
            #region Initialization
            List<BuddyModelDef> models = ConfigurationLoader.GetBuddySettings().BuddyModelDefinitions;                  
            // Only the first model definition is used; an empty list throws here.
            m_model_def = models[0];
            m_attGroupList = m_model_def.MotionTypeDefList[0].AttributeGroupList;
            #endregion
            m_cgb = new ComposerGroupBox(m_attGroupList,  groupBoxMenu.Height, groupBoxMenu.Width, this, m_model_def);           
            m_cgb.Parent = groupBoxMenu;            
          
            #region Update GUI
            this.comboBoxAttributeGroup.DisplayMember = "name";
            this.comboBoxAttributeGroup.ValueMember = "id";
            this.comboBoxAttributeGroup.DataSource = m_attGroupList;
            // Selecting the first group makes the combo handler bind that group's attributes to
            // listBoxConfigOption; an empty group list throws here.
            this.comboBoxAttributeGroup.SelectedIndex = 0;
            this.InitTimeValues();
            
            // When editing, this shows the events already in the cloned sequence.
            this.m_cgb.DrawSequence(m_sequence);
            this.Icon = (System.Drawing.Icon)ResourceUtility.RM.GetObject("buddy_icon");
            #endregion
            
        } 

        #region updateEventConfig
        /// <summary>
        /// Mirrors an existing event into the controls. Selecting the group's index runs the combo
        /// handler, which rebinds the options list to that group's attributes. The options whose Id
        /// is in attIds are then selected and the rest cleared. If no group has attgroupId, nothing
        /// changes.
        /// </summary>
        public void UpdateEventGroupBox(int attgroupId, int[] attIds, int startTime, int endTime)
        {
            // update the attribute group combobox
            for (int i = 0; i < m_attGroupList.Count; i++)
            {
                if (m_attGroupList[i].Id == attgroupId)
                { // if found
                    this.comboBoxAttributeGroup.SelectedIndex = i;

                    // update the attribute items
                    for (int k = 0; k < this.listBoxConfigOption.Items.Count; k++)
                    {
                        MotionAttribute ma = (MotionAttribute)this.listBoxConfigOption.Items[k];
                        bool foundItem = false;
                        for (int j = 0; j < attIds.Length; j++)
                        {
                            if (attIds[j] == ma.Id)
                            {
                                // Runs once per matching option with the same arguments, so the
                                // stored event is set as if once; if no option matches, the stored
                                // event is left as it was.
                                this.ChooseEvent(attgroupId, attIds, startTime, endTime);
                                foundItem = true;
                                break;
                            }
                        }
                        // Works per item because the list uses MultiSimple selection.
                        this.listBoxConfigOption.SetSelected(k, foundItem);
                    }

                    // The list items are boxed ints from InitTimeValues, so a value such as 300 is
                    // matched by equality.
                    this.listBoxStartTime.SelectedItem = startTime;
                    this.listBoxEndTime.SelectedItem = endTime;
                    return;
                }
            }
        }

        private void ChooseEvent(int attgroupId, int[] attIds, int startTime, int endTime)
        {
            this.CHOOSEN_EVENT_ATTGROUPID = attgroupId;
            this.CHOOSEN_EVENT_ATTIDS = attIds;
            this.CHOOSEN_EVENT_START_TIME = startTime;
            this.CHOOSEN_EVENT_END_TIME = endTime;
        }
        #endregion

        #region getMotionTrack
        /*
        return the track in the m_sequence that contains the events 
        with specified attribute groups. If not found, return a new empty track.
        */
        MotionTrack GetMotionTrackByAttributeGroup(int attGroupId)
        {
            // Finds the track by its events' contents: each attribute id is resolved through the
            // model definition, and the first attribute whose parent group matches decides. The
            // fresh track returned when nothing matches is not part of the sequence yet, so the
            // caller must add it.
            foreach (MotionTrack mt in this.m_sequence.TrackList)
            {
                foreach (MotionEvent me in mt.EventList)
                {
                    foreach (int prop in me.AttributeIdList)
                    {                        
                        MotionAttribute ma = m_model_def.GetMotionAttribute(prop);
                        if (ma.ParentAttributeGroup.Id == attGroupId)
                        { // if found, return the corresponding track
                            return mt;
                        }
                    }
                }
            }
            // not found
            return new MotionTrack();
        }
        #endregion

        #endregion

        #region controlbox_events

        #region addevent

        private void buttonAddEvent_Click(object sender, System.EventArgs e)
        {
            int start_time = 0;
            int end_time = 0;
            try
            {
                start_time = int.Parse(listBoxStartTime.SelectedItem.ToString());
                end_time = int.Parse(listBoxEndTime.SelectedItem.ToString());
            }
            catch (FormatException)
            {
                MessageBox.Show("End time or Start time must be integer", "Problem!");
                return;
            }


            // Equal times are rejected too: start 500 with end 500 is refused.
            if (end_time <= start_time)
            { // check time validation
                MessageBox.Show("End time cannot be less than Start time", "Problem!");
                return;
            }

            if (this.listBoxConfigOption.SelectedItems.Count > 0)
            { // if items are selected from the listbox
                // SelectedValue is the group's id because ValueMember is "id".
                int attgroupId = (int)this.comboBoxAttributeGroup.SelectedValue;

                List<MotionAttribute> mas = new List<MotionAttribute>();
                foreach (MotionAttribute ma in this.listBoxConfigOption.SelectedItems)
                {
                    mas.Add(ma);
                }

                MotionTrack mt = this.GetMotionTrackByAttributeGroup(attgroupId);
                {
                    // check whether the new event can be overlapped
                    bool isOverlapped = false;
                    foreach (MotionEvent me in mt.EventList)
                    {
                        // Since end is greater than start here, this reduces to end > existing
                        // start and start < existing end. Against an event from 1000 to 2000, the
                        // span 500–1500 overlaps, while 2000–3000 and 0–1000 only touch its ends
                        // and are allowed.
                        if ((start_time >= me.StartTime || end_time > me.StartTime)
                            && (start_time < me.EndTime || end_time <= me.EndTime))
                        {
                            isOverlapped = true;
                            break;
                        }
                    }
                    if (!isOverlapped)
                    {
                        MotionEvent me = new MotionEvent();
                        int[] tmpIds = new int[mas.Count];
                        for (int i = 0; i < mas.Count; i++)
                        {
                            MotionAttribute ma = mas[i];
                            me.AttributeIdList.Add(ma.Id);
                            tmpIds[i] = ma.Id;
                        }

                        me.StartTime = start_time;
                        me.EndTime = end_time;
                        // The new event becomes the chosen one, so Remove targets it next.
                        this.ChooseEvent(attgroupId, tmpIds, start_time, end_time);

                        mt.EventList.Add(me);
                        // The track from GetMotionTrackByAttributeGroup may already belong to the
                        // sequence; this adds a new one only once.
                        if (!this.m_sequence.TrackList.Contains(mt))
                        {
                            this.m_sequence.TrackList.Add(mt);
                        }
                        this.m_cgb.DrawSequence(this.m_sequence);

                        return;
                    }
                    else
                    {
                        MessageBox.Show("The given event cannot be overlapped!", "Event Overlap");
                        return;
                    }
                }

            }
            // otherwise;;;

            MessageBox.Show("Select at least one attribute!", "No selection");
        }

        #endregion

        #region comboboxAttributeGroup_changed
        /// <summary>
        /// Rebinds the options list to the selected group's attributes.
        /// </summary>
        private void comboBoxAttributeGroup_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int attGroupId = (int)this.comboBoxAttributeGroup.SelectedValue;
            foreach (MotionAttributeGroup att in m_attGroupList)
            {
                if (att.Id == attGroupId)
                {
                    if (att.AttributeList.Count == 0)
                    {
                        // The data source must be cleared before Items.Clear, because WinForms
                        // refuses to modify Items while a DataSource is set.
                        this.listBoxConfigOption.DataSource = null;
                        this.listBoxConfigOption.Items.Clear();
                    }
                    else
                    {
                        this.listBoxConfigOption.DataSource = att.AttributeList;
                        // Shows each attribute's name and uses its id as the value.
                        this.listBoxConfigOption.DisplayMember = "name";
                        this.listBoxConfigOption.ValueMember = "id";
                    }
                    break;
                }
            }
        }
        #endregion

        #region Buttons
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void buttonTest_Click(object sender, System.EventArgs e)
        {
            if (m_form_profile != null && m_form_profile.m_controller != null)
            {
                // Sends the unsaved working sequence, so the user can try it before pressing OK.
                m_form_profile.m_controller.ExecTestSequence(m_sequence);
            }
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // check whether the name is valid
            string name = textBoxSeqName.Text;
            // A name of only spaces counts as empty.
            if ("".Equals(name.Trim()))
            {
                MessageBox.Show("Sequence Name cannot be empty!");
                return;
            }

            m_sequence.Name = textBoxSeqName.Text;

            BuddySettings buddySettings = ConfigurationLoader.GetBuddySettings();
            // An Id of zero or less is treated as new and appended. Otherwise the profile entry
            // with the original's Id is replaced; if no entry has that Id, the sequence is not
            // added.
            if (this.m_sequence.Id <= 0)
            { // if a new sequence
                this.m_profile.MotionSequenceList.Add(m_sequence);
            }
            else
            { // replace the original
                for (int i = 0; i < this.m_profile.MotionSequenceList.Count; i++)
                {
                    MotionSequence ms = this.m_profile.MotionSequenceList[i];
                    if (ms.Id == this.m_original_sequence.Id)
                    { // replace
                        this.m_profile.MotionSequenceList[i] = m_sequence;
                        break;
                    }
                }
            }

            ConfigurationLoader.SaveBuddyProfiles(buddySettings);
            if (m_form_profile != null)
            {
                // Refreshes the owning profile form after the save.
                m_form_profile.LoadMessage();
                m_form_profile.LoadStatus();
            }
            this.Close();
        }
        #endregion

        #region Removebutton
        /// <summary>
        /// Finds the chosen event by exact start and end times. It counts how many of the event's
        /// attribute ids are in the chosen set and removes the event when that count equals the
        /// chosen set's size. With chosen ids {3,5}, events with ids {3,5} and {3,5,7} both give a
        /// count of 2 and qualify, but {3} gives 1 and does not.
        /// </summary>
        private void frmComposer_buttonRemove_Click(object sender, System.EventArgs e)
        {
            if (this.CHOOSEN_EVENT_ATTIDS == null)
                return;

            DialogResult result = MessageBox.Show(
                "Are you sure you want to remove the event?",
                "Remove Event",
                MessageBoxButtons.YesNoCancel);
            // Only Yes removes; No and Cancel both leave the sequence as is.
            if (result == DialogResult.Yes)
            {
                foreach (MotionTrack mt in this.m_sequence.TrackList)
                {
                    foreach (MotionEvent me in mt.EventList)
                    {
                        if (me.StartTime == this.CHOOSEN_EVENT_START_TIME
                            && me.EndTime == this.CHOOSEN_EVENT_END_TIME)
                        {
                            int count = 0;
                            foreach (int attId in me.AttributeIdList)
                            {
                                bool isContained = false;
                                foreach (int cid in this.CHOOSEN_EVENT_ATTIDS)
                                {
                                    if (cid == attId)
                                    {
                                        isContained = true;
                                        break;
                                    }
                                }
                                if (isContained)
                                {
                                    count++;
                                }
                            }

                            if (count == this.CHOOSEN_EVENT_ATTIDS.Length)
                            {
                                // Returning right after this edit keeps the foreach loops from
                                // enumerating collections that were just modified.
                                mt.EventList.Remove(me);
                                if (mt.EventList.Count == 0)
                                {
                                    // A track left without events is dropped from the sequence.
                                    m_sequence.TrackList.Remove(mt);
                                }

                                this.CHOOSEN_EVENT_ATTGROUPID = -1;
                                this.CHOOSEN_EVENT_ATTIDS = null;
                                this.CHOOSEN_EVENT_END_TIME = -1;
                                this.CHOOSEN_EVENT_START_TIME = -1;
                                this.frmComposer_buttonRemove.Enabled = false;

                                this.m_cgb.DrawSequence(this.m_sequence);
                                return;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #endregion
        #region otherevents
        /// <summary>
        /// Builds 101 values, 0 to 10000 in steps of 100, for each list. Separate lists keep the
        /// two list boxes from sharing one binding position, which would tie their selections
        /// together.
        /// </summary>
        void InitTimeValues()
        {
            List<int> startTimes = new List<int>();
            List<int> endTimes = new List<int>();

            for (int i = 0; i < 10001; i += 100)
            {
                startTimes.Add(i);
                endTimes.Add(i);
            }

            this.listBoxStartTime.DataSource = startTimes;
            this.listBoxEndTime.DataSource = endTimes;
        }
        #endregion
        #endregion
    }
}
