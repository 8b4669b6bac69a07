using System;
using System.Collections.Generic;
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
        private const string DevicePath = @"\\?\hid#vid_1130&pid_0002&mi_01#7&2b1f3e&0&0000#{4d1e55b2-f16f-11cf-88cb-001111000030}";

        /// <summary>
        /// Shows the form modally and runs one step a timer tick; a step that fails, or the form still open
        /// after the last step (Dequeue on an empty queue throws), ends the dialog with Abort and fails the test
        /// </summary>
        private static DialogResult ShowDialog(Form form, params Action[] steps)
        {
            Queue<Action> queue = new Queue<Action>(steps);
            Exception error = null;
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    try
                    {
                        queue.Dequeue()();
                    }
                    catch (Exception ex)
                    {
                        timer.Stop();
                        error = ex;
                        form.DialogResult = DialogResult.Abort;
                    }
                };
                timer.Start();
                DialogResult result = form.ShowDialog();
                Assert.Null(error);
                return result;
            }
        }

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
        public void FormDetectWalksToFinishAndSavesTheProfile()
        {
            BuddySettings settings = TestEnvironment.Reset();
            using (FormDetect form = new FormDetect(settings, "1130", "0002", DevicePath))
            {
                Wizard wizard = form.Controls.OfType<Wizard>().Single();
                Button[] buttons = Buttons(wizard);
                TextBox account = (TextBox)form.Controls.Find("tbGeneral_Account", true)[0];
                DialogResult result = ShowDialog(form,
                    () =>
                    {
                        Assert.Equal("wizardPage_detect", Shown(wizard));
                        Assert.False(buttons[0].Enabled);
                        buttons[1].PerformClick();
                    },
                    () =>
                    {
                        Assert.Equal("wizardPage_setup", Shown(wizard));
                        account.Text = "friend@example.com";
                        buttons[0].PerformClick();
                    },
                    () =>
                    {
                        Assert.Equal("wizardPage_detect", Shown(wizard));
                        Assert.Equal("", account.Text);
                        buttons[1].PerformClick();
                        account.Text = "friend@example.com";
                        buttons[1].PerformClick();
                    },
                    () =>
                    {
                        Assert.Equal("wizardPage_finish", Shown(wizard));
                        Assert.Equal(ResourceUtility.RM.GetString("button_finish"), buttons[1].Text);
                        buttons[1].PerformClick();
                    });
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal("friend@example.com", settings.BuddyProfiles.Single().Account);
            }
        }

        [Fact]
        public void HandlersChooseThePageAndCanRefuseCancel()
        {
            WizardPage first = new WizardPage(), second = new WizardPage(), third = new WizardPage();
            Wizard wizard = new Wizard();
            wizard.Controls.AddRange(new Control[] { first, second, third });
            wizard.Pages.AddRange(new[] { first, second, third });
            bool refuse = true;
            int backs = 0;
            second.CloseFromNext += (s, e) => e.Page = refuse ? second : null;
            second.CloseFromBack += (s, e) => backs++;
            wizard.CloseFromCancel += (s, e) => e.Cancel = refuse;
            Button[] buttons = Buttons(wizard);
            using (Form form = new Form())
            {
                form.Controls.Add(wizard);
                DialogResult result = ShowDialog(form,
                    () => buttons[1].PerformClick(),
                    () =>
                    {
                        buttons[1].PerformClick();
                        Assert.True(second.Visible);
                        buttons[0].PerformClick();
                        Assert.Equal(1, backs);
                        Assert.True(first.Visible);
                        buttons[2].PerformClick();
                    },
                    () =>
                    {
                        Assert.True(form.Visible);
                        refuse = false;
                        buttons[2].PerformClick();
                    });
                Assert.Equal(DialogResult.Cancel, result);
            }
        }
    }
}
