/*
 * Drive mainForm's login panel and settings dialog, finding controls by name. They cover empty and
 * wrong input, a successful login that swaps the login group box for the browser, and credentials
 * remembered across runs. They also check that settings entered in cogForm are the ones login
 * uses.
 */
using System.Windows.Forms;
using Xunit;

namespace oaclient.tests
{
    public class LoginTests
    {
        [Fact]
        public void login_is_checked_by_the_server()
        {
            ui.settings(ui.url, "127.0.0.1", "18091");
            ui.run(delegate(mainForm form)
            {
                TextBox user = ui.find<TextBox>(form, "user");
                TextBox pass = ui.find<TextBox>(form, "pass");
                Button loginbtn = ui.find<Button>(form, "loginbtn");
                Label msgtip = ui.find<Label>(form, "msgtip");
                user.Text = "";
                pass.Text = "wrong";
                loginbtn.PerformClick();
                // This is checked right after the click with no waiting, so the empty-name check
                // happens before any request.
                Assert.Equal("用户名不能为空", msgtip.Text);
                user.Text = "admin";
                loginbtn.PerformClick();
                // The button is expected to be enabled again within 10000 ms. The tip then holds
                // the server's refusal, and the button shows its 登录 text again.
                Assert.True(ui.pump(delegate() { return loginbtn.Enabled; }, 10000));
                Assert.Equal("用户名或密码错误", msgtip.Text);
                Assert.Equal("登录", loginbtn.Text);
                pass.Text = "123456";
                loginbtn.PerformClick();
                // Success shows only as the login group box hiding and the browser showing.
                Assert.True(ui.pump(delegate() { return !ui.find<GroupBox>(form, "groupBox1").Visible; }, 10000));
                Assert.True(ui.find<WebBrowser>(form, "webBrowser").Visible);
            });
            // With the third value left empty, login is refused at once with the not-set tip.
            ui.settings(ui.url, "127.0.0.1", "");
            ui.run(delegate(mainForm form)
            {
                ui.find<TextBox>(form, "user").Text = "admin";
                ui.find<TextBox>(form, "pass").Text = "123456";
                ui.find<Button>(form, "loginbtn").PerformClick();
                Assert.Equal("还没有设置", ui.find<Label>(form, "msgtip").Text);
            });
        }

        [Fact]
        public void remembered_login_fills_the_next_start()
        {
            ui.settings(ui.url, "127.0.0.1", "18091");
            ui.run(delegate(mainForm form)
            {
                ui.find<TextBox>(form, "user").Text = "admin";
                ui.find<TextBox>(form, "pass").Text = "123456";
                // With autologin checked, the next run is expected to start with the same user,
                // password and check box.
                ui.find<CheckBox>(form, "autologin").Checked = true;
                ui.find<Button>(form, "loginbtn").PerformClick();
                Assert.True(ui.pump(delegate() { return !ui.find<GroupBox>(form, "groupBox1").Visible; }, 10000));
            });
            ui.run(delegate(mainForm form)
            {
                Assert.Equal("admin", ui.find<TextBox>(form, "user").Text);
                Assert.Equal("123456", ui.find<TextBox>(form, "pass").Text);
                Assert.True(ui.find<CheckBox>(form, "autologin").Checked);
            });
        }

        [Fact]
        public void settings_dialog_stores_what_login_then_uses()
        {
            ui.settings("", "", "");
            ui.run(delegate(mainForm form)
            {
                // This is set up before cogbtn is clicked, because the dialog appears only on that
                // click. The callback fills url, ip and port and presses OK.
                ui.dialog(delegate(Form cog)
                {
                    ui.find<TextBox>(cog, "url").Text = ui.url;
                    ui.find<TextBox>(cog, "ip").Text = "127.0.0.1";
                    ui.find<TextBox>(cog, "port").Text = "18091";
                    ui.find<Button>(cog, "okbtn").PerformClick();
                });
                ui.find<Button>(form, "cogbtn").PerformClick();
                ui.find<TextBox>(form, "user").Text = "admin";
                ui.find<TextBox>(form, "pass").Text = "wrong";
                ui.find<Button>(form, "loginbtn").PerformClick();
                Assert.True(ui.pump(delegate() { return ui.find<Button>(form, "loginbtn").Enabled; }, 10000));
                // The server's refusal shows that login used the url, ip and port saved from the
                // dialog, not the empty values from before.
                Assert.Equal("用户名或密码错误", ui.find<Label>(form, "msgtip").Text);
            });
        }

        [Fact]
        public void settings_dialog_refuses_a_port_that_is_not_a_number()
        {
            ui.settings(ui.url, "127.0.0.1", "18091");
            bool stays = false;
            string tip = "";
            ui.run(delegate(mainForm form)
            {
                ui.dialog(delegate(Form cog)
                {
                    ui.find<TextBox>(cog, "url").Text = "http://other/";
                    ui.find<TextBox>(cog, "port").Text = "80a";
                    // okbtn_Click returns before any set, so the dialog stays visible with its tip
                    // and nothing typed is stored.
                    ui.find<Button>(cog, "okbtn").PerformClick();
                    stays = cog.Visible;
                    tip = ui.find<Label>(cog, "msgtip").Text;
                    ui.find<Button>(cog, "cancelbtn").PerformClick();
                });
                ui.find<Button>(form, "cogbtn").PerformClick();
            });
            Assert.True(stays);
            Assert.Equal("端口必须是数字", tip);
            Assert.Equal(ui.url, ui.mdb().get("url"));
            Assert.Equal("18091", ui.mdb().get("port"));
        }
    }
}
