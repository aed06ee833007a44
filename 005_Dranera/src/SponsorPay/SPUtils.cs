/*
 * Logs that the SponsorPay plugin does nothing on this platform, naming the method that asked for
 * the warning.
 */
using UnityEngine;

namespace SponsorPay
{
    public class SPUtils
    {
        public static void printWarningMessage()
        {
            Debug.Log("WARNING: SponsorPay plugin is not available on this platform.");
            Debug.Log("WARNING: the \"" + GetMethodName() + "\" method does not do anything");
        }

        private static string GetMethodName()
        {
            var trace = new System.Diagnostics.StackTrace();
            // Frame 0 is GetMethodName and frame 1 is printWarningMessage, so frame 2 is the
            // method that called the warning.
            var frame = trace.GetFrame(2);
            return frame.GetMethod().Name;
        }
    }
}
