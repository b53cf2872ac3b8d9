/*
 * Creates a SystemInfo, calls its operating-system and then its processor method, and then blocks
 * on Console.ReadLine until a line of input arrives.
 */
using System;
using System.Collections.Generic;

namespace FinanzApp
{
    class SInfo
    {
        public static void SysInfo()
        {

            SystemInfo objSystemInfo = new SystemInfo();

            // Will List Operating System Related Information
            objSystemInfo.getOperatingSystemInfo();

            // Will List Processor Related Information
            objSystemInfo.getProcessorInfo();

            // Stop the screen console
            Console.ReadLine();

        }
    }
}
