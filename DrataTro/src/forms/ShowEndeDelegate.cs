/*
 * Declares two internal void delegates: one with no parameters, and one that takes an error text
 * string.
 */
namespace DrataTro.forms
{
    internal delegate void ShowEndeDelegate();
    internal delegate void ShowErrorDelegate(string errortext);
}
