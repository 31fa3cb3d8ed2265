/*
 * Play the server side on a TcpListener, reading what mainForm sends and writing replies. They
 * check linking and sending, that mainForm notices a closed link, and the heartbeat that
 * reconnects when it gets no answer.
 */
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace oaclient.tests
{
    public class SocketTests
    {
        [Fact]
        public void connectserver_links_reads_pushed_messages_and_sees_the_server_close()
        {
            TcpListener listener = ui.listen();
            Socket sock = null;
            ui.run(delegate(mainForm form)
            {
                form.connectserver("5");
                sock = ui.accept(listener);
                // Only the start of the first message is fixed; whatever follows fist@@@ is not
                // checked.
                Assert.StartsWith("connect@@@5@@@fist@@@", ui.read(sock));
                ui.send(sock, "connect@@@5@@@fist");
                ui.send(sock, "receive@@@2@@@你好");
                Assert.True(form.connectsend("send@@@2@@@好"));
                Assert.Equal("send@@@2@@@好", ui.read(sock));
                // Half-closing the server side should make connectsend fail after a short wait.
                sock.Shutdown(SocketShutdown.Send);
                ui.pump(delegate() { return false; }, 300);
                Assert.False(form.connectsend("send@@@2@@@好"));
            });
            // Readable with nothing available means the client has closed its end as well.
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
                //两条消息都到了才处理
                sock.Send(Encoding.UTF8.GetBytes("tasklinks"));
                Thread.Sleep(300);
                sock.Send(Encoding.UTF8.GetBytes("receive@@@2@@@你好"));
                Thread.Sleep(300);
                form.setdingtime(60);
                // The answered heartbeat should keep the link, so no new connection is expected to
                // be pending within 12000 ms.
                Assert.False(ui.pump(delegate() { return listener.Pending(); }, 12000));
                form.setdingtime(1);
                Assert.Equal("tasklinks@@@5@@@dingtime5", ui.read(sock));
                form.setdingtime(60);
                again = ui.accept(listener);
                // This heartbeat gets no answer, so a new link is expected, marked task instead of
                // fist, and the old socket is expected to be closed.
                Assert.StartsWith("connect@@@5@@@task@@@", ui.read(again));
                ui.send(again, "connect@@@5@@@task");
                Assert.True(sock.Poll(5000000, SelectMode.SelectRead) && sock.Available == 0);
                Assert.True(form.connectsend("send@@@2@@@好"));
                Assert.Equal("send@@@2@@@好", ui.read(again));
            });
            ui.reset(listener, sock, again);
        }
    }
}
