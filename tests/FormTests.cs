/*
 * xUnit tests of mainForm's history, popup, child windows and file reading. They check the JSON
 * that gethistory returns, where the popup sits and that it closes, that a num keeps one
 * windowForm, and windowForm's private filesize field through reflection.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace oaclient.tests
{
    public class FormTests
    {
        [Fact]
        public void history_keeps_one_entry_a_chat_for_each_user()
        {
            ui.settings(ui.url, "127.0.0.1", "18091");
            ui.run(delegate(mainForm form)
            {
                // History added after connectserver is filed under that uid, as gethistory("11")
                // below expects.
                form.connectserver("11");
                form.addhistory("张三", "3", "user", "2026-12-01 10:00");
                form.addhistory("项目\"组\\", "9", "group", "2026-12-01 11:00");
                // It has the same namdid and type as the first entry, so it replaces that row's
                // name and lastdt. The list keeps two entries, with the newer one first.
                form.addhistory("张三丰", "3", "user", "2026-12-02 10:00");
                // The group name shows its quote and backslash escaped, the way access.jsonstr
                // writes them.
                string list = "[{\"name\":\"张三丰\",\"namdid\":\"3\",\"type\":\"user\",\"lastdt\":\"2026-12-02 10:00\"},"
                    + "{\"name\":\"项目\\\"组\\\\\",\"namdid\":\"9\",\"type\":\"group\",\"lastdt\":\"2026-12-01 11:00\"}]";
                Assert.Equal(list, form.gethistory("11"));
                form.connectserver("12");
                form.addhistory("张三", "3", "user", "2026-12-03 10:00");
                // Deletes only uid 12's row, because the history key includes the uid, so uid 11's
                // list stays unchanged.
                form.delhistory("user", "3");
                Assert.Equal("[]", form.gethistory("12"));
                Assert.Equal(list, form.gethistory("11"));
                form.connectserver("11");
                form.delhistory("user", "3");
                form.delhistory("group", "9");
                Assert.Equal("[]", form.gethistory("11"));
            });
        }

        [Fact]
        public void popup_click_closes_it_through_popupback()
        {
            ui.run(delegate(mainForm form)
            {
                form.showapopup("新消息", "7", "");
                popupForm popup = ui.open<popupForm>();
                Label msgla = ui.find<Label>(popup, "msgla");
                Assert.Equal("新消息", msgla.Text);
                Assert.Equal(Screen.PrimaryScreen.WorkingArea.Right, popup.Right);
                Assert.Equal(Screen.PrimaryScreen.WorkingArea.Bottom, popup.Bottom);
                // OnClick is protected, so it is invoked through reflection to raise Click as a
                // mouse click would. The popup is then expected to be disposed.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(msgla, new object[] { EventArgs.Empty });
                Assert.True(popup.IsDisposed);
                form.showapopup("又一条", "8", "");
                Assert.NotSame(popup, ui.open<popupForm>());
            });
        }

        [Fact]
        public void open_with_a_num_keeps_one_window()
        {
            ui.run(delegate(mainForm form)
            {
                form.open("聊天", "u3", "?m=chat", 600, 400);
                // A second open with the same num u3 is expected to reuse the window rather than
                // add one.
                form.open("聊天", "u3", "?m=chat", 600, 400);
                Assert.Single(Application.OpenForms.OfType<windowForm>());
                windowForm win = form.getwinopen("u3");
                Assert.Equal("聊天", win.Text);
                Assert.Equal(new Size(600, 400), win.Size);
                Assert.True(form.runwinopen("u3", "connectreceive", "a", "b"));
                Assert.False(form.runwinopen("u4", "connectreceive", "a", "b"));
                win.Close();
                // runwinopen is expected to report false once the window with that num is closed.
                Assert.False(form.runwinopen("u3", "connectreceive", "a", "b"));
            });
        }

        [Fact]
        public void window_reads_only_the_file_the_user_chose()
        {
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, new byte[] { 1, 2, 3 });
            FieldInfo filesize = typeof(windowForm).GetField("filesize", BindingFlags.NonPublic | BindingFlags.Instance);
            ui.run(delegate(mainForm form)
            {
                form.open("聊天", "u5", "?m=chat", 600, 400);
                windowForm win = form.getwinopen("u5");
                // A path the user never chose leaves filesize at 0.
                win.getfilebase64(path);
                Assert.Equal(0L, filesize.GetValue(win));
                ui.dialog(delegate(Form dlg)
                {
                    // Types the temp path into the dialog's empty-text combo box and accepts it.
                    // selectfile then has a chosen file, and its 3 bytes show in filesize.
                    dlg.Controls.OfType<ComboBox>().First(c => c.Text == "").Text = path;
                    ((Button)dlg.AcceptButton).PerformClick();
                });
                win.selectfile("");
                Assert.Equal(3L, filesize.GetValue(win));
                win.Close();
            });
            File.Delete(path);
        }

        [Fact]
        public void file_reads_as_base64_and_a_too_large_one_gives_nothing()
        {
            string path = Path.GetTempFileName();
            byte[] data = { 0, 1, 2, 250 };
            File.WriteAllBytes(path, data);
            Assert.Equal(data, Convert.FromBase64String(webim.getfilebase64(path)));
            Assert.Equal(4, webim.getfilesize(path));
            using (FileStream fs = File.Create(path))
                fs.SetLength(2L * 1024 * 1024 * 1024 + 1);
            Assert.Equal("", webim.getfilebase64(path));
            File.Delete(path);
        }
    }
}
