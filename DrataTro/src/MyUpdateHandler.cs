/*
 * Declares a delegate type for void callbacks that take one string message.
 */
namespace DrataTro
{
    public delegate void MyUpdateHandler(string msg);
}
