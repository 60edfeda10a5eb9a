using EvnoFen.Helper;
using System;
using System.Threading;
using Xunit;

namespace EvnoFen.Tests
{
    public class AsyncManagerTests
    {
        [Fact]
        public void LoginAndServerKeySourcesRunOnlyWhileAssignedAndNotCancelled()
        {
            AsyncManager asyncManager = new AsyncManager();
            // Both screens expose the same members, so one loop applies identical checks to each.
            var screens = new (Func<CancellationTokenSource> get, Action<CancellationTokenSource> set, Func<bool> isRunning, Action allCancel, Action stop)[]
            {
                (() => asyncManager.loginVM.loadCts, x => asyncManager.loginVM.loadCts = x, asyncManager.loginVM.IsLoadCtsRunning, asyncManager.loginVM.AllCancel, asyncManager.loginVM.StopLoadCts),
                (() => asyncManager.serverKeyVM.loadCts, x => asyncManager.serverKeyVM.loadCts = x, asyncManager.serverKeyVM.IsLoadCtsRunning, asyncManager.serverKeyVM.AllCancel, asyncManager.serverKeyVM.StopLoadCts),
            };

            foreach (var screen in screens)
            {
                Assert.False(screen.isRunning());

                CancellationTokenSource cts = new CancellationTokenSource();
                screen.set(cts);
                Assert.True(screen.isRunning());

                // AllCancel cancels but keeps the source assigned; running means assigned and not
                // cancelled.
                screen.allCancel();
                Assert.True(cts.IsCancellationRequested);
                Assert.Same(cts, screen.get());
                Assert.False(screen.isRunning());

                // Token is read before stopping, because the stopped source is disposed and
                // reading Token then throws.
                CancellationTokenSource running = new CancellationTokenSource();
                CancellationToken token = running.Token;
                screen.set(running);
                screen.stop();
                Assert.True(token.IsCancellationRequested);
                Assert.Null(screen.get());
                Assert.Throws<ObjectDisposedException>(() => running.Token);

                // Stopping again with nothing assigned must not throw and leaves null.
                screen.stop();
                Assert.Null(screen.get());
            }
        }

        [Fact]
        public void HomeAllCancelStopsRunningSourcesAndLeavesOneCancelledElsewhere()
        {
            AsyncManager.OHomeVM home = new AsyncManager().oHomeVM;
            home.LoadCts = new CancellationTokenSource();
            home.VpnStartCts = new CancellationTokenSource();
            home.VpnDisconnectCts = new CancellationTokenSource();
            home.ManageConnectDTCts = new CancellationTokenSource();
            home.ManageTrafficCts = new CancellationTokenSource();
            // Cancelled before AllCancel runs; it must stay assigned, while running sources are
            // cleared to null.
            CancellationTokenSource cancelledElsewhere = new CancellationTokenSource();
            cancelledElsewhere.Cancel();
            home.ManageTunnelingCts = cancelledElsewhere;
            // Captured first because AllCancel sets LoadCts to null.
            CancellationToken loadToken = home.LoadCts.Token;

            home.AllCancel();

            Assert.True(loadToken.IsCancellationRequested);
            Assert.Null(home.LoadCts);
            Assert.Null(home.VpnStartCts);
            Assert.Null(home.VpnDisconnectCts);
            Assert.Null(home.ManageConnectDTCts);
            Assert.Null(home.ManageTrafficCts);
            Assert.Same(cancelledElsewhere, home.ManageTunnelingCts);
            Assert.False(home.IsManageTunnelingCtsRunning());
        }
    }
}
