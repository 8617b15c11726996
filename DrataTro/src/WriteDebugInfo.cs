/*
 * Declares a void delegate type whose callbacks receive one message string.
 */
namespace DrataTro
{
    public delegate void WriteDebugInfo(string msg);
}
