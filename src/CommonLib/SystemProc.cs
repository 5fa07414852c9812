/*
 * Pumps pending Windows messages on the calling thread; Wait then sleeps ADelay milliseconds,
 * during which no message is processed.
 */
using System.Windows.Forms;
using System.Threading;


namespace CommonLib
{
    public class SystemProc
    {
        public static void Wait(int ADelay)
        {
            Application.DoEvents();
            Application.DoEvents();
            Thread.Sleep(ADelay);
        }
        // laisse le temps à l'application du traif
        public static void DoEvents(int aLoop)
        {
            Application.DoEvents();

        }
    }
}
