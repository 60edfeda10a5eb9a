/*
 * Holds the cancellation token sources for the async work of three view-model areas, with one
 * holder of each kind created per AsyncManager. Each holder keeps nullable CancellationTokenSource
 * properties that are set from outside through their public setters. The IsXRunning checks report
 * a source as live, and the StopX methods cancel, dispose and clear it. AllCancel differs by
 * holder: ServerKeyVM and LoginVM only signal cancellation and keep the source, while OHomeVM
 * fully stops every live source.
 */
using System.Diagnostics;
using System.Threading;

namespace EvnoFen.Helper
{
    public class AsyncManager
    {
        /// <summary>
        /// Each holder field is created eagerly and never reassigned here, so callers can reach a
        /// holder's members without a null check on the holder.
        /// </summary>
        public LoginVM loginVM = new LoginVM();
        public OHomeVM oHomeVM = new OHomeVM();
        public ServerKeyVM serverKeyVM = new ServerKeyVM();
        public class ServerKeyVM
        {
            /// <summary>
            /// Null means no load operation is tracked; it also goes back to null after
            /// StopLoadCts.
            /// </summary>
            public CancellationTokenSource loadCts { get; set; } = null;
            /// <summary>
            /// True only when a source exists and has not yet been cancelled. A source that
            /// AllCancel has cancelled but not stopped reports false even though it is still
            /// assigned.
            /// </summary>
            public bool IsLoadCtsRunning()
            {
                if (loadCts != null && !loadCts.Token.IsCancellationRequested) return true;
                else return false;
            }

            /// <summary>
            /// Cancels before disposing so that code observing the token gets the signal. Clearing
            /// the property afterwards makes repeated calls no-ops and keeps IsLoadCtsRunning from
            /// reading Token on a disposed source, which would throw ObjectDisposedException.
            /// </summary>
            public void StopLoadCts()
            {
                if (loadCts != null)
                {
                    Debug.WriteLine("LoginVM.StopLoadCts()");
                    loadCts.Cancel();
                    loadCts.Dispose();
                    loadCts = null;
                }
            }

            /// <summary>
            /// Only signals cancellation. The source stays assigned and undisposed, so StopLoadCts
            /// is still needed to release it, and after this call IsLoadCtsRunning returns false.
            /// </summary>
            public void AllCancel()
            {
                if (IsLoadCtsRunning())
                {
                    loadCts.Cancel();
                }
            }

        }

        public class LoginVM
        {
            /// <summary>
            /// Same lifecycle as ServerKeyVM.loadCts: null while idle, assigned from outside, and
            /// cleared by StopLoadCts.
            /// </summary>
            public CancellationTokenSource loadCts { get; set; } = null;
            public bool IsLoadCtsRunning()
            {
                if (loadCts != null && !loadCts.Token.IsCancellationRequested) return true;
                else return false;
            }

            public void StopLoadCts()
            {
                if (loadCts != null)
                {
                    Debug.WriteLine("LoginVM.StopLoadCts()");
                    loadCts.Cancel();
                    loadCts.Dispose();
                    loadCts = null;
                }
            }

            /// <summary>
            /// As in ServerKeyVM, this leaves a cancelled source in place rather than disposing it.
            /// </summary>
            public void AllCancel()
            {
                if (IsLoadCtsRunning())
                {
                    loadCts.Cancel();
                }
            }

        }

        public class OHomeVM
        {
            /// <summary>
            /// Six independent sources, one per kind of operation, so cancelling one leaves the
            /// others untouched.
            /// </summary>
            public CancellationTokenSource LoadCts { get; set; }
            public CancellationTokenSource VpnStartCts { get; set; }
            public CancellationTokenSource VpnDisconnectCts { get; set; }
            public CancellationTokenSource ManageConnectDTCts { get; set; }
            public CancellationTokenSource ManageTrafficCts { get; set; }
            public CancellationTokenSource ManageTunnelingCts { get; set; }

            /// <summary>
            /// Sets all six sources to null, the same state the property defaults would give,
            /// meaning nothing is running.
            /// </summary>
            public OHomeVM()
            {
                LoadCts = null;
                VpnStartCts = null;
                VpnDisconnectCts = null;
                ManageConnectDTCts = null;
                ManageTrafficCts = null;
                ManageTunnelingCts = null;
            }

