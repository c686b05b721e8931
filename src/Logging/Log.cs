using System;

namespace DRAVEVIO.Robotics.Paint.Logging
{
    /// <summary>
    /// The program's log: one line a message on standard error.
    /// </summary>
    public static class Log
    {
        public enum Severity
        {
            Verbose,
            Normal,
            Error
        }

        public static void Exception(Exception ex)
        {
            Msg(Severity.Error, ex.ToString());
        }

        public static void Msg(Severity severity, string message)
        {
            Console.Error.WriteLine("{0:HH:mm:ss.fff} {1}: {2}", DateTime.Now, severity, message);
        }
    }
}
