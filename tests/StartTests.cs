/*
 * Checks that a client's login and logout calls through the remote event facade make the server
 * print matching lines.
 */
using System;
using BusinessFacade.His;
using Xunit;

namespace Tests
{
    [Collection("server")]
    public class StartTests
    {
        private readonly ServerFixture server;

        public StartTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void ClientLoginAndLogoutReachTheServersHandlers()
        {
            RemoteEventFacade events = server.Get<RemoteEventFacade>();
            ClientInfo info = new ClientInfo();
            // Six hex characters from a new Guid make the computer name unique, so the waits below
            // match only this test's lines.
            info.ComputerName = "WARD-PC-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            info.UserName = "nurse01";
            info.ComputerIP = "127.0.0.1";
            info.LoginTime = "2026-12-13 08:00:00";
            events.setClientInfo(info);
            events.remoteClientInfo(info);

            Assert.Equal("client login: computer=" + info.ComputerName + " user=nurse01 ip=127.0.0.1 time=2026-12-13 08:00:00",
                server.WaitFor("client login: computer=" + info.ComputerName, 10));
            // Only the start of the logout line is checked.
            Assert.NotNull(server.WaitFor("client logout: computer=" + info.ComputerName, 10));
        }
    }
}
