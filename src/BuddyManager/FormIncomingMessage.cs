using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using com.talnelin.MotorBuddy.Model;
using com.talnelin.MotorBuddy.Utility;

namespace com.talnelin.MotorBuddy.BuddyManager
{
    /// <summary>
    /// Adds a message text and the effect that the buddy plays when a message holds it
    /// </summary>
    public class FormIncomingMessage : Form
    {
        private Label m_labelMessage;
        private TextBox m_textBoxMessage;
        private Label m_labelEffect;
        private ComboBox m_comboBoxEffect;
        private Button m_buttonOK;
        private Button m_buttonCancel;

        private BuddyProfile m_profile;
        private FormBuddyProfile m_formProfile;
        private List<MotionSequence> m_effects;

        /// <summary>
        /// Creates the dialog for the profile being edited in the profile dialog
        /// </summary>
        /// <param name="profile">The profile that gets the new mapping</param>
        /// <param name="formProfile">The profile dialog, refreshed after OK</param>
        public FormIncomingMessage(BuddyProfile profile, FormBuddyProfile formProfile)
        {
            m_profile = profile;
            m_formProfile = formProfile;
            InitializeComponent();

            m_effects = profile.GetMotionSequenceList(MotionSequenceType.EFFECT);
            m_comboBoxEffect.DataSource = m_effects.ConvertAll(sequence => ResourceUtility.RM.GetString(sequence.Name));
        }

        private void InitializeComponent()
        {
            m_labelMessage = new Label();
            m_textBoxMessage = new TextBox();
            m_labelEffect = new Label();
            m_comboBoxEffect = new ComboBox();
            m_buttonOK = new Button();
            m_buttonCancel = new Button();
            SuspendLayout();

            m_labelMessage.AutoSize = true;
            m_labelMessage.Location = new Point(12, 15);
            m_labelMessage.Text = ResourceUtility.RM.GetString("display_message");

            m_textBoxMessage.Location = new Point(140, 12);
            m_textBoxMessage.Size = new Size(200, 22);

            m_labelEffect.AutoSize = true;
            m_labelEffect.Location = new Point(12, 48);
            m_labelEffect.Text = ResourceUtility.RM.GetString("display_message_emotion");

            m_comboBoxEffect.DropDownStyle = ComboBoxStyle.DropDownList;
            m_comboBoxEffect.Location = new Point(140, 45);
            m_comboBoxEffect.Size = new Size(200, 24);

            m_buttonOK.Location = new Point(184, 84);
            m_buttonOK.Size = new Size(75, 25);
            m_buttonOK.Text = ResourceUtility.RM.GetString("button_ok");
            m_buttonOK.Click += new EventHandler(buttonOK_Click);

            m_buttonCancel.Location = new Point(265, 84);
            m_buttonCancel.Size = new Size(75, 25);
            m_buttonCancel.Text = ResourceUtility.RM.GetString("button_cancel");
            m_buttonCancel.Click += new EventHandler(buttonCancel_Click);

            AcceptButton = m_buttonOK;
            CancelButton = m_buttonCancel;
            ClientSize = new Size(352, 121);
            Controls.Add(m_labelMessage);
            Controls.Add(m_textBoxMessage);
            Controls.Add(m_labelEffect);
            Controls.Add(m_comboBoxEffect);
            Controls.Add(m_buttonOK);
            Controls.Add(m_buttonCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = ResourceUtility.RM.GetString("formincomingmessage_title");
            Icon = (Icon)ResourceUtility.RM.GetObject("buddy_icon");
            ResumeLayout(false);
            PerformLayout();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string text = m_textBoxMessage.Text;
            if (text.Trim().Length == 0)
            {
                MessageBox.Show(
                    ResourceUtility.RM.GetString("validate_message"),
                    ResourceUtility.RM.GetString("title_warning"));
                return;
            }

            m_profile.MessageMappings.MappingTable[text] = m_effects[m_comboBoxEffect.SelectedIndex].Id;
            m_formProfile.LoadMessage();
            m_formProfile.IsMsgMappingNew = true;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
