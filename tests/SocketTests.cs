using System.Net.Sockets;
using Xunit;

namespace oaclient.tests
{
    public class SocketTests
    {
        [Fact]
        public void connectserver_links_and_reads_pushed_messages()
        {
            TcpListener listener = ui.listen();
            Socket sock = null;
            ui.run(delegate(mainForm form)
            {
                form.connectserver("5");
                sock = ui.accept(listener);
                Assert.StartsWith("connect@@@5@@@fist@@@", ui.read(sock));
                ui.send(sock, "connect@@@5@@@fist");
                ui.send(sock, "receive@@@2@@@你好");
                Assert.True(form.connectsend("send@@@2@@@好"));
                Assert.Equal("send@@@2@@@好", ui.read(sock));
            });
            Assert.True(sock.Poll(5000000, SelectMode.SelectRead) && sock.Available == 0);
            ui.reset(listener, sock);
        }

        [Fact]
        public void heartbeat_is_answered_or_leads_to_a_reconnect()
        {
            TcpListener listener = ui.listen();
            Socket sock = null, again = null;
            ui.run(delegate(mainForm form)
            {
                form.connectserver("5");
                sock = ui.accept(listener);
                ui.read(sock);
                ui.send(sock, "connect@@@5@@@fist");
                form.setdingtime(1);
                Assert.Equal("tasklinks@@@5@@@dingtime5", ui.read(sock));
                ui.send(sock, "tasklinks");
                form.setdingtime(60);
                Assert.False(ui.pump(delegate() { return listener.Pending(); }, 12000));
                form.setdingtime(1);
                Assert.Equal("tasklinks@@@5@@@dingtime5", ui.read(sock));
                form.setdingtime(60);
                again = ui.accept(listener);
                Assert.StartsWith("connect@@@5@@@task@@@", ui.read(again));
            });
            ui.reset(listener, sock, again);
        }
    }
}
