/*
 * Declares a void delegate that takes a message, an Exception and a showForUser flag.
 */
using System;

namespace DrataTro
{
    public delegate void WriteToWTBErrolog(string msg, Exception ex, bool showForUser);
}
