using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using com.talnelin.MotorBuddy.LibHID;
using com.talnelin.MotorBuddy.Model;
using System.Resources;
using com.talnelin.MotorBuddy.Utility;

namespace com.talnelin.MotorBuddy.BuddyManager
{
   public class FormDetect : Form
   {
      private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
      private const int DBT_DEVNODES_CHANGED = 0x0007;

      private static IMProtocol m_protocol;
      private BuddySettings m_settings;
      private string m_vid, m_pid, m_deviceId;
      private BuddyProfile m_setupProfile, m_defaultProfile;

      private DeviceController m_tempDeviceController;

      private System.ComponentModel.IContainer components = null;
      private com.talnelin.MotorBuddy.Gui.Wizard.Wizard wizardDetect;
      private com.talnelin.MotorBuddy.Gui.Wizard.WizardPage wizardPage_detect;
      private com.talnelin.MotorBuddy.Gui.Wizard.WizardPage wizardPage_setup;
      private com.talnelin.MotorBuddy.Gui.Wizard.WizardPage wizardPage_finish;
      private com.talnelin.MotorBuddy.Gui.Wizard.InfoPage infoPage_detect;
      private com.talnelin.MotorBuddy.Gui.Wizard.InfoPage infoPage_finish;
      private com.talnelin.MotorBuddy.Gui.Wizard.Header header_setup;
      private System.Windows.Forms.Button btn_test;
      private System.Windows.Forms.Panel groupBox_setup;
      private System.Windows.Forms.TextBox tbGeneral_Account;
      private System.Windows.Forms.Label lbl_buddytype;
      private System.Windows.Forms.Label lbl_accounttype;
      private System.Windows.Forms.ComboBox tbGeneral_buddyType;
      private System.Windows.Forms.PictureBox pictureBox1;
      private System.Windows.Forms.Label lblsetupmsg;
      private System.Windows.Forms.Label lblModel;
      private System.Windows.Forms.CheckBox tbGeneral_AllMessageAlert;

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose( bool disposing )
      {
         if ( disposing && ( components != null ) )
         {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         ComponentResourceManager resources = new ComponentResourceManager( typeof( FormDetect ) );
         this.wizardDetect = new com.talnelin.MotorBuddy.Gui.Wizard.Wizard();
         this.wizardPage_setup = new com.talnelin.MotorBuddy.Gui.Wizard.WizardPage();
         this.groupBox_setup = new System.Windows.Forms.Panel();
         this.tbGeneral_AllMessageAlert = new System.Windows.Forms.CheckBox();
         this.lblModel = new System.Windows.Forms.Label();
         this.lblsetupmsg = new System.Windows.Forms.Label();
         this.pictureBox1 = new System.Windows.Forms.PictureBox();
         this.tbGeneral_Account = new System.Windows.Forms.TextBox();
         this.lbl_buddytype = new System.Windows.Forms.Label();
         this.lbl_accounttype = new System.Windows.Forms.Label();
         this.tbGeneral_buddyType = new System.Windows.Forms.ComboBox();
         this.btn_test = new System.Windows.Forms.Button();
         this.header_setup = new com.talnelin.MotorBuddy.Gui.Wizard.Header();
         this.wizardPage_detect = new com.talnelin.MotorBuddy.Gui.Wizard.WizardPage();
         this.infoPage_detect = new com.talnelin.MotorBuddy.Gui.Wizard.InfoPage();
         this.wizardPage_finish = new com.talnelin.MotorBuddy.Gui.Wizard.WizardPage();
         this.infoPage_finish = new com.talnelin.MotorBuddy.Gui.Wizard.InfoPage();
         this.wizardDetect.SuspendLayout();
         this.wizardPage_setup.SuspendLayout();
         this.groupBox_setup.SuspendLayout();
         ( (System.ComponentModel.ISupportInitialize)( this.pictureBox1 ) ).BeginInit();
         this.wizardPage_detect.SuspendLayout();
         this.wizardPage_finish.SuspendLayout();
         this.SuspendLayout();
         // 
         // wizardDetect
         // 
         this.wizardDetect.Controls.Add( this.wizardPage_detect );
         this.wizardDetect.Controls.Add( this.wizardPage_setup );
         this.wizardDetect.Controls.Add( this.wizardPage_finish );
         this.wizardDetect.Dock = System.Windows.Forms.DockStyle.Fill;
         this.wizardDetect.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
         this.wizardDetect.Location = new System.Drawing.Point( 0, 0 );
         this.wizardDetect.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
         this.wizardDetect.Name = "wizardDetect";
         this.wizardDetect.Pages.AddRange( new com.talnelin.MotorBuddy.Gui.Wizard.WizardPage[] {
            this.wizardPage_detect,
            this.wizardPage_setup,
            this.wizardPage_finish} );
         this.wizardDetect.Size = new System.Drawing.Size( 416, 342 );
         this.wizardDetect.TabIndex = 0;
         this.wizardDetect.CloseFromCancel += new System.ComponentModel.CancelEventHandler( this.wizardDetect_CloseFromCancel );
         // 
         // wizardPage_setup
         // 
         this.wizardPage_setup.Controls.Add( this.groupBox_setup );
         this.wizardPage_setup.Controls.Add( this.header_setup );
         this.wizardPage_setup.Dock = System.Windows.Forms.DockStyle.Fill;
         this.wizardPage_setup.IsFinishPage = false;
         this.wizardPage_setup.Location = new System.Drawing.Point( 0, 0 );
         this.wizardPage_setup.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
         this.wizardPage_setup.Name = "wizardPage_setup";
         this.wizardPage_setup.Size = new System.Drawing.Size( 416, 294 );
         this.wizardPage_setup.TabIndex = 2;
         this.wizardPage_setup.CloseFromNext += new com.talnelin.MotorBuddy.Gui.Wizard.PageEventHandler( this.wizardPage_setup_CloseFromNext );
         this.wizardPage_setup.CloseFromBack += new com.talnelin.MotorBuddy.Gui.Wizard.PageEventHandler( this.wizardPage_setup_CloseFromBack );
         // 
         // groupBox_setup
         // 
         this.groupBox_setup.Controls.Add( this.tbGeneral_AllMessageAlert );
         this.groupBox_setup.Controls.Add( this.lblModel );
         this.groupBox_setup.Controls.Add( this.lblsetupmsg );
         this.groupBox_setup.Controls.Add( this.pictureBox1 );
         this.groupBox_setup.Controls.Add( this.tbGeneral_Account );
         this.groupBox_setup.Controls.Add( this.lbl_buddytype );
         this.groupBox_setup.Controls.Add( this.lbl_accounttype );
         this.groupBox_setup.Controls.Add( this.tbGeneral_buddyType );
         this.groupBox_setup.Controls.Add( this.btn_test );
         this.groupBox_setup.Dock = System.Windows.Forms.DockStyle.Fill;
         this.groupBox_setup.Location = new System.Drawing.Point( 0, 48 );
         this.groupBox_setup.Margin = new System.Windows.Forms.Padding( 2 );
         this.groupBox_setup.Name = "groupBox_setup";
         this.groupBox_setup.Padding = new System.Windows.Forms.Padding( 2 );
         this.groupBox_setup.Size = new System.Drawing.Size( 416, 246 );
         this.groupBox_setup.TabIndex = 2;
         // 
         // tbGeneral_AllMessageAlert
         // 
         this.tbGeneral_AllMessageAlert.AutoSize = true;
         this.tbGeneral_AllMessageAlert.Location = new System.Drawing.Point( 215, 212 );
         this.tbGeneral_AllMessageAlert.Name = "tbGeneral_AllMessageAlert";
         this.tbGeneral_AllMessageAlert.Size = new System.Drawing.Size( 101, 17 );
         this.tbGeneral_AllMessageAlert.TabIndex = 15;
         this.tbGeneral_AllMessageAlert.Text = "Any Account ID";
         this.tbGeneral_AllMessageAlert.UseVisualStyleBackColor = true;
         this.tbGeneral_AllMessageAlert.CheckedChanged += new System.EventHandler( this.tbGeneral_AllMessageAlert_CheckedChanged );
         // 
         // lblModel
         // 
         this.lblModel.AutoSize = true;
         this.lblModel.Location = new System.Drawing.Point( 134, 36 );
         this.lblModel.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
         this.lblModel.Name = "lblModel";
         this.lblModel.Size = new System.Drawing.Size( 35, 13 );
         this.lblModel.TabIndex = 14;
         this.lblModel.Text = "label1";
         // 
         // lblsetupmsg
         // 
         this.lblsetupmsg.AutoSize = true;
         this.lblsetupmsg.Location = new System.Drawing.Point( 30, 9 );
         this.lblsetupmsg.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
         this.lblsetupmsg.Name = "lblsetupmsg";
         this.lblsetupmsg.Size = new System.Drawing.Size( 35, 13 );
         this.lblsetupmsg.TabIndex = 13;
         this.lblsetupmsg.Text = "label1";
         // 
         // pictureBox1
         // 
         this.pictureBox1.Location = new System.Drawing.Point( 136, 51 );
         this.pictureBox1.Margin = new System.Windows.Forms.Padding( 2 );
         this.pictureBox1.Name = "pictureBox1";
         this.pictureBox1.Size = new System.Drawing.Size( 117, 108 );
         this.pictureBox1.TabIndex = 12;
         this.pictureBox1.TabStop = false;
         // 
         // tbGeneral_Account
         // 
         this.tbGeneral_Account.Location = new System.Drawing.Point( 136, 188 );
         this.tbGeneral_Account.Margin = new System.Windows.Forms.Padding( 2 );
         this.tbGeneral_Account.Name = "tbGeneral_Account";
         this.tbGeneral_Account.Size = new System.Drawing.Size( 180, 21 );
         this.tbGeneral_Account.TabIndex = 11;
         // 
         // lbl_buddytype
         // 
         this.lbl_buddytype.AutoSize = true;
         this.lbl_buddytype.Location = new System.Drawing.Point( 42, 169 );
         this.lbl_buddytype.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
         this.lbl_buddytype.Name = "lbl_buddytype";
         this.lbl_buddytype.Size = new System.Drawing.Size( 98, 13 );
         this.lbl_buddytype.TabIndex = 10;
         this.lbl_buddytype.Text = "display_buddytype";
         // 
         // lbl_accounttype
         // 
         this.lbl_accounttype.AutoSize = true;
         this.lbl_accounttype.Location = new System.Drawing.Point( 42, 188 );
         this.lbl_accounttype.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
         this.lbl_accounttype.Name = "lbl_accounttype";
         this.lbl_accounttype.Size = new System.Drawing.Size( 92, 13 );
         this.lbl_accounttype.TabIndex = 9;
         this.lbl_accounttype.Text = "display_accountid";
         // 
         // tbGeneral_buddyType
         // 
         this.tbGeneral_buddyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.tbGeneral_buddyType.FormattingEnabled = true;
         this.tbGeneral_buddyType.Location = new System.Drawing.Point( 136, 166 );
         this.tbGeneral_buddyType.Margin = new System.Windows.Forms.Padding( 2 );
         this.tbGeneral_buddyType.Name = "tbGeneral_buddyType";
         this.tbGeneral_buddyType.Size = new System.Drawing.Size( 180, 21 );
         this.tbGeneral_buddyType.TabIndex = 8;
         // 
         // btn_test
         // 
         this.btn_test.Location = new System.Drawing.Point( 327, 219 );
         this.btn_test.Margin = new System.Windows.Forms.Padding( 2 );
         this.btn_test.Name = "btn_test";
         this.btn_test.Size = new System.Drawing.Size( 79, 21 );
         this.btn_test.TabIndex = 1;
         this.btn_test.Text = "Test";
         this.btn_test.UseVisualStyleBackColor = true;
         this.btn_test.Click += new System.EventHandler( this.btn_test_Click );
         // 
         // header_setup
         // 
         this.header_setup.BackColor = System.Drawing.SystemColors.Control;
         this.header_setup.CausesValidation = false;
         this.header_setup.Description = "Please setup the profile to carry on";
         this.header_setup.Dock = System.Windows.Forms.DockStyle.Top;
         this.header_setup.Image = ( (System.Drawing.Image)( resources.GetObject( "header_setup.Image" ) ) );
         this.header_setup.Location = new System.Drawing.Point( 0, 0 );
         this.header_setup.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
         this.header_setup.Name = "header_setup";
         this.header_setup.Size = new System.Drawing.Size( 416, 48 );
         this.header_setup.TabIndex = 0;
         this.header_setup.Title = "Setup i-buddy Profile";
         // 
         // wizardPage_detect
         // 
         this.wizardPage_detect.Controls.Add( this.infoPage_detect );
         this.wizardPage_detect.Dock = System.Windows.Forms.DockStyle.Fill;
         this.wizardPage_detect.IsFinishPage = false;
         this.wizardPage_detect.Location = new System.Drawing.Point( 0, 0 );
         this.wizardPage_detect.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
         this.wizardPage_detect.Name = "wizardPage_detect";
         this.wizardPage_detect.Size = new System.Drawing.Size( 416, 294 );
         this.wizardPage_detect.TabIndex = 1;
         // 
         // infoPage_detect
         // 
         this.infoPage_detect.BackColor = System.Drawing.Color.White;
         this.infoPage_detect.Dock = System.Windows.Forms.DockStyle.Fill;
         this.infoPage_detect.Image = ( (System.Drawing.Image)( resources.GetObject( "infoPage_detect.Image" ) ) );
         this.infoPage_detect.Location = new System.Drawing.Point( 0, 0 );
         this.infoPage_detect.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
         this.infoPage_detect.Name = "infoPage_detect";
         this.infoPage_detect.PageText = "This wizard will help you to setup an i-buddy through the following step";
         this.infoPage_detect.PageTitle = "Welcome to the i-buddy setup Page";
         this.infoPage_detect.Size = new System.Drawing.Size( 416, 294 );
         this.infoPage_detect.TabIndex = 0;
         // 
         // wizardPage_finish
         // 
         this.wizardPage_finish.Controls.Add( this.infoPage_finish );
         this.wizardPage_finish.Dock = System.Windows.Forms.DockStyle.Fill;
         this.wizardPage_finish.IsFinishPage = false;
         this.wizardPage_finish.Location = new System.Drawing.Point( 0, 0 );
         this.wizardPage_finish.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
         this.wizardPage_finish.Name = "wizardPage_finish";
         this.wizardPage_finish.Size = new System.Drawing.Size( 416, 294 );
         this.wizardPage_finish.TabIndex = 3;
         this.wizardPage_finish.CloseFromNext += new com.talnelin.MotorBuddy.Gui.Wizard.PageEventHandler( this.wizardPage_finish_CloseFromNext );
         // 
         // infoPage_finish
         // 
         this.infoPage_finish.BackColor = System.Drawing.Color.White;
         this.infoPage_finish.Dock = System.Windows.Forms.DockStyle.Fill;
         this.infoPage_finish.Image = ( (System.Drawing.Image)( resources.GetObject( "infoPage_finish.Image" ) ) );
         this.infoPage_finish.Location = new System.Drawing.Point( 0, 0 );
         this.infoPage_finish.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
         this.infoPage_finish.Name = "infoPage_finish";
         this.infoPage_finish.PageText = "Finish the i-buddy setup";
         this.infoPage_finish.PageTitle = "Congradulations!";
         this.infoPage_finish.Size = new System.Drawing.Size( 416, 294 );
         this.infoPage_finish.TabIndex = 0;
         // 
         // FormDetect
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size( 416, 342 );
         this.Controls.Add( this.wizardDetect );
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
         this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
         this.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "FormDetect";
         this.Text = "FormDetect";
         this.Load += new System.EventHandler( this.FormDetect_Load );
         this.wizardDetect.ResumeLayout( false );
         this.wizardPage_setup.ResumeLayout( false );
         this.groupBox_setup.ResumeLayout( false );
         this.groupBox_setup.PerformLayout();
         ( (System.ComponentModel.ISupportInitialize)( this.pictureBox1 ) ).EndInit();
         this.wizardPage_detect.ResumeLayout( false );
         this.wizardPage_finish.ResumeLayout( false );
         this.ResumeLayout( false );

      }
            
      #endregion

      /// <summary>
      /// Constructor for form detect
      /// </summary>
      public FormDetect()
      {
         InitializeComponent();
      }

      public FormDetect( BuddySettings settings, string vid, string pid, string deviceId )
         : this()
      {
         IList buddyTypeList = new ArrayList();
         buddyTypeList.Add( IMProtocolName.GetName( IMProtocol.IbuddyAlert ) );
         tbGeneral_buddyType.DataSource = buddyTypeList;
         tbGeneral_Account.SelectionStart = 0;
         m_settings = settings;
         m_vid = vid;
         m_pid = pid;
         m_deviceId = deviceId;
         BuddyDevice device = BuddyDevice.GetBuddy( m_deviceId );
         this.m_defaultProfile = settings.LoadDefaultProfile( vid, pid );
         m_tempDeviceController = new DeviceController( device, m_defaultProfile );
      }

      private void FormDetect_Load( object sender, EventArgs e )
      {
         lbl_buddytype.Text = ResourceUtility.RM.GetString( "display_buddytype" );
         lbl_accounttype.Text = ResourceUtility.RM.GetString( "display_accountid" );
         this.Text = ResourceUtility.RM.GetString( "formdetect" );
         this.infoPage_detect.PageText = ResourceUtility.RM.GetString( "infopage_detect_text" );
         this.infoPage_detect.PageTitle = ResourceUtility.RM.GetString( "infopage_detect_title" );
         this.btn_test.Text = ResourceUtility.RM.GetString( "button_test" );
         this.header_setup.Title = ResourceUtility.RM.GetString( "header_setup_title" );
         this.lblsetupmsg.Text = ResourceUtility.RM.GetString( "header_setup_desc" );
         this.pictureBox1.Image = m_defaultProfile.BuddyModelDef.Picture;
         this.lblModel.Text = m_defaultProfile.ModelId;
         this.header_setup.Description = "";
         this.infoPage_finish.PageText = ResourceUtility.RM.GetString( "infopage_finish_text" );
         this.infoPage_finish.PageTitle = ResourceUtility.RM.GetString( "infopage_finish_title" );
         this.tbGeneral_AllMessageAlert.Text = ResourceUtility.RM.GetString( "display_all_message_alert" );
         this.Icon = (System.Drawing.Icon)ResourceUtility.RM.GetObject( "buddy_icon" );
      }

      /// <summary>
      /// Test the buddy
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void btn_test_Click( object sender, EventArgs e )
      {
         this.btn_test.Enabled = false;
         List<MotionSequence> passiveSequenceList = m_tempDeviceController.BUDDY_PROFILE.GetMotionSequenceList( MotionSequenceType.Settings_Passive );
         if ( passiveSequenceList.Count > 0 )
         {
            MotionSequence sequence = passiveSequenceList[ 0 ];
            m_tempDeviceController.ExecTestSequence( sequence );
         }
         this.btn_test.Enabled = true;
      }      

      private void wizardPage_setup_CloseFromNext( object sender, Gui.Wizard.PageEventArgs e )
      {
         string account = this.tbGeneral_Account.Text;                 
         if ( !this.tbGeneral_AllMessageAlert.Checked && "".Equals( account.Trim() ) )
         {
            MessageBox.Show( ResourceUtility.RM.GetString( "validate_account_id" ),
                           ResourceUtility.RM.GetString( "validate_account_id_caption" ) );
            e.Page = wizardPage_setup;
            return;
         }

         this.m_setupProfile = m_settings.LoadDefaultProfile( m_vid, m_pid );
         this.m_setupProfile.SerialNo = m_deviceId;
         this.m_setupProfile.Account = account;
         this.m_setupProfile.IMType = m_protocol;
         this.m_setupProfile.IsAllMessageAlertEnabled = this.tbGeneral_AllMessageAlert.Checked;
         
      }

      private void wizardPage_setup_CloseFromBack( object sender, Gui.Wizard.PageEventArgs e )
      {
         tbGeneral_Account.Text = "";
         if ( this.m_setupProfile != null )
         {
            this.m_setupProfile = null;
         }
      }

      private void DisableAlerts()
      {
         m_setupProfile.IsMessageAlertEnabled = false;
         m_setupProfile.IsSoundEffectEnabled = false;
         m_setupProfile.IsStatusAlertEnabled = false;
      }




      private void wizardPage_finish_CloseFromNext( object sender, Gui.Wizard.PageEventArgs e )
      {
         DisableAlerts();
         m_settings.BuddyProfiles.Add( this.m_setupProfile );
         ConfigurationLoader.SaveBuddyProfiles( this.m_settings );
         Close();
      }

      private void wizardDetect_CloseFromCancel( object sender, System.ComponentModel.CancelEventArgs e )
      {
      }



      #region Handling Device Changed Event
      protected override void WndProc( ref Message m )
      {
         try
         {
            if ( m.Msg == Win32API.WM_DEVICECHANGE )
            {
               OnDeviceChange( ref m );
            }
         }
         catch
         {

         }
         base.WndProc( ref m );
      }

      private void OnDeviceChange( ref Message m )
      {
         if ( (int)m.WParam == DBT_DEVICEREMOVECOMPLETE || (int)m.WParam == DBT_DEVNODES_CHANGED )
         {
            lock ( this )
            {
               List<string> detectDevice = DeviceController.DetectDevice();
               if ( !detectDevice.Contains( m_deviceId ) )
               {
                  Close();
               }
            }
         }
      }

      #endregion

      private void tbGeneral_AllMessageAlert_CheckedChanged( object sender, EventArgs e )
      {
         if ( ( sender as CheckBox ).Checked )
         {
            this.tbGeneral_Account.Text = "";
            this.tbGeneral_Account.Enabled = false;
         }
         else
         {
            this.tbGeneral_Account.Text = "";
            this.tbGeneral_Account.Enabled = true;
         }
      }
   }
}
