/*
 * An exception type whose message-only constructor also logs the message through Form1.BT_LogInfo.
 */
using System;

namespace BrandingTool
{
    public class myCustomException : Exception
    {
        public myCustomException( string Message )
            : base( Message )
        {
            Form1.BT_LogInfo(Message);
        }

        public myCustomException()
        {
        }

        public myCustomException(string Message, Exception inner)
            : base(Message, inner)
        {
        }
    }
}
