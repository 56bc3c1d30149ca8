/*
 * Starts, stops, pauses, continues and queries a Windows service by name through
 * ServiceController. Each action method creates its own controller and reads the current status.
 * It sends the command only when the service is in the matching state, waits up to ten seconds for
 * the target state, then reports whether that state holds. No state is shared between calls.
 * Errors, including an unknown service name or a wait that times out, become false, or the
 * exception message for the status query.
 */
using System;
using System.ServiceProcess;


namespace LicenceUtility
{

    class ServiceLib
    {
        public bool StartSvc(string strSvcName)
        {
            try
            {
                // When the wait runs past ten seconds, WaitForStatus throws, and the catch turns
                // that into false.
                TimeSpan timeout = new TimeSpan(0, 0, 0, 10, 0);

                ServiceController sc = new ServiceController();

                sc.ServiceName = strSvcName;

                // A service that is already running or pending skips Start, so the result is true
                // only if it is already Running.
                if (sc.Status == ServiceControllerStatus.Stopped)
                {
                    sc.Start();
                    sc.WaitForStatus(ServiceControllerStatus.Running, timeout);
                    // The controller caches the status it read, so Refresh is needed for the
                    // return to reflect the state after the wait.
                    sc.Refresh();
                }
                return sc.Status == ServiceControllerStatus.Running;
            }
            catch
            {
                return false;
            }
        }

        public bool StopSvc(string strSvcName)
        {
            try
            {
                TimeSpan timeout = new TimeSpan(0, 0, 0, 10, 0);

                ServiceController sc = new ServiceController();

                sc.ServiceName = strSvcName;

                // A service already in StopPending is not told to stop and is not waited on, so it
                // returns false.
                if (!sc.Status.Equals(ServiceControllerStatus.Stopped) && !sc.Status.Equals(ServiceControllerStatus.StopPending))
                {
                    sc.Stop();
                    sc.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
                    sc.Refresh();
                }
                return sc.Status == ServiceControllerStatus.Stopped;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Paused or pending states count as not running, and an unknown name also gives false.
        /// </summary>
        public bool IsServiceRunning(string strServName)
        {
            try
            {
                ServiceController sc = new ServiceController(strServName);

                return sc.Status == ServiceControllerStatus.Running;
            }
            catch
            {
                return false;
            }
        }

        public string GetServiceStatus(string strServName)
        {
            try
            {
                ServiceController sc = new ServiceController(strServName);
                ServiceControllerStatus status = sc.Status;
                return status.ToString();
            }
            catch (Exception Ex)
            {
                // The exception text is returned in place of a status name, so callers get a
                // string either way.
                return Ex.Message;
            }
        }

        public bool PauseSvc(string strServName)
        {
            try
            {
                TimeSpan timeout = new TimeSpan(0, 0, 0, 10, 0);

                ServiceController sc = new ServiceController(strServName);

                // Only a Running service is paused; an already paused one returns true without a
                // command.
                if (sc.Status.Equals(ServiceControllerStatus.Running))
                {
                    sc.Pause();
                    sc.WaitForStatus(ServiceControllerStatus.Paused, timeout);
                    sc.Refresh();
                }
                return sc.Status == ServiceControllerStatus.Paused;
            }
            catch
            {
                return false;
            }
        }

        public bool ContinueSvc(string strServName)
        {
            try
            {
                TimeSpan timeout = new TimeSpan(0, 0, 0, 10, 0);

                ServiceController sc = new ServiceController(strServName);

                // Only a Paused service is continued; a running one returns true without a
                // command.
                if (sc.Status.Equals(ServiceControllerStatus.Paused))
                {
                    sc.Continue();
                    sc.WaitForStatus(ServiceControllerStatus.Running, timeout);
                    sc.Refresh();
                }
                return sc.Status == ServiceControllerStatus.Running;
            }
            catch
            {
                return false;
            }
        }
    }
}