            /// <summary>
            /// Each IsXRunning check follows the same rule: the source is non-null and its token
            /// has not been cancelled.
            /// </summary>
            public bool IsLoadCtsRunning()
            {
                if (LoadCts != null && !LoadCts.Token.IsCancellationRequested) return true;
                else return false;
            }
            
            public bool IsVpnStartCtsRunning()
            {
                if (VpnStartCts != null && !VpnStartCts.Token.IsCancellationRequested) return true;
                else return false;
            }

            public bool IsVpnDisconnectCtsRunning()
            {
                if (VpnDisconnectCts != null && !VpnDisconnectCts.Token.IsCancellationRequested) return true;
                else return false;
            }

            public bool IsManageConnectDTCtsRunning()
            {
                if (ManageConnectDTCts != null && !ManageConnectDTCts.Token.IsCancellationRequested) return true;
                else return false;
            }

            public bool IsManageTrafficCtsRunning()
            {
                if (ManageTrafficCts != null && !ManageTrafficCts.Token.IsCancellationRequested) return true;
                else return false;
            }
            public bool IsManageTunnelingCtsRunning()
            {
                if (ManageTunnelingCts != null && !ManageTunnelingCts.Token.IsCancellationRequested) return true;
                else return false;
            }
            

            /// <summary>
            /// Each StopX method does cancel, then dispose, then null, so it is safe to call twice
            /// and safe to call when nothing was started.
            /// </summary>
            public void StopLoadCts()
            {
                if (LoadCts != null)
                {
                    Debug.WriteLine("oHomeVM.StopLoadCts()");
                    LoadCts.Cancel();
                    LoadCts.Dispose();
                    LoadCts = null;
                }
            }

            public void StopVpnStartCts()
            {
                if (VpnStartCts != null)
                {
                    Debug.WriteLine("Stop VpnStartCts()");
                    VpnStartCts.Cancel();
                    VpnStartCts.Dispose();
                    VpnStartCts = null;
                }
            }

            public void StopVpnDisconnectCts()
            {
                if (VpnDisconnectCts != null)
                {
                    Debug.WriteLine("Stop VpnDisconnectCts()");
                    VpnDisconnectCts.Cancel();
                    VpnDisconnectCts.Dispose();
                    VpnDisconnectCts = null;
                }
            }

            /// <summary>
            /// Unlike the other Stop methods, this one and StopManageTrafficCts write no debug
            /// line.
            /// </summary>
            public void StopManageConnectDTCts()
            {
                if (ManageConnectDTCts != null)
                {
                    ManageConnectDTCts.Cancel();
                    ManageConnectDTCts.Dispose();
                    ManageConnectDTCts = null;
                }
            }

            public void StopManageTrafficCts()
            {
                if (ManageTrafficCts != null)
                {
                    ManageTrafficCts.Cancel();
                    ManageTrafficCts.Dispose();
                    ManageTrafficCts = null;
                }
            }

            public void StopManageTunnelingCts()
            {
                Debug.WriteLine("StopManageTunnelingCts()");
                if (ManageTunnelingCts != null)
                {
                    ManageTunnelingCts.Cancel();
                    ManageTunnelingCts.Dispose();
                    ManageTunnelingCts = null;
                }
            }

            /// <summary>
            /// Stops the live sources in order: tunneling, connect, traffic, VPN start, VPN
            /// disconnect, then load. A source that was cancelled elsewhere but not stopped fails
            /// its Is check, so it is skipped and stays assigned and undisposed.
            /// </summary>
            public void AllCancel()
            {
                if (IsManageTunnelingCtsRunning())
                {
                    StopManageTunnelingCts();
                }
                if (IsManageConnectDTCtsRunning())
                {
                    StopManageConnectDTCts();
                }
                if (IsManageTrafficCtsRunning())
                {
                    StopManageTrafficCts();
                }
                if (IsVpnStartCtsRunning())
                {
                    StopVpnStartCts();
                }
                if (IsVpnDisconnectCtsRunning())
                {
                    StopVpnDisconnectCts();
                }
                if (IsLoadCtsRunning())
                {
                    StopLoadCts();
                }
            }
        }
    }
}
