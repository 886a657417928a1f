/*
 * Drives the sign-in form and its two side forms, connection settings and password change, using
 * the sample operator. Each test opens FormAutoris with a login and password through
 * Ui.ShowAutoris and presses its buttons. It then reads the outcome from Connection's static
 * fields, from settings reread from storage, from the autoris table, from the messages Dialogs
 * recorded, and from whether a FormMain opened.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FTP_doc.Properties;
using Xunit;

namespace FTP_doc.Tests
{
    /// <summary>Jobs 1-3: sign in, connection settings, change of password</summary>
    public class SignInTests
    {
        [Fact]
        public void SampleOperatorOpensMainWindowWithHisOffices()
        {
            Ui.Run(() =>
            {
                var main = Ui.SignIn();
                // The operator's offices are held as a comma-separated list. The grid contains
                // 100001 but not 100011.
                Assert.Equal("1, 2, 3, 4", Connection.RuleOfficeId);
                Assert.Equal("Иванова Анна Петровна", Connection.OperatorName);
                // After a successful sign-in the form is hidden, not closed.
                Assert.False(Application.OpenForms.OfType<FormAutoris>().Single().Visible);
                Assert.DoesNotContain("100011", Ui.Column(main, "id_gosuslug"));
                Assert.Contains("100001", Ui.Column(main, "id_gosuslug"));
            });
        }

        [Fact]
        public void WrongPasswordOrEmptyFieldOpensNothing()
        {
            Ui.Run(() =>
            {
                using (var dialogs = new Dialogs())
                {
                    var autoris = Ui.ShowAutoris("operator", "54321");
                    Ui.Click(autoris, "button_ok");
                    Assert.Equal(new[] { "Неверный логин/пароль!" }, dialogs.Messages);

                    // An empty password only turns its label red. The login label stays black, no
                    // second message appears and no main window opens.
                    Ui.Get<TextBox>(autoris, "tB_password").Text = "";
                    Ui.Click(autoris, "button_ok");
                    Assert.Equal(Color.Red, Ui.Get<Label>(autoris, "lab_password").ForeColor);
                    Assert.Equal(Color.Black, Ui.Get<Label>(autoris, "lab_login").ForeColor);
                    Assert.Single(dialogs.Messages);
                    Assert.Empty(Application.OpenForms.OfType<FormMain>());
                }
            });
        }

        [Fact]
        public void SavedPasswordIsFilledInAtNextStart()
        {
            Ui.Run(() =>
            {
                var autoris = Ui.ShowAutoris("operator", "12345");
                Ui.Get<CheckBox>(autoris, "cB_savePassword").Checked = true;
                Ui.Click(autoris, "button_ok");
                Settings.Default.Reload();
                // Ticking the box stores the password, but the stored value does not contain it as
                // plain text.
                Assert.DoesNotContain("12345", Settings.Default.Password);
                var next = Ui.ShowAutoris("", "");
                // Calling FormAutoris_Load must restore the password and the checkbox from the
                // saved settings.
                Ui.Call(next, "FormAutoris_Load", null, null);
                Assert.Equal("12345", Ui.Get<TextBox>(next, "tB_password").Text);
                Assert.True(Ui.Get<CheckBox>(next, "cB_savePassword").Checked);
            });
        }

        [Fact]
        public void ConnectionSettingsSavedThroughTheFormBuildConn()
        {
            Ui.Run(() =>
            {
                var autoris = Ui.ShowAutoris("operator", "12345");
                using (var dialogs = new Dialogs().On<FormAutorisSettings>(f =>
                {
                    // The form opens with the server value written by Reset.
                    Assert.Equal("localhost", Ui.Get<TextBox>(f, "tB_server").Text);
                    Ui.Get<NumericUpDown>(f, "num_port").Value = 1;
                    Ui.Click(f, "button_ok");
                }))
                {
                    Ui.Click(autoris, "button_settings");
                    // Saving rebuilds Connection.Conn straight away, before any sign-in.
                    Assert.Contains("port=1;", Connection.Conn);
                    Ui.Click(autoris, "button_ok");
                    Assert.Equal(new[] { "Неверные параметры подключения или сервер недоступен" }, dialogs.Messages);
                }
                Settings.Default.Reload();
                // The port is stored as an unsigned value, hence 1u.
                Assert.Equal(1u, Settings.Default.DbPort);

                using (new Dialogs().On<FormAutorisSettings>(f =>
                {
                    // Restoring 3306 lets the same sign-in form open the main window without being
                    // reopened.
                    Ui.Get<NumericUpDown>(f, "num_port").Value = 3306;
                    Ui.Click(f, "button_ok");
                }))
                    Ui.Click(autoris, "button_settings");
                Ui.Click(autoris, "button_ok");
                Assert.Single(Application.OpenForms.OfType<FormMain>());
            });
        }

        [Fact]
        public void ChangedPasswordSignsInAndOldOneDoesNot()
        {
            Ui.Run(() =>
            {
                var autoris = Ui.ShowAutoris("operator", "12345");
                // The handler captures repeat, so changing it between the two clicks makes the
                // first attempt mismatch and the second match.
                var repeat = "other";
                using (var dialogs = new Dialogs().On<FormSetNewPassword>(f =>
                {
                    Assert.Equal("operator", Ui.Get<TextBox>(f, "tB_login").Text);
                    Ui.Get<TextBox>(f, "tB_password").Text = "12345";
                    Ui.Get<TextBox>(f, "tB_newPassword").Text = "secret";
                    Ui.Get<TextBox>(f, "tB_repeatPassword").Text = repeat;
                    Ui.Click(f, "button_ok");
                    // A rejected change leaves the form open, so cancel closes it and the click
                    // can return.
                    if (f.Visible)
                        Ui.Click(f, "button_cancel");
                }))
                {
                    Ui.Click(autoris, "button_passEdit");
                    // The stored password is in GetMd5 form and is unchanged after the mismatch.
                    Assert.Equal(Connection.GetMd5("12345"), Ui.Scalar("SELECT password FROM autoris WHERE login = 'operator'"));
                    repeat = "secret";
                    Ui.Click(autoris, "button_passEdit");
                    Assert.Equal(new[] { "Новые пароли не совпадают", "Пароль изменён" }, dialogs.Messages);

                    // The sign-in form still holds the old password, which is now refused.
                    Ui.Click(autoris, "button_ok");
                    Assert.Equal("Неверный логин/пароль!", dialogs.Messages.Last());
                    Ui.Get<TextBox>(autoris, "tB_password").Text = "secret";
                    Ui.Click(autoris, "button_ok");
                    Assert.Single(Application.OpenForms.OfType<FormMain>());
                }
            });
        }
    }
}
