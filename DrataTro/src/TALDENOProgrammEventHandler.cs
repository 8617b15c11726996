/*
 * Declares a void delegate type that takes one TALDENOProgrammEvent argument.
 */
namespace DrataTro
{
    public delegate void TALDENOProgrammEventHandler(TALDENOProgrammEvent e);
}
