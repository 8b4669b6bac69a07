using System.Linq;
using System.Windows.Forms;
using Xunit;
using com.talnelin.MotorBuddy.BuddyManager;
using com.talnelin.MotorBuddy.Gui.Wizard;
using com.talnelin.MotorBuddy.Model;
using com.talnelin.MotorBuddy.Utility;

namespace com.talnelin.MotorBuddy.Tests
{
    public class WizardTests
    {
        /// <summary>
        /// Back, Next and Cancel, in the order the wizard holds them
        /// </summary>
        private static Button[] Buttons(Wizard wizard)
        {
            return wizard.Controls.OfType<Button>().ToArray();
        }

        private static string Shown(Wizard wizard)
        {
            return wizard.Controls.OfType<WizardPage>().Single(p => p.Visible).Name;
        }

        [Fact]
        public void NewBuddyIsSetUpBeforeTheMainWindow()
        {
            BuddySettings settings = TestEnvironment.Reset();
            TestEnvironment.Plug(TestEnvironment.BUDDY);
            RegistryAccess.SetStringRegistryValue("Language", "pt-BR");
            FormBuddyManager manager = null;
            try
            {
                using (MessageBoxAnswerer boxes = TestEnvironment.AnswerMessageBoxes("OK"))
                using (TestEnvironment.WhenShown<FormDetect>(form =>
                {
                    Wizard wizard = form.Controls.OfType<Wizard>().Single();
                    Button[] buttons = Buttons(wizard);
                    TextBox account = TestEnvironment.Field<TextBox>(form, "tbGeneral_Account");
                    CheckBox anyAccount = TestEnvironment.Field<CheckBox>(form, "tbGeneral_AllMessageAlert");
                    Assert.Equal("Instalação do i-Buddy", form.Text);
                    Assert.False(buttons[0].Enabled);
                    buttons[1].PerformClick();
                    Assert.Equal("wizardPage_setup", Shown(wizard));
                    Assert.Equal("i-Buddy", TestEnvironment.Field<Label>(form, "lblModel").Text);
                    Assert.NotNull(TestEnvironment.Field<PictureBox>(form, "pictureBox1").Image);

                    buttons[1].PerformClick();
                    Assert.Equal("Informe um ID de conta ou marque Qualquer conta.", boxes.Messages.Single());
                    Assert.Equal("wizardPage_setup", Shown(wizard));

                    account.Text = "friend@example.com";
                    anyAccount.Checked = true;
                    Assert.Equal("", account.Text);
                    Assert.False(account.Enabled);
                    anyAccount.Checked = false;

                    TestEnvironment.Field<Button>(form, "btn_test").PerformClick();
                    Assert.Equal("head=blue heart=on wings=- body=left", TestEnvironment.Reports().First());

                    account.Text = "friend@example.com";
                    buttons[0].PerformClick();
                    Assert.Equal("", account.Text);
                    buttons[1].PerformClick();
                    account.Text = "friend@example.com";
                    buttons[1].PerformClick();
                    Assert.Equal("wizardPage_finish", Shown(wizard));
                    Assert.Equal("Concluir", buttons[1].Text);
                    buttons[1].PerformClick();
                }))
                {
                    manager = TestEnvironment.StartManager();
                }
                Assert.Equal("head=red heart=off wings=up body=left", TestEnvironment.Reports().First());
                Assert.Equal("1 i-Buddy conectado", TestEnvironment.Field<Label>(manager, "lblConnBuddy").Text);
                BuddyProfile saved = TestEnvironment.ReloadSettings().BuddyProfiles.Single();
                Assert.Equal(new object[] { TestEnvironment.BUDDY, "friend@example.com", IMProtocol.MSN, false, false, false },
                    new object[] { saved.SerialNo, saved.Account, saved.IMType, saved.IsAllMessageAlertEnabled, saved.IsMessageAlertEnabled, saved.IsStatusAlertEnabled });
            }
            finally
            {
                RegistryAccess.SetStringRegistryValue("Language", "en-US");
                ResourceUtility.SetCulture("en-US");
                TestEnvironment.StopManager(manager);
            }
        }

        [Fact]
        public void CancelledSetupSavesNothing()
        {
            TestEnvironment.Reset();
            TestEnvironment.Plug(TestEnvironment.BUDDY);
            FormDetect detect = null;
            FormBuddyManager manager;
            using (TestEnvironment.WhenShown<FormDetect>(form => { detect = form; Buttons(form.Controls.OfType<Wizard>().Single())[2].PerformClick(); }))
            {
                manager = TestEnvironment.StartManager();
            }
            TestEnvironment.StopManager(manager);
            Assert.Equal(DialogResult.Cancel, detect.DialogResult);
            Assert.Empty(TestEnvironment.ReloadSettings().BuddyProfiles);
            Assert.Equal("No i-Buddy is connected", TestEnvironment.Field<Label>(manager, "lblConnBuddy").Text);
        }
    }
}
