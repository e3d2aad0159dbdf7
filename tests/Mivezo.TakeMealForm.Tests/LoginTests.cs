/*
 * Drives the login form through its controls against the running meal service. It checks the user
 * fields recorded in InitTool and the service's refusal of a wrong password or token. It also
 * checks how the remember and auto-login choices are saved, restored and cleared.
 */
using System.Windows.Forms;
using Mivezo.TakeMealForm.Common;
using Mivezo.TakeMealForm.Interface;
using Xunit;

namespace Mivezo.TakeMealForm.Tests
{
    [Collection("meal service")]
    public class LoginTests
    {
        /// <summary>
        /// The form is shown before the click because PerformClick acts only on a visible, enabled
        /// button. The remember box is set before the fields are filled.
        /// </summary>
        private static login LogIn(string account, string password, bool remember)
        {
            login form = new login();
            form.Show();
            MainWindow.Find<CheckBox>(form, "checkBox_remberpass").Checked = remember;
            MainWindow.Find<TextBox>(form, "textBox_useraccount").Text = account;
            MainWindow.Find<TextBox>(form, "textBox_userpassword").Text = password;
            MainWindow.Find<Button>(form, "button_submit").PerformClick();
            return form;
        }

        [Fact]
        public void ServiceChecksAccountPasswordAndToken()
        {
            using (login form = LogIn("lina", "654321", false))
            {
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.Equal("李娜", InitTool.Instance.UserName);
            Assert.Equal("lina", InitTool.Instance.UserAccount);
            Assert.Equal("D02", InitTool.Instance.OrgId);
            Assert.Equal("二号楼护理部", InitTool.Instance.OrgName);

            // This calls the service directly with the token from the successful login. Only the
            // password differs, so the refusal comes from the password alone.
            getWorkerInfoResp wrongPassword = OlderManager.getWorkerInfo(new getWorkerInfoReq { UserName = "lina", Password = "123456", token = InitTool.Instance.Token });
            Assert.Equal("false", wrongPassword.result);
            Assert.Null(wrongPassword.content);
            // An MD5 hash of some other string is refused as a token, even with the right
            // password.
            getWorkerInfoResp wrongToken = OlderManager.getWorkerInfo(new getWorkerInfoReq { UserName = "lina", Password = "654321", token = TokenHelp.GetMd5String("guess") });
            Assert.Equal("false", wrongToken.result);
            // Another account is accepted with the same token, so the token is not tied to the
            // user who logged in.
            Assert.Equal("true", OlderManager.getWorkerInfo(new getWorkerInfoReq { UserName = "wangfang", Password = "66+88", token = InitTool.Instance.Token }).result);
        }

        [Fact]
        public void RememberedLoginFillsTheFormAndAutoLoginLogsInByItself()
        {
            Xmlhelp saved = new Xmlhelp();
            try
            {
                LogIn("zhangwei", "123456", false).Dispose();
                saved.LoadLoginForm();
                // Without remember, the account is still saved but the password is stored blank.
                Assert.Equal(new[] { "false", "zhangwei", "" }, new[] { saved.IsRemberPass, saved.Account, saved.Password });

                using (login form = LogIn("zhangwei", "123456", true))
                {
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                saved.LoadLoginForm();
                Assert.Equal(new[] { "true", "false", "zhangwei", "123456" }, new[] { saved.IsRemberPass, saved.IsAutoLogin, saved.Account, saved.Password });

                using (login form = new login())
                {
                    // A new form with remember saved but auto-login off fills both boxes and does
                    // not log in.
                    Assert.NotEqual(DialogResult.OK, form.DialogResult);
                    Assert.Equal("zhangwei", MainWindow.Find<TextBox>(form, "textBox_useraccount").Text);
                    Assert.Equal("123456", MainWindow.Find<TextBox>(form, "textBox_userpassword").Text);
                    CheckBox remember = MainWindow.Find<CheckBox>(form, "checkBox_remberpass");
                    CheckBox autoLogin = MainWindow.Find<CheckBox>(form, "checkBox_autologin");
                    remember.Checked = false;
                    autoLogin.Checked = true;
                    // The remember box cannot be cleared while auto-login is checked, so it stays
                    // on.
                    Assert.True(remember.Checked);
                    form.Show();
                    MainWindow.Find<Button>(form, "button_submit").PerformClick();
                    remember.Checked = false;
                    // After the submit, clearing remember also clears auto-login. The file written
                    // by the submit still holds auto-login on.
                    Assert.False(autoLogin.Checked);
                }

                using (login form = new login())
                {
                    // With auto-login saved, constructing the form logs in by itself, and
                    // DialogResult is OK before the form is ever shown.
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
            }
            finally
            {
                // The saved login is cleared even when an assertion fails, so later tests start
                // with nothing remembered.
                saved.CleanUpLoginForm();
            }
            saved.LoadLoginForm();
            Assert.Equal(new[] { "false", "false", "", "" }, new[] { saved.IsRemberPass, saved.IsAutoLogin, saved.Account, saved.Password });
        }
    }
}
